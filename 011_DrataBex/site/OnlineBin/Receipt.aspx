<%@ Page Language="C#" AutoEventWireup="true" Inherits="DrataBex.OnlineBin.Receipt" %>
<!DOCTYPE html>
<html>
<head>
    <title>Payment Receipt</title>
    <link href="../_css/portal.css" rel="stylesheet" type="text/css" />
</head>
<body>
    <div id="content">
        <h1>Payment Receipt</h1>
        <p><asp:Label ID="lblcmpAddr" runat="server" /><br />
            Phone: <asp:Label ID="lblPhone" runat="server" /> Fax: <asp:Label ID="lblFax" runat="server" /><br />
            <asp:HyperLink ID="lblEmail" runat="server" /> <asp:HyperLink ID="lblWeb" runat="server" /></p>
        <table class="mGrid">
            <tr><td>Payment date</td><td><asp:Label ID="lblPaymentDate" runat="server" /></td></tr>
            <tr><td>Account</td><td><asp:Label ID="lblAccount" runat="server" /></td></tr>
            <tr><td>Phone</td><td><asp:Label ID="lblAccountPhone" runat="server" /></td></tr>
            <tr><td>Total charge</td><td><asp:Label ID="lblTotalCharge" runat="server" /></td></tr>
            <tr><td>Payment method</td><td><asp:Label ID="lblPaymentMethod" runat="server" /></td></tr>
            <tr><td>Authorization code</td><td><asp:Label ID="lblAuthorizationCode" runat="server" /></td></tr>
        </table>
        <h2>Work orders</h2>
        <table class="mGrid">
            <tr class="col_headers"><th>Work order</th><th>Date</th><th>Address</th><th>Activity</th><th>Material</th><th>Size</th></tr>
            <asp:Repeater ID="workOrderRepeater" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><%# HttpUtility.HtmlEncode(Eval("WorkOrderNumber")) %></td>
                        <td><%# Eval("JobDate", "{0:d}") %></td>
                        <td><%# HttpUtility.HtmlEncode(Eval("SiteAddress") + " " + Eval("SiteCity") + " " + Eval("SiteState")) %></td>
                        <td><%# HttpUtility.HtmlEncode(Eval("Activity")) %></td>
                        <td><%# HttpUtility.HtmlEncode(Eval("Material")) %></td>
                        <td><%# HttpUtility.HtmlEncode(Eval("Size") + " " + Eval("UOM")) %></td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
    </div>
</body>
</html>
