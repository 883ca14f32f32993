<%@ Page Language="C#" AutoEventWireup="true" Inherits="DrataBex.PWResetFinish" Title="Password Reset" %>
<%@ Register Src="~/Header2.ascx" TagPrefix="uc" TagName="Header2" %>
<%@ Register Src="~/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Password Reset</title>
    <link href="_css/portal.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="frmPWResetFinish" runat="server">
    <uc:Header2 ID="Hdr1" runat="server" />
    <div id="content">
        <p>A new password has been emailed to <asp:Label ID="lblEmail" runat="server" />.</p>
        <a href="Login.aspx">Login</a>
    </div>
    <uc:Footer ID="Ftr1" runat="server" />
</form>
</body>
</html>
