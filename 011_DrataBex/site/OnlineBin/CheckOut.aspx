<%@ Page Language="C#" AutoEventWireup="true" Inherits="DrataBex.OnlineBin.CheckOut" Title="Check out" %>
<!DOCTYPE html>
<html>
<head id="HeadLogin" runat="server">
    <title>Check out</title>
    <link href="../_css/portal.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="frmLogin" runat="server">
    <asp:ScriptManager ID="ScriptManager" runat="server" />
    <div id="content">
        <h1>Check out</h1>
        <p><asp:Label ID="lblAddress" runat="server" /></p>
        <p><asp:Label ID="lblDesc" runat="server" /></p>
        <div id="siteInformation" runat="server">
            <h2>Contact</h2>
            Email <asp:TextBox ID="txtEmailAddress" runat="server" />
            <asp:RequiredFieldValidator ID="rfvEmail" runat="server" ControlToValidate="txtEmailAddress" ValidationGroup="siteInformation" ErrorMessage="Email is required" Text="*" />
            <asp:RegularExpressionValidator ID="reEmail" runat="server" ControlToValidate="txtEmailAddress" ValidationGroup="siteInformation" ValidationExpression="^[^@\s]+@[^@\s]+\.[^@\s]+$" ErrorMessage="Invalid email" Text="*" /><br />
            First name <asp:TextBox ID="txtFirstName" runat="server" />
            <asp:RequiredFieldValidator ID="rfvFirstName" runat="server" ControlToValidate="txtFirstName" ValidationGroup="siteInformation" ErrorMessage="First name is required" Text="*" /><br />
            Last name <asp:TextBox ID="txtLastName" runat="server" />
            <asp:RequiredFieldValidator ID="rfvLastName" runat="server" ControlToValidate="txtLastName" ValidationGroup="siteInformation" ErrorMessage="Last name is required" Text="*" /><br />
            Phone <asp:TextBox ID="txtPhoneNumber" runat="server" />
            <asp:RegularExpressionValidator ID="rePhoneNumber" runat="server" ControlToValidate="txtPhoneNumber" ValidationGroup="siteInformation" ValidationExpression="^[0-9()+\-. ]{7,20}$" ErrorMessage="Invalid phone number" Text="*" /><br />
            Company <asp:TextBox ID="txtCompanyName" runat="server" />
        </div>
        <div id="serviceLocation" runat="server">
            <h2>Service location</h2>
            <table>
                <tr><td><asp:Label ID="lblAddress1" runat="server" /></td></tr>
                <asp:Repeater ID="rAddress" runat="server"><ItemTemplate><tr><td><%# HttpUtility.HtmlEncode(Container.DataItem) %></td></tr></ItemTemplate></asp:Repeater>
            </table>
            Instructions <textarea id="txtWorkOrderMessage" runat="server" rows="3" cols="40"></textarea>
        </div>
        <div id="mapContainer" runat="server">
            <asp:CheckBox ID="chkGoogleMap" runat="server" Text="Place the bin at the point marked on the map" />
            <div id="map" runat="server"></div>
            <asp:HiddenField ID="hfLatitude" runat="server" />
            <asp:HiddenField ID="hfLongitude" runat="server" />
        </div>
        <div id="payment" runat="server">
            <h2>Mailing address</h2>
            <asp:CheckBox ID="chkMailingAddress" runat="server" Text="Same as the service location" /><br />
            Address <asp:TextBox ID="txtAddress1" runat="server" />
            <asp:RequiredFieldValidator ID="rfvAddress1" runat="server" ControlToValidate="txtAddress1" ValidationGroup="mailingAddress" ErrorMessage="Address is required" Text="*" /><br />
            Address 2 <asp:TextBox ID="txtAddress2" runat="server" /><br />
            City <asp:TextBox ID="txtCity" runat="server" />
            <asp:RequiredFieldValidator ID="rfvCity" runat="server" ControlToValidate="txtCity" ValidationGroup="mailingAddress" ErrorMessage="City is required" Text="*" /><br />
            <asp:Label ID="lblState" runat="server" Text="Province: " /> <asp:DropDownList ID="ddlState" runat="server" />
            <asp:RequiredFieldValidator ID="rfvProvince" runat="server" ControlToValidate="ddlState" ValidationGroup="mailingAddress" ErrorMessage="Province is required" Text="*" /><br />
            <asp:Label ID="lblZipCode" runat="server" Text="Postal Code: " /> <asp:TextBox ID="txtZip" runat="server" />
            <asp:RegularExpressionValidator ID="revPostalCode" runat="server" ControlToValidate="txtZip" ValidationGroup="mailingAddress" Text="*" />
            <asp:RequiredFieldValidator ID="rfvPostalCode" runat="server" ControlToValidate="txtZip" ValidationGroup="mailingAddress" ErrorMessage="Postal code is required" Text="*" /><br />
        </div>
        <div id="cashOnDemand" runat="server">
            <h2>Payment</h2>
            Card type <asp:DropDownList ID="ddlCardType" runat="server" />
            <asp:RequiredFieldValidator ID="rfvCardType" runat="server" ControlToValidate="ddlCardType" ValidationGroup="cashOnDemand" ErrorMessage="Card type is required" Text="*" /><br />
            Card number <asp:TextBox ID="txtCardNumber" runat="server" autocomplete="off" />
            <asp:RequiredFieldValidator ID="rfvCardNumber" runat="server" ControlToValidate="txtCardNumber" ValidationGroup="cashOnDemand" ErrorMessage="Card number is required" Text="*" /><br />
            CVV2 <asp:TextBox ID="txtCVV2" runat="server" autocomplete="off" Columns="4" />
            <asp:RequiredFieldValidator ID="rfvCVV2" runat="server" ControlToValidate="txtCVV2" ValidationGroup="cashOnDemand" ErrorMessage="CVV2 is required" Text="*" /><br />
            Expires <asp:DropDownList ID="ddlExpirationMonth" runat="server" /> / <asp:DropDownList ID="ddlExpirationYear" runat="server" />
            <asp:RequiredFieldValidator ID="rfvExpirationMonth" runat="server" ControlToValidate="ddlExpirationMonth" ValidationGroup="cashOnDemand" ErrorMessage="Expiration month is required" Text="*" /><br />
            Name on card <asp:TextBox ID="txtPaymentFirstName" runat="server" /> <asp:TextBox ID="txtPaymentLastName" runat="server" />
            <asp:CustomValidator ID="cvPaymentName" runat="server" ValidationGroup="cashOnDemand" OnServerValidate="cvPaymentName_ServerValidate" ErrorMessage="The name on the card is required" Text="*" />
        </div>
        <h2>Order</h2>
        <table class="mGrid">
            <tr id="materialRow" runat="server"><td>Material</td><td><asp:Label ID="lblMaterial" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblContainerTypeDesc" runat="server" /></td><td><asp:Label ID="lblContainerSize" runat="server" /></td></tr>
            <tr><td>Quantity</td><td><asp:Label ID="lblQuantity" runat="server" Text="1" /></td></tr>
            <tr><td>Delivery</td><td><asp:Label ID="lblDeliveryDate" runat="server" /></td></tr>
            <tr><td>Pick up</td><td><asp:Label ID="lblPickupDate" runat="server" /></td></tr>
        </table>
        <asp:GridView ID="gvPaymentSummary" runat="server" AutoGenerateColumns="false" ShowFooter="true" CssClass="mGrid" GridLines="None"
            OnRowDataBound="gvPaymentSummary_RowDataBound" OnDataBinding="gvPaymentSummary_DataBinding" OnDataBound="gvPaymentSummary_DataBound">
            <Columns>
                <asp:BoundField DataField="DESC" HeaderText="Description" FooterText="Total" />
                <asp:TemplateField HeaderText="Amount">
                    <ItemTemplate><%# string.Format("{0:C2}", Eval("AMOUNT")) %></ItemTemplate>
                    <FooterTemplate><%# string.Format("{0:C2}", _summaryTotal) %></FooterTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
        <asp:CheckBox ID="chkAgree" runat="server" />
        <asp:CustomValidator ID="rfvAgree" runat="server" OnServerValidate="rfvAgree_ServerValidate" ErrorMessage="Please accept the terms of use" Text="*" /><br />
        <asp:Button ID="btnCheckout" runat="server" Text="Place order" OnClick="btnCheckout_Click" />
    </div>
</form>
</body>
</html>
