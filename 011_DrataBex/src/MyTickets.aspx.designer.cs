namespace DrataBex
{
    public partial class MyTickets
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead HeadMyTickets;

        protected global::DrataBex.Header Hdr1;

        protected global::System.Web.UI.WebControls.Label lblDesc;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.CheckBox CheckBox1;

        protected global::System.Web.UI.WebControls.Label lblInvoicePeriod;

        protected global::System.Web.UI.WebControls.GridView gvTicketList;

        protected global::DrataBex.Footer Ftr1;
    }
}
