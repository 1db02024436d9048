/*
 * Edits one LBSINVN document, keyed by the PTN in tbPTN. Fields lists the editor controls, and
 * their IDs double as column names. LoadData copies a row into them, and ValueData turns them back
 * into XElements for sailfishTest.DisSave. BindPTNInfo must run before RelatedLoad: it checks
 * ownership and status and loads the row, then RelatedLoad blanks derived fields, saves if the row
 * exists and reloads. The captcha text lives in Session and CreateBy in a field between calls.
 */
using System;
using System.Collections.Generic;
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
    /// <summary>
    /// The document's model, whose view is this control: it holds the editor.
    /// </summary>
    public UserControls_ChangePTNUC ChangePTNModelVariable
    {
        // Returns this, so chains such as ChangePTNModelVariable.DOCView.X reach this control's
        // own X.
        get { return this; }
    }

    public UserControls_ChangePTNUC DOCView
    {
        get { return this; }
    }

    /// <summary>
    /// The PTN whose document the editor shows.
    /// </summary>
    public string showfrom
    {
        // Not trimmed or padded here; the page pads the box before it calls in.
        get { return tbPTN.Text; }
    }

    /// <summary>
    /// Assigned a new sailfishTest by ChangePTN and RelatedLoad before each save; null until then.
    /// </summary>
    public sailfishTest sailfishClass;

    public string useVKCaption { get; set; }

    public string VirtualKeyboard { get; set; }

    /// <summary>
    /// The editor's fields, each kept in the LBSINVN column of its ID.
    /// </summary>
    private Control[] Fields
    {
        // A new array is built on each read. Every entry is cast to ITextControl, so a control
        // without it throws InvalidCastException. Each ID must also be an LBSINVN column for
        // LoadData.
        get { return new Control[] { edParty, partyConsigneeName, partyIssuingDraft, partyReminding, partyIssuingPTN, txtAPId, tbF15_4, txtF15_2, txtF12_8, tbF13tonnage, tbF25_4, tbF26_4, DDExportDocType, DDLPickUpAt, DDLDeliveryAt }; }
    }

    /// <summary>
    /// Null until SetUserCredentials runs; while null, ValueData leaves CreateBy out.
    /// </summary>
    private string createBy;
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
    public void SetCaptchaValue(string status)
    {
        // Only the exact "Y" shows the captcha; any other value hides it, and IsFieldValid then
        // skips the check.
        divCaptcha.Visible = status == "Y";
    }

    /// <summary>
    /// Shows a new captcha and keeps its text in Session for IsFieldValid.
    /// </summary>
    public void SetCaptcha()
    {
        byte[] random = new byte[4];
        using (RandomNumberGenerator generator = RandomNumberGenerator.Create())
        {
            generator.GetBytes(random);
        }
        // The uint modulo 100000 lies in 0 to 99999, shown as five digits: 1234567 gives "34567"
        // and 42 gives "00042". The label and Session get the same text.
        Session["Captcha"] = lblCaptcha.Text = (BitConverter.ToUInt32(random, 0) % 100000).ToString("D5");
        tbCaptcha.Text = "";
    }

    /// <summary>
    /// True when a PTN is entered and, with the captcha on, its answer is right; else the reason
    /// shows in errormessglb.
    /// </summary>
    public bool IsFieldValid()
    {
        // Empty PTN is checked first and the captcha second, only while visible. A null
        // Session["Captcha"] never equals the trimmed answer, so the check fails.
        if (tbPTN.Text.Trim() == "")
            errormessglb.Text = "Please enter the PTN !!";
        else if (divCaptcha.Visible && tbCaptcha.Text.Trim() != (string)Session["Captcha"])
            errormessglb.Text = "The captcha is not right !!";
        else
            return true;
        return false;
    }

    /// <summary>
    /// Records the signed-in user as the document's CreateBy when it is next saved.
    /// </summary>
    public void SetUserCredentials()
    {
        createBy = User.Identity.Name;
    }
    #endregion
    #region Data
    /// <summary>
    /// The editor's values for the PTN shown, with CreateBy once SetUserCredentials has set it.
    /// </summary>
    public List<XElement> ValueData()
    {
        // Each field becomes an element named by its ID; for drop-down lists ITextControl.Text is
        // the selected value.
        List<XElement> data = Fields.Select(field => new XElement(field.ID, ((ITextControl)field).Text)).ToList();
        // PTN goes in after the fields and takes the raw showfrom text.
        data.Add(new XElement("PTN", showfrom));
        if (createBy != null)
        {
            data.Add(new XElement("CreateBy", createBy));
        }
        return data;
    }

    /// <summary>
    /// Fills the editor from the LBSINVN row of the PTN.
    /// </summary>
    public void LoadData(string ptn)
    {
        // For each matching row the fields are overwritten, so with no row the editor keeps its
        // values. row[field.ID] throws if a column is missing.
        foreach (DataRow row in LinqDB.ConnectSAL.GetDT("select * from LBSINVN where PTN = @p0", ptn).Rows)
        {
            foreach (Control field in Fields)
            {
                ((ITextControl)field).Text = PN.Str(row[field.ID]);
            }
            // DocStatus21 is not in Fields, so ValueData never sends the status back.
            DocStatus21.selecttext = PN.Str(row["DocStatus"]);
        }
    }

    public void GetData()
    {
        LoadData(showfrom);
    }

    /// <summary>
    /// Saves the editor's document; false with the reason when the PTN has no row.
    /// </summary>
    public bool ChangePTN(ref string cliTyp, ref string message)
    {
        sailfishClass = new sailfishTest();
        // A DisSave result of 0 is taken as "no row"; any other value counts as saved.
        if (sailfishClass.DisSave(new sailfishTest.defaultDataContext(), new XElement("Root", ValueData())) == 0)
        {
            message = "This PTN " + showfrom + " is not found !!";
            return false;
        }
        message = "PTN " + showfrom + " has been changed.";
        return true;
    }
    #endregion
    #region Webmethods 
    #endregion
    #region WebService
    #endregion
    #region Tab
    #endregion
    #region Control
    /// <summary>
    /// Empties the editor, its lookup labels and the messages.
    /// </summary>
    public void ClearFields()
    {
        foreach (Control field in Fields)
        {
            ((ITextControl)field).Text = "";
        }
        // Only party controls among Fields also get their two lookup labels blanked.
        foreach (UserControls_PartyUC party in Fields.OfType<UserControls_PartyUC>())
        {
            party.partycode_lb1.Text = party.parresponsecode_lb1.Text = "";
        }
        labelF15_4.Text = LabelF15_16.Text = DocStatus21.selecttext = ured.Text = errormessglb.Text = codelabel.Text = "";
    }

    public void SetPTNLength()
    {
        // Ten matches the PadLeft(10, '0') the page applies before fetching.
        tbPTN.MaxLength = 10;
    }

    public void SetFocusOnPTN()
    {
        tbPTN.Focus();
    }
    #endregion
    #region Load
    #endregion

    public void RelatedLoad()
    {
        try
        {
            ured.Text = "";
            ChangePTNModelVariable.DOCView.edParty.ppartycode1.ClearRightFields();
            ChangePTNModelVariable.DOCView.partyConsigneeName.ppartycode1.ClearRightFields();

            ChangePTNModelVariable.DOCView.labelF15_4.Text = "";
            ChangePTNModelVariable.DOCView.tbF15_4.Text = "";
            ChangePTNModelVariable.DOCView.txtF15_2.Text = "";
            ChangePTNModelVariable.DOCView.txtF12_8.Text = "";
            ChangePTNModelVariable.DOCView.tbF13tonnage.Text = "";
            ChangePTNModelVariable.DOCView.LabelF15_16.Text = "";

            // The first export type and no selection for the two places are what ValueData sends
            // in the save below.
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

            // Saves only when the PTN has a row, writing the values blanked above as empty or
            // reset.
            DataTable xt = LinqDB.ConnectSAL.GetDT("select COUNT(*) as N  from LBSINVN where ptn ='" + SqlText(ChangePTNModelVariable.DOCView.showfrom) + "'");
            if (PN.intTP(xt.Rows[0]["N"]) > 0)
            {
                ChangePTNModelVariable.DOCView.sailfishClass = new sailfishTest();
                ChangePTNModelVariable.DOCView.sailfishClass.DisSave(new sailfishTest.defaultDataContext(), new XElement("Root", ChangePTNModelVariable.DOCView.ValueData()));
            }
            // Reloads after the save so the editor shows what is stored.
            ChangePTNModelVariable.DOCView.GetData();


            // Set after GetData, since LoadData fills txtAPId.
            ChangePTNModelVariable.DOCView.edParty.ppartylb1.partycode_lb1.Text = ChangePTNModelVariable.DOCView.txtAPId.Text;
        }
        catch (Exception ex)
        {
            // Errors only set codelabel; the method returns normally, so the page cannot tell it
            // failed.
            FTWebUtility.GenerateErrorMessage("btnNew_Click Error: " + ex.Message, codelabel, "codebehind");
        }
   
    }

    public bool BindPTNInfo()
    {
        try
        {


            // Clears the last reason so only this call's result shows.
            errormessglb.Text = "";

            // Needs a row whose DocStatus is below '40' in the database's comparison of the two
            // values.
            DataTable ddt = LinqDB.ConnectSAL.GetDT("select *  from LBSINVN where ptn ='" + SqlText(ChangePTNModelVariable.DOCView.showfrom) + "' and DocStatus <'40'");
            if (ddt.Rows.Count > 0)
            {
                // Only the first row is checked; an empty CreateBy or the current user's name
                // passes.
                if (PN.Str(ddt.Rows[0]["CreateBy"]) != "" && PN.Str(ddt.Rows[0]["CreateBy"]) != User.Identity.Name )
                {
                    errormessglb.Text = "This PTN have been occupied by " + PN.Str(ddt.Rows[0]["CreateBy"]) + " !!";
                    return false;
                }
            }
            else
            {
                // Shown both when the PTN has no row and when its status is not below '40'.
                errormessglb.Text = "This PTN only can be modification !!";
                return false;

            }

            DataTable tempdt = LinqDB.ConnectSAL.GetDT(string.Format(@"select * from LBSINVN where ptn = '{0}' and DocStatus < '60'", SqlText(ChangePTNModelVariable.DOCView.showfrom)));
            if (tempdt.Rows.Count == 0)
            {
                errormessglb.Text = "This PTN have been void!!";
                return false;
            }
            // The row is loaded only after every check passes.
            ChangePTNModelVariable.DOCView.LoadData(ChangePTNModelVariable.DOCView.showfrom);
            return true;
        }
        catch (Exception ex)
        {
            FTWebUtility.GenerateErrorMessage("btnFetch_Click Error: " + ex.Message, codelabel, "codebehind");
            // Returning false on error keeps the page from calling RelatedLoad.
            return false;
        }
    }
    #region Dropdown

    #endregion
    #region callback
    #endregion
}
