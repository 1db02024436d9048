using System.Web.UI.WebControls;

public partial class UserControls_PartyUC
{
    protected TextBox tbName;
    public Label partycode_lb1;
    public Label parresponsecode_lb1;
}
