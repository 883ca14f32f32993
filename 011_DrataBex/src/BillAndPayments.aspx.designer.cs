namespace DrataBex
{
    public partial class BillAndPayments
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead HeadBillPayment;
        protected global::DrataBex.Header Hdr1;
        protected global::System.Web.UI.WebControls.Label lblDesc;
        protected global::System.Web.UI.WebControls.Label lblAgingBucket1;
        protected global::System.Web.UI.WebControls.Label lblAgingBucket2;
        protected global::System.Web.UI.WebControls.Label lblAgingBucket3;
        protected global::System.Web.UI.WebControls.Label lblAgingBucket4;
        protected global::System.Web.UI.WebControls.Label lblAgingBucket5;
        protected global::System.Web.UI.WebControls.Label lbl30;
        protected global::System.Web.UI.WebControls.Label lbl60;
        protected global::System.Web.UI.WebControls.Label lbl90;
        protected global::System.Web.UI.WebControls.Label lbl120;
        protected global::System.Web.UI.WebControls.Label lblOver120;
        protected global::System.Web.UI.WebControls.Label lblTotal;
        protected global::System.Web.UI.WebControls.Label lblCredit;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.CheckBox CheckBox1;
        protected global::System.Web.UI.WebControls.Label lblInvoicePeriod;
        protected global::System.Web.UI.WebControls.Label lblLastPayment;
        protected global::System.Web.UI.WebControls.GridView gvInvoiceList;
        protected global::System.Web.UI.WebControls.Button btnPay;
        protected global::DrataBex.Footer Ftr1;
    }
}
