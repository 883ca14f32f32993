<%@ Page Language="C#" AutoEventWireup="true" Inherits="DrataBex.OnlineBin.PaymentError" Title="Payment Declined" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Payment Declined</title>
    <link href="../_css/portal.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form2" runat="server">
    <div id="content">
        <h1>Payment Declined</h1>
        <p class="message"><asp:Label ID="lblErrorMessage" runat="server" /></p>
        <p>Please call us: <asp:Label ID="lblPhone" runat="server" /></p>
    </div>
</form>
</body>
</html>
