namespace DrataBex.OnlineBin
{
    public partial class PaymentError
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form2;
        protected Header Hdr1;
        protected Header2 Hdr2;
        protected global::System.Web.UI.WebControls.Label lblPhone;
        protected global::System.Web.UI.WebControls.Label lblErrorMessage;
        protected Footer Ftr1;
    }
}
