using System;
using System.Data.Common;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;
using GenericBL;

namespace FTIFrameNETClass
{
    public static class FTException
    {
        /// <summary>
        /// Logs the error under the requested page.
        /// </summary>
        public static void ParseException(string message, Exception ex)
        {
            ErrorLog.WriteLog(HttpContext.Current.Request.Path, message, GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    public static class FTWebUtility
    {
        /// <summary>
        /// Shows the message in the control: a label's text, or a div's text, made visible.
        /// </summary>
        public static void GenerateErrorMessage(string message, Control control, string source)
        {
            ITextControl label = control as ITextControl;
            if (label != null)
            {
                label.Text = message;
                return;
            }
            control.Controls.Add(new LiteralControl(HttpUtility.HtmlEncode(message)));
            ((HtmlControl)control).Style["display"] = "block";
        }
    }

    public static class ProcessModule
    {
        /// <summary>
        /// The process module bound for this request.
        /// </summary>
        public static string Current
        {
            get { return (string)HttpContext.Current.Items["ProcessModule"]; }
        }

        public static void BindProcessModule(string name)
        {
            HttpContext.Current.Items["ProcessModule"] = name;
        }
    }

    public static class PN
    {
        /// <summary>
        /// The number at the start of the text, 0 when there is none, as VB's Val.
        /// </summary>
        public static double Val(string text)
        {
            return Microsoft.VisualBasic.Conversion.Val(text);
        }

        /// <summary>
        /// The trimmed text left-padded with the char to ten characters, or its right ten when longer.
        /// </summary>
        public static string paddingOrRight(string text, char pad)
        {
            string value = text.Trim().PadLeft(10, pad);
            return value.Substring(value.Length - 10);
        }

        public static int intTP(object value)
        {
            return value == null || value is DBNull ? 0 : Convert.ToInt32(value);
        }

        public static string Str(object value)
        {
            return Convert.ToString(value);
        }
    }

    public class sailfishTest
    {
        /// <summary>
        /// Holds the connection to the site's database.
        /// </summary>
        public class defaultDataContext
        {
            public DbConnection Connection = LinqDB.ConnectSAL.Connection();
        }

        /// <summary>
        /// Writes FM's elements to the LBSINVN row of FM's PTN; returns the number of rows written.
        /// </summary>
        public int DisSave(defaultDataContext con, XElement FM)
        {
            XElement[] fields = FM.Elements().Where(e => e.Name != "PTN").ToArray();
            string sql = "update LBSINVN set " + string.Join(", ", fields.Select((e, i) => e.Name + " = @p" + i)) + " where PTN = @p" + fields.Length;
            object[] values = fields.Select(e => e.Value).Concat(new[] { FM.Element("PTN").Value }).ToArray();
            using (DbConnection connection = con.Connection)
            {
                connection.Open();
                return LinqDB.ConnectSAL.Command(connection, sql, values).ExecuteNonQuery();
            }
        }
    }
}
