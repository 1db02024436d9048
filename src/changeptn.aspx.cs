/*
 * Backs a page where a user changes their PTN through the ChangePTNUC control. Each load detects
 * mobile or tablet requests, loads the common CSS and, off mobile, passes the captcha and virtual
 * keyboard settings to the control. The first load sets a captcha; postbacks clear the old
 * message. Submit validates the fields, sets the credentials and shows the control's result
 * message. Clear resets the captcha, the fields and the message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using FT;

public partial class ChangePTN : BasePage
{
    protected string strCSS = string.Empty;
    protected string strVirtualKeyboard = GenericBL.ConfigManager.VK_ACTIVE_STATUS;
    private string strCaptcha = GenericBL.ConfigManager.CAPTCHA_ACTIVE_STATUS;
    protected bool IsMobileRequest = false;
    protected bool IsTabletRequest = false;

    protected void Page_Load(object sender, EventArgs e)
    {
        
        IsMobileRequest = Utility.IsMobileDevice();
        IsTabletRequest = Utility.IsTabletDevice();
     
        strCSS = Utility.IncludeCSS("Common");
        // These settings are applied on every request, postbacks included, not only the first
        // load.
        if (!IsMobileRequest)
        {
            ChangePTNUC.SetCaptchaValue(strCaptcha);
            ChangePTNUC.useVKCaption = GenericBL.ConfigManager.VK_CAPTION;
            ChangePTNUC.VirtualKeyboard = strVirtualKeyboard;
        }

        if (!this.Page.IsPostBack)
        {
            if (!IsMobileRequest)
            {
                ChangePTNUC.SetCaptcha();
            }
        }
        else
        {
            // Page_Load runs before the click handlers, so a stale message is cleared before a new
            // result can be written.
            lblLogonMsg.Text = "";
        }
        ChangePTNUC.SetPTNLength();

        if (IsMobileRequest)
        {
            PMUC.CreatePageMenu("Links");
        }

    }

    #region :: Events ::

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // When validation fails, nothing else runs and no message is set here.
        if (ChangePTNUC.IsFieldValid())
        {
            ChangePTNUC.SetUserCredentials();
            ChangePtn();
            ChangePTNUC.SetFocusOnPTN();
        }
    }

    protected void btnClear_Click(object sender, EventArgs e)
    {
        try
        {
            ChangePTNUC.SetCaptcha();
            ChangePTNUC.ClearFields();
            lblLogonMsg.Text = "";
            ClearPTN(sender, e);
        }
        catch (Exception ex)
        {
            // Exceptions are logged and swallowed, so the page still renders.
            GenericBL.ErrorLog.WriteLog("ChangePTN.aspx", "btnClear_Click", GenericBL.GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    #endregion                   // Events

    #region :: Methods ::

    private void ChangePtn()
    {
        try
        {
            string cliTyp = string.Empty;
            string message = string.Empty;
            ChangePTNUC.ChangePTN(ref cliTyp, ref message);
            // Makes the message area visible for the text set on the next line.
            divMsg.Style.Add("display", "block");
            lblLogonMsg.Text = message;
        }
        catch (Exception ex)
        {
            GenericBL.ErrorLog.WriteLog("ChangePTN.aspx", "ChangePtn", GenericBL.GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// Returns a file's text from cache when present; otherwise it reads the file and caches the
    /// text. A missing file returns "" and caches nothing, so it is checked again on the next call.
    /// On an exception, it logs and returns whatever was read, which is "" if the read did not
    /// finish.
    /// </summary>
    protected string LoadLoginDivs(string strFilePath, string strCacheName)
    {
        StreamReader objStreamRead = null;       
        string strFileContent = "";
        try
        {
            
            if (!TradingBL.CommonMethods.CacheCheck(strCacheName))
            {
                if (System.IO.File.Exists(HttpContext.Current.Server.MapPath(strFilePath)))
                {

                    string strFile = HttpContext.Current.Server.MapPath(strFilePath);
                    objStreamRead = new StreamReader(strFile);
                    strFileContent = objStreamRead.ReadToEnd();
                    // The expiry is absolute, so a file edited on disk is picked up at most 20
                    // minutes later.
                    HttpContext.Current.Cache.Add(strCacheName, strFileContent, null, DateTime.Now.AddMinutes(20), System.Web.Caching.Cache.NoSlidingExpiration, System.Web.Caching.CacheItemPriority.Normal, null);
                }
                else
                    return "";
            }
            else
            {
                strFileContent = (string)HttpContext.Current.Cache[strCacheName];
            }
        }
        catch (Exception ex)
        {
            GenericBL.ErrorLog.WriteLog("ChangePTN.aspx", "LoadLoginDivs", GenericBL.GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
        finally
        {
            // Closes the reader even when the read or the cache add throws.
            if (objStreamRead != null)
            {
                objStreamRead.Close();
                objStreamRead.Dispose();
            }
        }
        return strFileContent;
    }    

    #endregion                      // Methods

}
