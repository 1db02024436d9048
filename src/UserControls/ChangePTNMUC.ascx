<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ChangePTNUC.ascx.cs" Inherits="UserControls_ChangePTNUC" %>
<%@ Register Src="~/UserControls/PartyUC.ascx" TagName="PartyUC" TagPrefix="uc" %>
<%@ Register Src="~/UserControls/DocStatusUC.ascx" TagName="DocStatusUC" TagPrefix="uc" %>
<div class="row">PTN <asp:TextBox ID="tbPTN" runat="server" TabIndex="1" /> Status <uc:DocStatusUC ID="DocStatus21" runat="server" /></div>
<div id="divCaptcha" runat="server" visible="false" class="row">Captcha <asp:Label ID="lblCaptcha" runat="server" Font-Bold="true" /> <asp:TextBox ID="tbCaptcha" runat="server" autocomplete="off" /></div>
<div class="row">Party <uc:PartyUC ID="edParty" runat="server" /> AP Id <asp:TextBox ID="txtAPId" runat="server" /></div>
<div class="row">Consignee <uc:PartyUC ID="partyConsigneeName" runat="server" /></div>
<div class="row">Issuing draft <uc:PartyUC ID="partyIssuingDraft" runat="server" /></div>
<div class="row">Reminding <uc:PartyUC ID="partyReminding" runat="server" /></div>
<div class="row">Issuing PTN <uc:PartyUC ID="partyIssuingPTN" runat="server" /></div>
<div class="row">F15.4 <asp:TextBox ID="tbF15_4" runat="server" /> <asp:Label ID="labelF15_4" runat="server" />
    F15.2 <asp:TextBox ID="txtF15_2" runat="server" /> <asp:Label ID="LabelF15_16" runat="server" /></div>
<div class="row">F12.8 <asp:TextBox ID="txtF12_8" runat="server" /> Tonnage <asp:TextBox ID="tbF13tonnage" runat="server" />
    F25.4 <asp:TextBox ID="tbF25_4" runat="server" /> F26.4 <asp:TextBox ID="tbF26_4" runat="server" /></div>
<div class="row">Document type <asp:DropDownList ID="DDExportDocType" runat="server"><asp:ListItem Value="" /><asp:ListItem>BL</asp:ListItem><asp:ListItem>SWB</asp:ListItem></asp:DropDownList>
    Pick-up at <asp:DropDownList ID="DDLPickUpAt" runat="server"><asp:ListItem Value="" /><asp:ListItem>HKG</asp:ListItem><asp:ListItem>SHA</asp:ListItem></asp:DropDownList>
    Delivery at <asp:DropDownList ID="DDLDeliveryAt" runat="server"><asp:ListItem Value="" /><asp:ListItem>HKG</asp:ListItem><asp:ListItem>SHA</asp:ListItem></asp:DropDownList></div>
<div class="row tcR"><asp:Label ID="ured" runat="server" /><asp:Label ID="errormessglb" runat="server" /><asp:Label ID="codelabel" runat="server" /></div>
