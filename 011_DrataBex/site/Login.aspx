<%@ Page Language="C#" AutoEventWireup="true" Inherits="DrataBex.Login" Title="Login" %>
<%@ Register Src="~/Header2.ascx" TagPrefix="uc" TagName="Header2" %>
<%@ Register Src="~/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="HeadLogin" runat="server">
    <title>Login</title>
    <link href="_css/portal.css" rel="stylesheet" type="text/css" />
    <script src="_js/portal.js" type="text/javascript"></script>
</head>
<body>
<form id="frmLogin" runat="server">
    <uc:Header2 ID="Hdr1" runat="server" />
    <div id="content">
        <h1 id="pageHeader" runat="server"></h1>
        <a id="binOrder" runat="server" href="OnlineBin/TempServiceSiteAddress.aspx">Order a bin</a>
        <fieldset id="login">
            <legend>Login</legend>
            <asp:Label ID="lblLoginMsg" runat="server" CssClass="message" /><br />
            Email address <asp:TextBox ID="txtLoginEmailAddress" runat="server" /><br />
            Password <asp:TextBox ID="txtLoginPassword" runat="server" TextMode="Password" /><br />
            <asp:CheckBox ID="chkRememberMe" runat="server" Text="Remember me" />
            <asp:Button ID="btnLogin" runat="server" Text="Login" OnClick="btnLogin_Click" />
        </fieldset>
        <a href="javascript:showhideElement('show','forgot_password')">Forgot your password?</a>
        <fieldset id="forgot_password" style="display: none">
            <legend>Forgot your password</legend>
            <asp:Label ID="lblForgetPWMsg" runat="server" CssClass="message" /><br />
            <asp:Label ID="lblEmailForgetPW" runat="server" Text="Email address" /> <asp:TextBox ID="txtForgetYourPWEmailAddress" runat="server" />
            <asp:Button ID="btnNext" runat="server" Text="Next" OnClick="btnNext_Click" />
        </fieldset>
        <a href="javascript:showhideElement('show','new_registration')">New registration</a>
        <fieldset id="new_registration" style="display: none">
            <legend>New registration</legend>
            <asp:Label ID="lblMessage" runat="server" CssClass="message" /><br />
            <asp:Label ID="lblNewRegiEmail" runat="server" Text="Email address" /> <asp:TextBox ID="txtNewRegiEmailAddress" runat="server" /><br />
            <asp:Label ID="lblNewRegiConfirmEmail" runat="server" Text="Confirm email address" /> <asp:TextBox ID="txtNewRegiConfirmEmailAddress" runat="server" /><br />
            <asp:Label ID="lblNewRegiPw" runat="server" Text="Password" /> <asp:TextBox ID="txtNewRegiPW" runat="server" TextMode="Password" /><br />
            <asp:Label ID="lblNewRegiPw2" runat="server" Text="Confirm password" /> <asp:TextBox ID="txtNewRegiPW2" runat="server" TextMode="Password" /><br />
            <asp:Label ID="lblReminder" runat="server" Text="Reminder question" /> <asp:DropDownList ID="ddlReminder" runat="server" /><br />
            <asp:Label ID="lblAnswer" runat="server" Text="Answer" /> <asp:TextBox ID="txtNewRegiAnswer" runat="server" /><br />
            <asp:Label ID="lblAccountNumb" runat="server" Text="Account number" /> <asp:TextBox ID="txtAccountNumb" runat="server" /><br />
            <asp:Label ID="lblInvoiceNumb" runat="server" Text="Invoice number" /> <asp:TextBox ID="txtInvoiceNumb" runat="server" /><br />
            <asp:Label ID="lblInvoiceTotal" runat="server" Text="Invoice total" /> <asp:TextBox ID="txtInvoiceAmount" runat="server" /><br />
            <asp:Button ID="btnRegister" runat="server" Text="Register" OnClick="btnRegister_Click" />
        </fieldset>
    </div>
    <uc:Footer ID="Ftr1" runat="server" />
</form>
</body>
</html>
