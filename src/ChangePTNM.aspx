<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChangePTNM.aspx.cs" Inherits="ChangePTN" %>
<%@ Register Src="~/UserControls/ChangePTNMUC.ascx" TagName="ChangePTNMUC" TagPrefix="uc1" %>
<%@ Register Src="~/UserControls/PageMenuMUC.ascx" TagName="PageMenuMUC" TagPrefix="uc2" %>
<%@ Register Src="~/UserControls/VKUC.ascx" TagName="VKUC" TagPrefix="uc3" %>
<%@ Register Assembly="FTWebControl" Namespace="FTWebControl" TagPrefix="ft" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title></title>
      <%=strCSS%>
</head>
<body>
    <form id="form1" runat="server">
         <div class="ttlHdr flLt">
            <div class="pA2">Change PTN</div>
        </div>
    <div id="wrapper" class="mL2 mR2">
        <div id="divChangePTN" runat="server" class="box">
            <div class="flLt">
                <uc1:ChangePTNMUC ID="ChangePTNUC" runat="server" />
            </div>
              <div id="divPwdSubmit" runat="server" class="row mL4 mT6 mB4 txtLf">
                    <ft:FTWebButton ID="btnFetch" runat="server" Text="Fetch" TabIndex="14" CssClass="btn" CausesValidation="false" OnClick="btnFetch_Click" />
                    <ft:FTWebButton ID="btnSubmit" runat="server" Text="Submit" TabIndex="15" CssClass="btn" OnClick="btnSubmit_Click" />
                    <ft:FTWebButton ID="btnClear" runat="server" Text="Clear" TabIndex="16" CssClass="btn" CausesValidation="false" OnClick="btnClear_Click" />
             </div>
            <div id="divMsg" runat="server">
                <ft:FTWebLabel ID="lblLogonMsg" runat="server" Font-Bold="true" CssClass="pL4 tcR"></ft:FTWebLabel>
                <asp:ValidationSummary ID="chgptnValidationSummary" runat="server" CssClass="tcR" ForeColor="" />
            </div>
         </div>
         <div>
            <uc2:PageMenuMUC ID="PMUC" runat="server" />
        </div>
        <div id="divInfoMessage" runat="server" style="display:none;">
            <ft:FTWebLabel ID="lblInfoMsg" runat="server" Font-Bold="true" CssClass="pL4 tcR"></ft:FTWebLabel>
        </div>
   </div>
  </form>
</body>
</html>
