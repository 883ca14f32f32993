namespace DrataBex.OnlineBin
{
    public partial class InvoiceReceipt
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::DrataBex.Header Hdr1;
        protected global::DrataBex.Footer Ftr1;
    }
}
