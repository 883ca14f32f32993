<%@ Page Language="C#" AutoEventWireup="true" Inherits="DrataBex.AccountOverview" Title="My Account" %>
<%@ Register Src="~/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="HeadAccountOverview" runat="server">
    <title>My Account</title>
    <link href="_css/portal.css" rel="stylesheet" type="text/css" />
    <script src="_js/portal.js" type="text/javascript"></script>
</head>
<body>
<form id="form1" runat="server">
    <uc:Header ID="Hdr1" runat="server" />
    <div id="content">
        <h1>My Account</h1>
        <asp:Panel ID="pnlStart" runat="server">
            <p>Welcome! From here you can reach:</p>
            <ul>
                <li id="myInvoices" runat="server"><a href="BillAndPayments.aspx">My Invoices</a></li>
                <li id="myServices" runat="server"><a href="Services.aspx">My Services</a></li>
                <li id="myTickets" runat="server"><a href="MyTickets.aspx">My Tickets</a></li>
                <li id="myDisposalTickets" runat="server"><a href="DisposalTickets.aspx">My Disposal Tickets</a></li>
                <li id="myWorkOrders" runat="server"><a href="WorkOrders.aspx">My Work Orders</a></li>
                <li id="myStatements" runat="server"><a href="Statements.aspx">My Statements</a></li>
                <li id="myProfile" runat="server"><a href="MyProfilePage.aspx">My Profile</a></li>
            </ul>
        </asp:Panel>
        <p><asp:Label ID="lblDesc" runat="server" /></p>
        <div id="accountInfo">
            <h2>Account <asp:Label ID="lblAccount" runat="server" /></h2>
            Phone: <asp:Label ID="lblPhone" runat="server" /> Fax: <asp:Label ID="lblFax" runat="server" /><br />
            <asp:Label ID="lblAddress" runat="server" />
            <asp:Panel ID="pnlMAddress" runat="server" Visible="false"><asp:Label ID="lblMAddress" runat="server" /></asp:Panel>
        </div>
        <div id="billingInfo">
            <h2>Billing</h2>
            Last payment: $<asp:Label ID="lblLastPayment" runat="server" /> received <asp:Label ID="lblReceivedDate" runat="server" /><br />
            Balance: <asp:Label ID="lblBalance" runat="server" /><br />
            <img id="imgPayAll" runat="server" src="_images/pdf.png" alt="" />
            <asp:LinkButton ID="btnPayAll" runat="server" Text="Pay all" OnClick="btnPayAll_Click" />
        </div>
        <div id="CreditLimit" runat="server">
            Credit limit: <asp:TextBox ID="txtCreditLimit" runat="server" TextMode="Number" />
            <asp:Button ID="btnCreditLimit" runat="server" Text="Update" OnClick="btnCreditLimit_Click" />
            (maximum <span id="maxCreditLimit" runat="server"></span>)
        </div>
        <div id="announcements">
            <h2 id="announcementLabel" runat="server">Announcements</h2>
            <iframe src="Announcements.aspx" style="width: 100%; border: none"></iframe>
        </div>
        <asp:Label ID="lblEmailMsg" runat="server" />
    </div>
    <uc:Footer ID="Ftr1" runat="server" />
</form>
</body>
</html>
