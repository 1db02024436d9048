<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="PageMenuMUC.ascx.cs" Inherits="UserControls_PageMenuMUC" %>
<div class="row"><asp:PlaceHolder ID="phMenu" runat="server" /></div>
