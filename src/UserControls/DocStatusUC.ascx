<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="DocStatusUC.ascx.cs" Inherits="UserControls_DocStatusUC" %>
<asp:Label ID="lblStatus" runat="server" />
