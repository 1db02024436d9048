using System;
using System.IO;
using System.Web;
using System.Web.Configuration;

namespace GenericBL
{
    /// <summary>
    /// The page's settings, from web.config appSettings.
    /// </summary>
    public static class ConfigManager
    {
        public static string VK_ACTIVE_STATUS { get { return WebConfigurationManager.AppSettings["VK_ACTIVE_STATUS"]; } }
        public static string CAPTCHA_ACTIVE_STATUS { get { return WebConfigurationManager.AppSettings["CAPTCHA_ACTIVE_STATUS"]; } }
        public static string VK_CAPTION { get { return WebConfigurationManager.AppSettings["VK_CAPTION"]; } }
    }

    public static class GenericConfigManager
    {
        /// <summary>"Y" writes the stack trace with each logged error.</summary>
        public static string EXCEPTION_STACKTRACE_STATUS { get { return WebConfigurationManager.AppSettings["EXCEPTION_STACKTRACE_STATUS"]; } }
    }

    public static class ErrorLog
    {
        /// <summary>
        /// Appends the error to App_Data/error.log, with its stack trace when the status is "Y".
        /// </summary>
        public static void WriteLog(string page, string method, string stackTraceStatus, Exception ex)
        {
            File.AppendAllText(HttpContext.Current.Server.MapPath("~/App_Data/error.log"), string.Format("{0:u} {1} {2}: {3}{4}{5}", DateTime.Now, page, method, ex.Message,
                stackTraceStatus == "Y" ? Environment.NewLine + ex.StackTrace : "", Environment.NewLine));
        }
    }
}
