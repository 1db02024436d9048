using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class UserControls_ChangePTNUC
{
    public TextBox tbPTN;
    protected UserControls_DocStatusUC DocStatus21;
    protected HtmlGenericControl divCaptcha;
    protected Label lblCaptcha;
    protected TextBox tbCaptcha;
    protected UserControls_PartyUC edParty;
    protected TextBox txtAPId;
    protected UserControls_PartyUC partyConsigneeName;
    protected UserControls_PartyUC partyIssuingDraft;
    protected UserControls_PartyUC partyReminding;
    protected UserControls_PartyUC partyIssuingPTN;
    protected TextBox tbF15_4;
    protected Label labelF15_4;
    protected TextBox txtF15_2;
    protected Label LabelF15_16;
    protected TextBox txtF12_8;
    protected TextBox tbF13tonnage;
    protected TextBox tbF25_4;
    protected TextBox tbF26_4;
    protected DropDownList DDExportDocType;
    protected DropDownList DDLPickUpAt;
    protected DropDownList DDLDeliveryAt;
    protected Label ured;
    protected Label errormessglb;
    protected Label codelabel;
}
