namespace DrataBex.OnlineBin
{
    public partial class Receipt
    {
        protected Header Hdr1;

        protected Header2 Hdr2;

        protected global::System.Web.UI.WebControls.Label lblcmpAddr;

        protected global::System.Web.UI.WebControls.Label lblPhone;

        protected global::System.Web.UI.WebControls.Label lblFax;

        protected global::System.Web.UI.WebControls.HyperLink lblEmail;

        protected global::System.Web.UI.WebControls.HyperLink lblWeb;

        protected global::System.Web.UI.WebControls.Label lblPaymentDate;

        protected global::System.Web.UI.WebControls.Label lblAccount;

        protected global::System.Web.UI.WebControls.Label lblAccountPhone;

        protected global::System.Web.UI.WebControls.Label lblTotalCharge;

        protected global::System.Web.UI.WebControls.Label lblPaymentMethod;

        protected global::System.Web.UI.WebControls.Label lblAuthorizationCode;

        protected global::System.Web.UI.WebControls.Repeater workOrderRepeater;
    }
}
