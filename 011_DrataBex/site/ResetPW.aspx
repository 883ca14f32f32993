<%@ Page Language="C#" AutoEventWireup="true" Inherits="DrataBex.ResetPW" Title="Reset Password" %>
<%@ Register Src="~/Header2.ascx" TagPrefix="uc" TagName="Header2" %>
<%@ Register Src="~/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="HeadResetPW" runat="server">
    <title>Reset Password</title>
    <link href="_css/portal.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="frmResetPW" runat="server">
    <uc:Header2 ID="Hdr1" runat="server" />
    <div id="content">
        <h1>Reset your password</h1>
        <asp:Label ID="lblMsg" runat="server" CssClass="message" /><br />
        Email address <asp:TextBox ID="lblEmail" runat="server" ReadOnly="true" /><br />
        <asp:Label ID="lblQuestion" runat="server" /><br />
        Answer <asp:TextBox ID="txtAnswer" runat="server" />
        <asp:Button ID="btnReset" runat="server" Text="Reset password" OnClick="btnReset_Click" />
    </div>
    <uc:Footer ID="Ftr1" runat="server" />
</form>
</body>
</html>
