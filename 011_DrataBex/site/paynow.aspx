<%@ Page Language="C#" AutoEventWireup="true" Inherits="DrataBex.PayNow" Title="Pay Now" %>
<%@ Register Src="~/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="HeadPayNow" runat="server">
    <title>Pay Now</title>
    <link href="_css/portal.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
    <uc:Header ID="Hdr1" runat="server" />
    <div id="content">
        <h1>Pay Now</h1>
        <table class="mGrid">
            <tr class="col_headers"><th>Invoice</th><th>Amount</th></tr>
            <asp:Repeater ID="rptInvoices" runat="server">
                <ItemTemplate><tr><td><%# HttpUtility.HtmlEncode(((object[])Container.DataItem)[0]) %></td><td><%# HttpUtility.HtmlEncode(((object[])Container.DataItem)[1]) %></td></tr></ItemTemplate>
            </asp:Repeater>
        </table>
        <p>Total: <asp:Label ID="lblTotal" runat="server" /></p>
        <p class="message"><asp:Label ID="lblResult" runat="server" /></p>
        <asp:Panel ID="pnlPayment" runat="server">
            Card type <asp:DropDownList ID="ddlCardType" runat="server" /><br />
            Card number <asp:TextBox ID="txtCardNumber" runat="server" autocomplete="off" />
            CVV2 <asp:TextBox ID="txtCVV2" runat="server" autocomplete="off" Columns="4" /><br />
            Expires <asp:DropDownList ID="ddlExpirationMonth" runat="server" /> / <asp:DropDownList ID="ddlExpirationYear" runat="server" /><br />
            Name on card <asp:TextBox ID="txtFirstName" runat="server" /> <asp:TextBox ID="txtLastName" runat="server" /><br />
            Address <asp:TextBox ID="txtAddress" runat="server" /> City <asp:TextBox ID="txtCity" runat="server" />
            <asp:DropDownList ID="ddlState" runat="server" /> Zip <asp:TextBox ID="txtZip" runat="server" /><br />
            <asp:Button ID="btnPay" runat="server" Text="Pay" OnClick="btnPay_Click" />
        </asp:Panel>
    </div>
    <uc:Footer ID="Ftr1" runat="server" />
</form>
</body>
</html>
