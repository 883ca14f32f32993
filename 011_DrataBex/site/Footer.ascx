<%@ Control Language="C#" AutoEventWireup="true" Inherits="DrataBex.Footer" %>
<div id="footer"><asp:Label ID="lblDesc" runat="server" /></div>
