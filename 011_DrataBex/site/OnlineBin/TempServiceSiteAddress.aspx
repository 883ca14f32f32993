<%@ Page Language="C#" AutoEventWireup="true" Inherits="DrataBex.OnlineBin.TempServiceSiteAddress" Title="Site Address (Temp Service)" %>
<%@ Register Src="~/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/Header2.ascx" TagPrefix="uc" TagName="Header2" %>
<%@ Register Src="~/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="HeadLogin" runat="server">
    <title>Site Address (Temp Service)</title>
    <link href="../_css/portal.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="frmAddress" runat="server">
    <uc:Header ID="Hdr1" runat="server" />
    <uc:Header2 ID="Hdr2" runat="server" />
    <div id="content">
        <h1>Where should the bin go?</h1>
        <p><asp:Label ID="lblDesc" runat="server" /></p>
        <asp:Label ID="lblAddressMessage" runat="server" CssClass="message" />
        <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
        Address <asp:TextBox ID="txtAddress1" runat="server" />
        <asp:RequiredFieldValidator ID="rfvAddress1" runat="server" ControlToValidate="txtAddress1" ErrorMessage="Address is required" Text="*" /><br />
        Address 2 <asp:TextBox ID="txtAddress2" runat="server" /><br />
        City <asp:TextBox ID="txtCity" runat="server" />
        <asp:RequiredFieldValidator ID="rfvCity" runat="server" ControlToValidate="txtCity" ErrorMessage="City is required" Text="*" /><br />
        <asp:Label ID="lblState" runat="server" Text="Province: " /> <asp:DropDownList ID="ddlState" runat="server" />
        <asp:RequiredFieldValidator ID="rfvProvince" runat="server" ControlToValidate="ddlState" ErrorMessage="Province is required" Text="*" /><br />
        <asp:Label ID="lblZipCode" runat="server" Text="Postal Code: " /> <asp:TextBox ID="txtZip" runat="server" />
        <asp:RegularExpressionValidator ID="revPostalCode" runat="server" ControlToValidate="txtZip" Text="*" />
        <asp:RequiredFieldValidator ID="rfvPostalCode" runat="server" ControlToValidate="txtZip" ErrorMessage="Postal code is required" Text="*" /><br />
        <asp:Button ID="btnGetStarted" runat="server" Text="Get started" OnClick="btnGetStarted_Click" />
    </div>
    <uc:Footer ID="Ftr1" runat="server" />
</form>
</body>
</html>
