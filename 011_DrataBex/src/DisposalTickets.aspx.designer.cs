namespace DrataBex
{
    public partial class DisposalTickets
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead HeadMyTickets;

        protected global::DrataBex.Header Hdr1;

        protected global::System.Web.UI.WebControls.Label lblDesc;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.CheckBox chkShowAllTickets;

        protected global::System.Web.UI.WebControls.Label lblTicketPeriod;

        protected global::System.Web.UI.WebControls.GridView gvDisposalTicketList;

        protected global::DrataBex.Footer Ftr1;
    }
}
