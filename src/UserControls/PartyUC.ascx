<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="PartyUC.ascx.cs" Inherits="UserControls_PartyUC" %>
<asp:TextBox ID="tbName" runat="server" /> <asp:Label ID="partycode_lb1" runat="server" /> <asp:Label ID="parresponsecode_lb1" runat="server" />
