<%@ Page Language="C#" AutoEventWireup="true" Inherits="DrataBex.Logout" %>
<%@ Register Src="~/Header2.ascx" TagPrefix="uc" TagName="Header2" %>
<%@ Register Src="~/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head>
    <title>Logout</title>
    <link href="_css/portal.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="frmLogout" runat="server">
    <uc:Header2 ID="Hdr1" runat="server" />
    <div id="content">
        <h1><asp:Label ID="lblTitle" runat="server" /></h1>
        <p><asp:Label ID="lblMsg1" runat="server" /></p>
        <p><asp:Label ID="lblMsg2" runat="server" /> <asp:HyperLink ID="login" runat="server" NavigateUrl="~/Login.aspx" Text="Login" /></p>
        <p><asp:Label ID="lblMsg3" runat="server" /></p>
    </div>
    <uc:Footer ID="Ftr1" runat="server" />
</form>
</body>
</html>
