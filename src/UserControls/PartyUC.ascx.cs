using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// A party of the document: its name on the right, as the picker ppartycode1 keeps it, and the code
/// and response code that the lookup labels ppartylb1 show.
/// </summary>
public partial class UserControls_PartyUC : UserControl, ITextControl
{
    public UserControls_PartyUC ppartycode1
    {
        get { return this; }
    }

    public UserControls_PartyUC ppartylb1
    {
        get { return this; }
    }

    public string Text
    {
        get { return tbName.Text; }
        set { tbName.Text = value; }
    }

    public void ClearRightFields()
    {
        tbName.Text = "";
    }
}
