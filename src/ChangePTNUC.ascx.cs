using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using FTIFrameNETClass;
using System.Web.Configuration;
using GenericBL;
using FTIFrameNETInterface;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using static LinqDB.ERROR.ErrorHandler.ErrorClass;
using msgTag = LinqDB.TABLE.msgTag;
using DocumentFormat.OpenXml.Office2016.Presentation.Command;
using log4net;

public partial class UserControls_ChangePTNUC : BaseUserControl , IUserControl
{
    #region Session and Viewstate
    #endregion
    #region Override
    #endregion
    #region Properties 
    #endregion
    #region Utility
    private static string SqlText(object value)
    {
        return Convert.ToString(value).Replace("'", "''");
    }
    #endregion
    #region Events
    #endregion
    #region Relationships
    #endregion
    #region Security
    #endregion
    #region Data



    #endregion
    #region Webmethods 
    #endregion
    #region WebService
    #endregion
    #region Tab
    #endregion
    #region Control
    #endregion
    #region Load
    #endregion

    public void RelatedLoad()
    {
        try
        {
            ured.Text = "";
            // Resets the party pickers, text fields and lookup labels before GetData, so that
            // values from a previously loaded document do not carry over.
            ChangePTNModelVariable.DOCView.edParty.ppartycode1.ClearRightFields();
            ChangePTNModelVariable.DOCView.partyConsigneeName.ppartycode1.ClearRightFields();

            ChangePTNModelVariable.DOCView.labelF15_4.Text = "";
            ChangePTNModelVariable.DOCView.tbF15_4.Text = "";
            ChangePTNModelVariable.DOCView.txtF15_2.Text = "";
            ChangePTNModelVariable.DOCView.txtF12_8.Text = "";
            ChangePTNModelVariable.DOCView.tbF13tonnage.Text = "";
            ChangePTNModelVariable.DOCView.LabelF15_16.Text = "";

            // Document type falls back to its first entry. Pick-up and delivery are cleared with
            // -1, which leaves them with no selection.
            ChangePTNModelVariable.DOCView.DDExportDocType.SelectedIndex = 0;
            ChangePTNModelVariable.DOCView.DDLPickUpAt.SelectedIndex = -1;
            ChangePTNModelVariable.DOCView.DDLDeliveryAt.SelectedIndex = -1;

            ChangePTNModelVariable.DOCView.tbF25_4.Text = "";
            ChangePTNModelVariable.DOCView.tbF26_4.Text = "";

            ChangePTNModelVariable.DOCView.partyIssuingDraft.ppartylb1.partycode_lb1.Text = "";
            ChangePTNModelVariable.DOCView.partyIssuingDraft.ppartylb1.parresponsecode_lb1.Text = "";

            ChangePTNModelVariable.DOCView.partyReminding.ppartylb1.partycode_lb1.Text = "";
            ChangePTNModelVariable.DOCView.partyReminding.ppartylb1.parresponsecode_lb1.Text = "";

            ChangePTNModelVariable.DOCView.partyIssuingPTN.ppartylb1.partycode_lb1.Text = "";
            ChangePTNModelVariable.DOCView.partyIssuingPTN.ppartylb1.parresponsecode_lb1.Text = "";

            DocStatus21.selecttext = "";

            // COUNT(*) always returns a single row, so Rows[0] exists even when no PTN matches.
            DataTable xt = LinqDB.ConnectSAL.GetDT("select COUNT(*) as N  from LBSINVN where ptn ='" + SqlText(ChangePTNModelVariable.DOCView.showfrom) + "'");
            if (PN.intTP(xt.Rows[0]["N"]) > 0)
            {
                // The current editor values are saved through DisSave only when the PTN already
                // exists. After that, GetData reloads the form.
                XElement FM = new XElement("Root", ChangePTNModelVariable.DOCView.ValueData());
                sailfishTest.defaultDataContext con = new sailfishTest.defaultDataContext();
                ChangePTNModelVariable.DOCView.sailfishClass = new sailfishTest();
                ChangePTNModelVariable.DOCView.sailfishClass.DisSave(con, FM);
            }
            ChangePTNModelVariable.DOCView.GetData();


            // Copies the AP id into the party label after GetData, so the label shows the reloaded
            // value.
            ChangePTNModelVariable.DOCView.edParty.ppartylb1.partycode_lb1.Text = ChangePTNModelVariable.DOCView.txtAPId.Text;
        }
        catch (Exception ex)
        {
            FTWebUtility.GenerateErrorMessage("btnNew_Click Error: " + ex.Message, codelabel, "codebehind");
        }
   
    }

    public void BindPTNInfo()
    {
        try
        {


            errormessglb.Text = "";

            // Only rows with DocStatus below '40' count as editable. This is a string comparison,
            // so it depends on the status codes having the same width.
            DataTable ddt = LinqDB.ConnectSAL.GetDT("select *  from LBSINVN where ptn ='" + SqlText(ChangePTNModelVariable.DOCView.showfrom) + "' and DocStatus <'40'");
            if (ddt.Rows.Count > 0)
            {
                // A row created by a different user blocks editing. A blank CreateBy lets any user
                // through.
                if (PN.Str(ddt.Rows[0]["CreateBy"]) != "" && PN.Str(ddt.Rows[0]["CreateBy"]) != User.Identity.Name )
                {
                    errormessglb.Text = "This PTN have been occupied by" + " " + PN.Str(ddt.Rows[0]["CreateBy"]) + " !!";
                    return;
                }
            }
            else if (ddt.Rows.Count == 0)
            {
                errormessglb.Text = "This PTN only can be modification !!";
                return;

            }

            // Rows with status '40' to '59' get past the first check but are still accepted here.
            // Only status '60' and above is reported as void.
            DataTable tempdt = LinqDB.ConnectSAL.GetDT(string.Format(@"select * from LBSINVN where ptn = '{0}' and DocStatus < '60'", SqlText(ChangePTNModelVariable.DOCView.showfrom)));
            if (tempdt.Rows.Count == 0)
            {
                errormessglb.Text = "This PTN have been void!!";
                return;
            }
            // LoadData is reached only after all three checks have passed. Any check that fails
            // leaves the editor untouched.
            ChangePTNModelVariable.DOCView.LoadData(ChangePTNModelVariable.DOCView.showfrom);
        }
        catch (Exception ex)
        {
            FTWebUtility.GenerateErrorMessage("btnFetch_Click Error: " + ex.Message, codelabel, "codebehind");
        }
    }
    #region Dropdown

    #endregion
    #region callback
    #endregion
}
