<%@ Control Language="C#" AutoEventWireup="true" Inherits="DrataBex.Header2" %>
<div id="header">
    <asp:HyperLink ID="hlLogin" runat="server" NavigateUrl="~/Login.aspx"><asp:Image ID="CompanyLogo" runat="server" AlternateText="Customer Portal" ImageUrl="~/_images/pdf.png" /></asp:HyperLink>
</div>
