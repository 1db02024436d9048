public partial class UserControls_DocStatusUC
{
    protected System.Web.UI.WebControls.Label lblStatus;
}
