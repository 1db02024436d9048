using System.Web.UI;

/// <summary>
/// The document's status, as text.
/// </summary>
public partial class UserControls_DocStatusUC : UserControl
{
    public string selecttext
    {
        get { return lblStatus.Text; }
        set { lblStatus.Text = value; }
    }
}
