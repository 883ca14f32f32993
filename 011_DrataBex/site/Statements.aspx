<%@ Page Language="C#" AutoEventWireup="true" Inherits="DrataBex.Statements" Title="My Statements" %>
<%@ Register Src="~/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="HeadStatements" runat="server">
    <title>My Statements</title>
    <link href="_css/portal.css" rel="stylesheet" type="text/css" />
    <script src="_js/portal.js" type="text/javascript"></script>
</head>
<body>
<form id="statements" runat="server">
    <uc:Header ID="Hdr1" runat="server" />
    <div id="content">
        <h1>My Statements</h1>
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <p><asp:Label ID="lblDesc" runat="server" /></p>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <asp:Label ID="Label1" runat="server" Text="Statement date" />
                <asp:TextBox ID="txtDate" runat="server" AutoPostBack="true" OnTextChanged="txtDate_TextChanged" />
                <asp:Button ID="btnGetStatement" runat="server" Text="Get statement" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </div>
    <uc:Footer ID="Ftr1" runat="server" />
</form>
</body>
</html>
