<%@ Control Language="C#" AutoEventWireup="true" Inherits="DrataBex.Header" %>
<div id="header">
    <asp:HyperLink ID="hlLogin" runat="server" NavigateUrl="~/Login.aspx"><asp:Image ID="CompanyLogo" runat="server" AlternateText="Customer Portal" ImageUrl="~/_images/pdf.png" /></asp:HyperLink>
    <asp:HyperLink ID="account" runat="server" NavigateUrl="~/SelectCompany.aspx"><asp:Label ID="lblAccount" runat="server" /></asp:HyperLink>
    <asp:Label ID="lblEmail" runat="server" />
    <asp:HyperLink ID="logout" runat="server" NavigateUrl="~/Logout.aspx" Text="Logout" />
    <asp:HyperLink ID="help" runat="server" NavigateUrl="~/MyProfilePage.aspx" Text="Help" />
    <ul id="main_nav" runat="server">
        <li id="myAccount" runat="server"><asp:HyperLink ID="AccountOverview" runat="server" NavigateUrl="~/AccountOverview.aspx" Text="My Account" /></li>
        <li id="myServices" runat="server"><asp:HyperLink ID="Services" runat="server" NavigateUrl="~/Services.aspx" Text="My Services" /></li>
        <li id="myTickets" runat="server"><asp:HyperLink ID="Tickets" runat="server" NavigateUrl="~/MyTickets.aspx" Text="My Tickets" /></li>
        <li id="myDisposalTickets" runat="server"><asp:HyperLink ID="DisposalTickets" runat="server" NavigateUrl="~/DisposalTickets.aspx" Text="My Disposal Tickets" /></li>
        <li id="myWorkOrders" runat="server"><asp:HyperLink ID="WorkOrders" runat="server" NavigateUrl="~/WorkOrders.aspx" Text="My Work Orders" /></li>
        <li id="myInvoices" runat="server"><asp:HyperLink ID="BillAndPayments" runat="server" NavigateUrl="~/BillAndPayments.aspx" Text="My Invoices" /></li>
        <li id="myStatements" runat="server"><asp:HyperLink ID="Statements" runat="server" NavigateUrl="~/Statements.aspx" Text="My Statements" /></li>
        <li id="myProfile" runat="server"><asp:HyperLink ID="MyProfilePage" runat="server" NavigateUrl="~/MyProfilePage.aspx" Text="My Profile" /></li>
    </ul>
</div>
