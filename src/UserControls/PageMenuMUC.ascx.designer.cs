public partial class UserControls_PageMenuMUC
{
    protected System.Web.UI.WebControls.PlaceHolder phMenu;
}
