<%@ Page Language="C#" AutoEventWireup="true" Inherits="DrataBex.OnlineBin.ContainerDetail" Title="Container Detail" %>
<!DOCTYPE html>
<html>
<head id="HeadLogin" runat="server">
    <title>Container Detail</title>
    <link href="../_css/portal.css" rel="stylesheet" type="text/css" />
</head>
<body>
<script type="text/javascript">var noServiceDates = [<%= _noServiceDates %>];</script>
<form id="frmLogin" runat="server">
    <asp:ScriptManager ID="ScriptManager" runat="server" />
    <div id="content">
        <h1><asp:Label ID="lblContainerTypeAndSize" runat="server" /></h1>
        <p><asp:Label ID="lblAddress" runat="server" /></p>
        <p><asp:Label ID="lblDesc" runat="server" /></p>
        <div id="primaryImageContainer" runat="server" style="width: 200px; height: 150px; background-size: contain; background-repeat: no-repeat"><img id="primaryImage" runat="server" alt="" src="../_images/pdf.png" /></div>
        <div id="imagesContainer" runat="server">
            <asp:Repeater ID="imageRepeater" runat="server">
                <ItemTemplate><img alt="" style="height: 40px" src='<%# "data:image/" + System.IO.Path.GetExtension(Eval("CD16IMG_NAME").ToString()).Replace(".", "") + ";base64," + Eval("CD16IMG_BASE64") %>' /></ItemTemplate>
            </asp:Repeater>
        </div>
        <asp:Label ID="lblCreditLimit" runat="server" CssClass="message" />
        <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
        Drop off date <asp:TextBox ID="txtDropOffDate" runat="server" AutoPostBack="true" OnTextChanged="txtDropOffDate_TextChanged" />
        <asp:RequiredFieldValidator ID="rfvDropOffDate" runat="server" ControlToValidate="txtDropOffDate" ErrorMessage="Drop off date is required" Text="*" />
        <asp:DropDownList ID="ddlDropOffAction" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDropOffAction_SelectedIndexChanged" /><br />
        Pick up date <asp:TextBox ID="txtPickUpDate" runat="server" AutoPostBack="true" OnTextChanged="txtPickUpDate_TextChanged" />
        <asp:RequiredFieldValidator ID="rfvPickUpDate" runat="server" ControlToValidate="txtPickUpDate" ErrorMessage="Pick up date is required" Text="*" />
        <asp:CompareValidator ID="cvDate" runat="server" ControlToValidate="txtPickUpDate" ControlToCompare="txtDropOffDate" Operator="GreaterThanEqual" Type="Date" ErrorMessage="The pick up date must not be before the drop off date" Text="*" />
        <asp:CustomValidator ID="cvPickUpDate" runat="server" ErrorMessage="The container is not available on the dates chosen" Text="*" />
        <asp:DropDownList ID="ddlPickUpAction" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPickUpAction_SelectedIndexChanged" /><br />
        <asp:UpdatePanel ID="upMaterial" runat="server">
            <ContentTemplate>
                Material <asp:DropDownList ID="ddlMaterial" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlMaterial_SelectedIndexChanged" />
                <asp:Label ID="lblMaterialCap" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <h2><asp:Label ID="lblBinSummary" runat="server" /></h2>
        <asp:UpdatePanel ID="upPaymentSummary" runat="server">
            <ContentTemplate>
                <asp:GridView ID="gvPaymentSummary" runat="server" AutoGenerateColumns="false" ShowFooter="true" CssClass="mGrid" GridLines="None"
                    OnRowDataBound="gvPaymentSummary_RowDataBound" OnDataBinding="gvPaymentSummary_DataBinding">
                    <Columns>
                        <asp:BoundField DataField="DESC" HeaderText="Description" FooterText="Total" />
                        <asp:TemplateField HeaderText="Amount">
                            <ItemTemplate><%# string.Format("{0:C2}", Eval("AMOUNT")) %></ItemTemplate>
                            <FooterTemplate><%# string.Format("{0:C2}", _summaryTotal) %></FooterTemplate>
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:Button ID="btnCheckout" runat="server" Text="Check out" OnClick="btnCheckout_Click" />
    </div>
</form>
</body>
</html>
