<%@ Page Language="C#" AutoEventWireup="true" Inherits="DrataBex.MyProfilePage" Title="My Profile" %>
<%@ Register Src="~/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="HeadLogin" runat="server">
    <title>My Profile</title>
    <link href="_css/portal.css" rel="stylesheet" type="text/css" />
    <script src="_js/portal.js" type="text/javascript"></script>
</head>
<body>
<form id="form1" runat="server">
    <uc:Header ID="Hdr1" runat="server" />
    <div id="content">
        <h1>My Profile</h1>
        <p><asp:Label ID="lblDesc" runat="server" /></p>
        <fieldset id="addAccount">
            <legend>Add an account</legend>
            <asp:Label ID="lblAddCompanyMsg" runat="server" CssClass="message" /><br />
            Invoice number <asp:TextBox ID="txtInvoiceNumb" runat="server" />
            Invoice total <asp:TextBox ID="txtInvoiceTotal" runat="server" />
            <asp:Button ID="btnAddAccount" runat="server" Text="Add account" OnClick="btnAddAccount_Click" />
        </fieldset>
        <fieldset id="changeEmail">
            <legend>Change email</legend>
            <asp:Label ID="lblUpdateEmailMsg" runat="server" CssClass="message" /><br />
            Current email <asp:TextBox ID="txtCurrentEmail" runat="server" ReadOnly="true" />
            New email <asp:TextBox ID="txtNewEmail" runat="server" />
            <asp:Button ID="btnEmail" runat="server" Text="Change email" OnClick="btnEmail_Click" />
        </fieldset>
        <fieldset id="changePassword">
            <legend>Change password</legend>
            <asp:Label ID="lblChangePWMsg" runat="server" CssClass="message" /><br />
            Old password <asp:TextBox ID="txtOldPW" runat="server" TextMode="Password" />
            New password <asp:TextBox ID="txtNewPW" runat="server" TextMode="Password" />
            Confirm <asp:TextBox ID="txtNewPW2" runat="server" TextMode="Password" />
            <asp:Button ID="btnPW" runat="server" Text="Change password" OnClick="btnPW_Click" />
        </fieldset>
        <fieldset id="changeReminder">
            <legend>Reminder question</legend>
            <asp:Label ID="lblReminderMsg" runat="server" CssClass="message" /><br />
            <asp:DropDownList ID="ddlReminder" runat="server" />
            Answer <asp:TextBox ID="txtAnswer" runat="server" />
            <asp:Button ID="btnReminder" runat="server" Text="Change reminder" OnClick="btnReminder_Click" />
        </fieldset>
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <div id="divContacts" runat="server">
                    <h2>Contacts</h2>
                    <asp:Label ID="lblContactInformation" runat="server" CssClass="message" />
                    <asp:ValidationSummary ID="ValidationSummary1" runat="server" ValidationGroup="editContact" />
                    <asp:ValidationSummary ID="ValidationSummary2" runat="server" ValidationGroup="newContact" />
                    <asp:GridView ID="gvContactInformation" runat="server" AutoGenerateColumns="false" ShowFooter="true" CssClass="mGrid" GridLines="None"
                        RowStyle-CssClass="row" AlternatingRowStyle-CssClass="alt_row" HeaderStyle-CssClass="col_headers"
                        OnRowEditing="gvContactInformation_RowEditing" OnRowUpdating="gvContactInformation_RowUpdating" OnRowCancelingEdit="gvContactInformation_RowCancelingEdit"
                        OnRowDeleting="gvContactInformation_RowDeleting" OnRowCommand="gvContactInformation_RowCommand">
                        <Columns>
                        <asp:TemplateField HeaderText="First Name">
                            <ItemTemplate><%# HttpUtility.HtmlEncode(Eval("FirstName")) %></ItemTemplate>
                            <EditItemTemplate>
                                <asp:TextBox ID="txtEditFirstName" runat="server" Text='<%# Eval("FirstName") %>' Columns="10" /></EditItemTemplate>
                            <FooterTemplate>
                                <asp:TextBox ID="txtNewFirstName" runat="server" Columns="10" /></FooterTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Middle">
                            <ItemTemplate><%# HttpUtility.HtmlEncode(Eval("MiddleName")) %></ItemTemplate>
                            <EditItemTemplate>
                                <asp:TextBox ID="txtEditMiddleName" runat="server" Text='<%# Eval("MiddleName") %>' Columns="10" /></EditItemTemplate>
                            <FooterTemplate>
                                <asp:TextBox ID="txtNewMiddleName" runat="server" Columns="10" /></FooterTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Last Name">
                            <ItemTemplate><%# HttpUtility.HtmlEncode(Eval("LastName")) %></ItemTemplate>
                            <EditItemTemplate>
                                <asp:TextBox ID="txtEditLastName" runat="server" Text='<%# Eval("LastName") %>' Columns="10" /></EditItemTemplate>
                            <FooterTemplate>
                                <asp:TextBox ID="txtNewLastName" runat="server" Columns="10" /></FooterTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Title">
                            <ItemTemplate><%# HttpUtility.HtmlEncode(Eval("Title")) %></ItemTemplate>
                            <EditItemTemplate>
                                <asp:TextBox ID="txtEditTitle" runat="server" Text='<%# Eval("Title") %>' Columns="10" /></EditItemTemplate>
                            <FooterTemplate>
                                <asp:TextBox ID="txtNewTitle" runat="server" Columns="10" /></FooterTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Phone">
                            <ItemTemplate><%# HttpUtility.HtmlEncode(Eval("PhoneNumber")) %></ItemTemplate>
                            <EditItemTemplate>
                                <asp:TextBox ID="txtEditPhoneNumber" runat="server" Text='<%# Eval("PhoneNumber") %>' Columns="10" /></EditItemTemplate>
                            <FooterTemplate>
                                <asp:TextBox ID="txtNewPhoneNumber" runat="server" Columns="10" /></FooterTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Ext.">
                            <ItemTemplate><%# HttpUtility.HtmlEncode(Eval("PhoneExtension")) %></ItemTemplate>
                            <EditItemTemplate>
                                <asp:TextBox ID="txtEditPhoneExtension" runat="server" Text='<%# Eval("PhoneExtension") %>' Columns="10" /></EditItemTemplate>
                            <FooterTemplate>
                                <asp:TextBox ID="txtNewPhoneExtension" runat="server" Columns="10" /></FooterTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Fax">
                            <ItemTemplate><%# HttpUtility.HtmlEncode(Eval("FaxNumber")) %></ItemTemplate>
                            <EditItemTemplate>
                                <asp:TextBox ID="txtEditFaxNumber" runat="server" Text='<%# Eval("FaxNumber") %>' Columns="10" /></EditItemTemplate>
                            <FooterTemplate>
                                <asp:TextBox ID="txtNewFaxNumber" runat="server" Columns="10" /></FooterTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Mobile">
                            <ItemTemplate><%# HttpUtility.HtmlEncode(Eval("MobileNumber")) %></ItemTemplate>
                            <EditItemTemplate>
                                <asp:TextBox ID="txtEditMobileNumber" runat="server" Text='<%# Eval("MobileNumber") %>' Columns="10" /></EditItemTemplate>
                            <FooterTemplate>
                                <asp:TextBox ID="txtNewMobileNumber" runat="server" Columns="10" /></FooterTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Email">
                            <ItemTemplate><%# HttpUtility.HtmlEncode(Eval("EmailAddress")) %></ItemTemplate>
                            <EditItemTemplate>
                                <asp:TextBox ID="txtEditEmailAddress" runat="server" Text='<%# Eval("EmailAddress") %>' Columns="10" /></EditItemTemplate>
                            <FooterTemplate>
                                <asp:TextBox ID="txtNewEmailAddress" runat="server" Columns="10" /></FooterTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField>
                            <ItemTemplate>
                                <asp:LinkButton ID="lnkEdit" runat="server" CommandName="Edit" Text="Edit" CausesValidation="false" />
                                <asp:LinkButton ID="lnkDelete" runat="server" CommandName="Delete" Text="Delete" CausesValidation="false" />
                            </ItemTemplate>
                            <EditItemTemplate>
                                <asp:LinkButton ID="lnkUpdate" runat="server" CommandName="Update" Text="Update" ValidationGroup="editContact" />
                                <asp:LinkButton ID="lnkCancel" runat="server" CommandName="Cancel" Text="Cancel" CausesValidation="false" />
                            </EditItemTemplate>
                            <FooterTemplate>
                                <asp:LinkButton ID="lnkAdd" runat="server" CommandName="Add" Text="Add" ValidationGroup="newContact" />
                            </FooterTemplate>
                        </asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                </div>
                <div id="divNotificationSettings" runat="server">
                    <h2>Notifications</h2>
                    <asp:Label ID="lblContactNotification" runat="server" CssClass="message" />
                    <div id="email_invoice" runat="server">
                        Invoice email <asp:TextBox ID="txtEmailInvoice" runat="server" />
                        <asp:Button ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" />
                    </div>
                    <asp:GridView ID="gvContactNotification" runat="server" AutoGenerateColumns="false" CssClass="mGrid" GridLines="None"
                        RowStyle-CssClass="row" AlternatingRowStyle-CssClass="alt_row" HeaderStyle-CssClass="col_headers"
                        OnRowEditing="gvContactNotification_RowEditing" OnRowUpdating="gvContactNotification_RowUpdating"
                        OnRowCancelingEdit="gvContactNotification_RowCancelingEdit" OnDataBound="gvContactNotification_DataBound">
                        <Columns>
                        <asp:TemplateField HeaderText="Name"><ItemTemplate><%# HttpUtility.HtmlEncode(Eval("FirstName") + " " + Eval("LastName")) %></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Email"><ItemTemplate><%# HttpUtility.HtmlEncode(Eval("EmailAddress")) %></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Invoices">
                            <ItemTemplate>
                                <asp:CheckBox ID="chkInvoiceSubscription" runat="server" Enabled="false" Checked='<%# Convert.ToBoolean(Eval("InvoiceSubscription")) %>' /></ItemTemplate>
                            <EditItemTemplate>
                                <asp:CheckBox ID="chkEditInvoiceSubscription" runat="server" Checked='<%# Convert.ToBoolean(Eval("InvoiceSubscription")) %>' /></EditItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Statements">
                            <ItemTemplate>
                                <asp:CheckBox ID="chkStatementSubscription" runat="server" Enabled="false" Checked='<%# Convert.ToBoolean(Eval("StatementSubscription")) %>' /></ItemTemplate>
                            <EditItemTemplate>
                                <asp:CheckBox ID="chkEditStatementSubscription" runat="server" Checked='<%# Convert.ToBoolean(Eval("StatementSubscription")) %>' /></EditItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Overdue Letters">
                            <ItemTemplate>
                                <asp:CheckBox ID="chkOverdueLetterSubscription" runat="server" Enabled="false" Checked='<%# Convert.ToBoolean(Eval("OverdueLetterSubscription")) %>' /></ItemTemplate>
                            <EditItemTemplate>
                                <asp:CheckBox ID="chkEditOverdueLetterSubscription" runat="server" Checked='<%# Convert.ToBoolean(Eval("OverdueLetterSubscription")) %>' /></EditItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Customer Issues">
                            <ItemTemplate>
                                <asp:CheckBox ID="chkCustomerIssueSubscription" runat="server" Enabled="false" Checked='<%# Convert.ToBoolean(Eval("CustomerIssueSubscription")) %>' /></ItemTemplate>
                            <EditItemTemplate>
                                <asp:CheckBox ID="chkEditCustomerIssueSubscription" runat="server" Checked='<%# Convert.ToBoolean(Eval("CustomerIssueSubscription")) %>' /></EditItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Payment Receipts">
                            <ItemTemplate>
                                <asp:CheckBox ID="chkOnlinePaymentReceiptSubscription" runat="server" Enabled="false" Checked='<%# Convert.ToBoolean(Eval("OnlinePaymentReceiptSubscription")) %>' /></ItemTemplate>
                            <EditItemTemplate>
                                <asp:CheckBox ID="chkEditOnlinePaymentReceiptSubscription" runat="server" Checked='<%# Convert.ToBoolean(Eval("OnlinePaymentReceiptSubscription")) %>' /></EditItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Disposal Ticket Invoices">
                            <ItemTemplate>
                                <asp:CheckBox ID="chkDisposalTicketTransactionInvoiceSubscription" runat="server" Enabled="false" Checked='<%# Convert.ToBoolean(Eval("DisposalTicketTransactionInvoiceSubscription")) %>' /></ItemTemplate>
                            <EditItemTemplate>
                                <asp:CheckBox ID="chkEditDisposalTicketTransactionInvoiceSubscription" runat="server" Checked='<%# Convert.ToBoolean(Eval("DisposalTicketTransactionInvoiceSubscription")) %>' /></EditItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Disposal Tickets">
                            <ItemTemplate>
                                <asp:CheckBox ID="chkDisposalTicketSubscription" runat="server" Enabled="false" Checked='<%# Convert.ToBoolean(Eval("DisposalTicketSubscription")) %>' /></ItemTemplate>
                            <EditItemTemplate>
                                <asp:CheckBox ID="chkEditDisposalTicketSubscription" runat="server" Checked='<%# Convert.ToBoolean(Eval("DisposalTicketSubscription")) %>' /></EditItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Work Orders">
                            <ItemTemplate>
                                <asp:CheckBox ID="chkWorkOrderSubscription" runat="server" Enabled="false" Checked='<%# Convert.ToBoolean(Eval("WorkOrderSubscription")) %>' /></ItemTemplate>
                            <EditItemTemplate>
                                <asp:CheckBox ID="chkEditWorkOrderSubscription" runat="server" Checked='<%# Convert.ToBoolean(Eval("WorkOrderSubscription")) %>' /></EditItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Announcements">
                            <ItemTemplate>
                                <asp:CheckBox ID="chkAnnouncementSubscription" runat="server" Enabled="false" Checked='<%# Convert.ToBoolean(Eval("AnnouncementSubscription")) %>' /></ItemTemplate>
                            <EditItemTemplate>
                                <asp:CheckBox ID="chkEditAnnouncementSubscription" runat="server" Checked='<%# Convert.ToBoolean(Eval("AnnouncementSubscription")) %>' /></EditItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Price Increases">
                            <ItemTemplate>
                                <asp:CheckBox ID="chkPriceIncreaseSubscription" runat="server" Enabled="false" Checked='<%# Convert.ToBoolean(Eval("PriceIncreaseSubscription")) %>' /></ItemTemplate>
                            <EditItemTemplate>
                                <asp:CheckBox ID="chkEditPriceIncreaseSubscription" runat="server" Checked='<%# Convert.ToBoolean(Eval("PriceIncreaseSubscription")) %>' /></EditItemTemplate>
                        </asp:TemplateField>
                        <asp:TemplateField HeaderText="Route Changes">
                            <ItemTemplate>
                                <asp:CheckBox ID="chkRouteModelingNotificationLetterSubscription" runat="server" Enabled="false" Checked='<%# Convert.ToBoolean(Eval("RouteModelingNotificationLetterSubscription")) %>' /></ItemTemplate>
                            <EditItemTemplate>
                                <asp:CheckBox ID="chkEditRouteModelingNotificationLetterSubscription" runat="server" Checked='<%# Convert.ToBoolean(Eval("RouteModelingNotificationLetterSubscription")) %>' /></EditItemTemplate>
                        </asp:TemplateField>
                        <asp:CommandField ShowEditButton="true" />
                        </Columns>
                    </asp:GridView>
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </div>
    <uc:Footer ID="Ftr1" runat="server" />
</form>
</body>
</html>
