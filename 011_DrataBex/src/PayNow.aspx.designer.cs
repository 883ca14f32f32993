namespace DrataBex
{
    public partial class PayNow
    {
        protected System.Web.UI.HtmlControls.HtmlHead HeadPayNow;
        protected Header Hdr1;
        protected System.Web.UI.WebControls.Repeater rptInvoices;
        protected System.Web.UI.WebControls.Label lblTotal;
        protected System.Web.UI.WebControls.Label lblResult;
        protected System.Web.UI.WebControls.Panel pnlPayment;
        protected System.Web.UI.WebControls.DropDownList ddlCardType;
        protected System.Web.UI.WebControls.TextBox txtCardNumber;
        protected System.Web.UI.WebControls.TextBox txtCVV2;
        protected System.Web.UI.WebControls.DropDownList ddlExpirationMonth;
        protected System.Web.UI.WebControls.DropDownList ddlExpirationYear;
        protected System.Web.UI.WebControls.TextBox txtFirstName;
        protected System.Web.UI.WebControls.TextBox txtLastName;
        protected System.Web.UI.WebControls.TextBox txtAddress;
        protected System.Web.UI.WebControls.TextBox txtCity;
        protected System.Web.UI.WebControls.DropDownList ddlState;
        protected System.Web.UI.WebControls.TextBox txtZip;
        protected System.Web.UI.WebControls.Button btnPay;
        protected Footer Ftr1;
    }
}
