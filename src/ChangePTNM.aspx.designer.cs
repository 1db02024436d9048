public partial class ChangePTN
{
    protected UserControls_ChangePTNUC ChangePTNUC;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divMsg;
    protected FTWebControl.FTWebLabel lblLogonMsg;
    protected UserControls_PageMenuMUC PMUC;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divInfoMessage;
    protected FTWebControl.FTWebLabel lblInfoMsg;
}
