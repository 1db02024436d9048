/*
 * Handles the page's fetch and clear actions for a PTN typed into a box that the ChangePTNUC user
 * control owns. On fetch it pads the PTN to ten characters. It refuses the PTN when
 * LSamePartySurname for that PTN is neither empty nor "V". Otherwise it asks the control to check
 * and load the document and then reset its related fields. Each handler first calls
 * ProcessModule.BindProcessModule("LCL"), catches its own errors and shows them in divInfoMessage.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Data.Sql;
using GenericBL;
using FTIFrameNETClass;
using FTIFrameNETInterface;

public partial class ChangePTN : BasePage
{
    #region Data
    /// <summary>
    /// The PTN box, which the user control holds.
    /// </summary>
    private TextBox tbPTN
    {
        // A pass-through, so every read and write here changes the control's own box, and the
        // control's showfrom reads the same text.
        get { return ChangePTNUC.tbPTN; }
    }
    #endregion
    #region Utility
    private static string SqlText(object value)
    {
        // Doubles each single quote so the value can sit inside a quoted SQL literal; a null value
        // becomes "" through Convert.ToString.
        return Convert.ToString(value).Replace("'", "''");
    }
    #endregion
    #region Events
    #endregion
    #region Methods
    #endregion
    #region WebService
    #endregion

    protected override void OnInit(EventArgs e)
    {
        Server.ScriptTimeout=30000000;
        
        try
        {
            // UCID is set before base.OnInit runs, so it is in place for the base call and for the
            // catch message below.
            UCID = "ChangePTN_00_2160623-85ecabe74e51";
            base.OnInit(e);
          
        }
        catch (Exception ex)
        {
            FTException.ParseException("Error in PageOnInit " + UCID + " : " + ex.Message, ex);
        }
    }
    protected void btnFetch_Click(object sender, EventArgs e)
    {
        try
        {
           ProcessModule.BindProcessModule("LCL");
            // The value is logged before any check, so rejected PTNs are logged too.
            LinqDB.ConnectSAL.TextBoxLog("LBS_changeptn", "DOC", UCID, PN.Val(tbPTN.Text.Trim()));
            // If PN.Val gives 0, the text is padded and checked directly. Otherwise the LBSINVN
            // row is looked up first, and exactly one must match.
            if (PN.Val(tbPTN.Text) == 0)
            {
                if (tbPTN.Text != "")
                {
                    // PadLeft only adds zeros: "123" becomes "0000000123", and text of ten or more
                    // characters stays as it is.
                    tbPTN.Text = tbPTN.Text.Trim().PadLeft(10, '0');
                    // The PTN passes only when LSamePartySurname for it is exactly "" or "V".
                    if (LinqDB.ConnectSAL.DLookup("LSamePartySurname", "LBSINVN", " PTN = '" + SqlText(tbPTN.Text) + "' ") != "" && LinqDB.ConnectSAL.DLookup("LSamePartySurname", "LBSINVN", " PTN = '" + SqlText(tbPTN.Text) + "' ") != "V")
                    {
                        // Emptying the box also empties the control's showfrom.
                        tbPTN.Text = "";
                        lblInfoMsg.Text = "Invalid BL No.";
                        divInfoMessage.Attributes["style"] = "display:block;";
                    }
                    else
                    {
                        // BindPTNInfo runs first because it sets the error messages and loads the
                        // document. Only when it accepts the PTN does RelatedLoad reset the related
                        // fields and save through DisSave.
                        if (ChangePTNUC.BindPTNInfo())
                            ChangePTNUC.RelatedLoad();
                    }
                }
                else
                {
                    // Empty input only clears the message text; divInfoMessage keeps whatever
                    // visibility it had.
                    lblInfoMsg.Text = "";
                }
            }
            else
            {
                // Zero rows or more than one row both fall to the "Invalid BL No." branch below.
                DataTable dt = LinqDB.ConnectSAL.GetDT("select * from LBSINVN where PTN= '" + SqlText(PN.paddingOrRight(tbPTN.Text, '8')) + "'");
                if (dt.Rows.Count == 1)
                {
                    tbPTN.Text = tbPTN.Text.Trim().PadLeft(10, '0');
                    if (LinqDB.ConnectSAL.DLookup("LSamePartySurname", "LBSINVN", " PTN = '" + SqlText(tbPTN.Text) + "' ") != "" && LinqDB.ConnectSAL.DLookup("LSamePartySurname", "LBSINVN", " PTN = '" + SqlText(tbPTN.Text) + "' ") != "V")
                    {
                        tbPTN.Text = "";
                        lblInfoMsg.Text = "Invalid BL No.";
                        divInfoMessage.Attributes["style"] = "display:block;";
                    }
                    else
                    {
                        // Same order as the other branch: BindPTNInfo must return true before
                        // RelatedLoad is called.
                        if (ChangePTNUC.BindPTNInfo())
                            ChangePTNUC.RelatedLoad();
                    }
                }
                else
                {
                    lblInfoMsg.Text = "Invalid BL No.";
                    divInfoMessage.Attributes["style"] = "display:block;";
                }
            }
            
        }
        catch (Exception ex)
        {
            // Any exception from the database calls or from the control ends here and is shown in
            // divInfoMessage.
            FTWebUtility.GenerateErrorMessage("btnFetch_Click Error: " + ex.Message, divInfoMessage, "codebehind");
        }
    }

    private void ClearPTN(object sender, EventArgs e)
    {
        try
        {
            ProcessModule.BindProcessModule("LCL");
            tbPTN.Text = "";
            // ChangePTNModelVariable and DOCView both return the control itself, so this calls
            // ClearFields on ChangePTNUC.
            ChangePTNUC.ChangePTNModelVariable.DOCView.ClearFields();
            lblInfoMsg.Text = "";
            lblLogonMsg.Text = "";
            divInfoMessage.Attributes["style"] = "display:none;";
        }
        catch (Exception ex)
        {
            FTWebUtility.GenerateErrorMessage("btnClear_Click Error: " + ex.Message, divInfoMessage, "codebehind");
        }
    }

}
