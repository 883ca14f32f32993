<%@ Page Language="C#" AutoEventWireup="true" Inherits="DrataBex.SelectCompany" Title="Select Account" %>
<%@ Register Src="~/Header2.ascx" TagPrefix="uc" TagName="Header2" %>
<%@ Register Src="~/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="HeadSelectCompany" runat="server">
    <title>Select Account</title>
    <link href="_css/portal.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="frmSelectCompany" runat="server">
    <uc:Header2 ID="Hdr1" runat="server" />
    <div id="content">
        <h1>Select an account</h1>
        <asp:DropDownList ID="ddlAccounts" runat="server" />
        <asp:Button ID="btnGo" runat="server" Text="Go" OnClick="btnGo_Click" />
    </div>
    <uc:Footer ID="Ftr1" runat="server" />
</form>
</body>
</html>
