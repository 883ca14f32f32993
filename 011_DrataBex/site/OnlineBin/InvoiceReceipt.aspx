<%@ Page Language="C#" AutoEventWireup="true" Inherits="DrataBex.OnlineBin.InvoiceReceipt" Title="Invoice Receipt" %>
<%@ Register Src="~/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Invoice Receipt</title>
    <link href="../_css/portal.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
    <uc:Header ID="Hdr1" runat="server" />
    <div id="content">
        <h1>Thank you</h1>
        <p>Your order has been placed and will be billed to your account.</p>
    </div>
    <uc:Footer ID="Ftr1" runat="server" />
</form>
</body>
</html>
