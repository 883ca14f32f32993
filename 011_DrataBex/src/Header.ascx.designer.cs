namespace DrataBex
{
    public partial class Header
    {
        protected global::System.Web.UI.WebControls.HyperLink hlLogin;

        protected global::System.Web.UI.WebControls.Image CompanyLogo;

        protected global::System.Web.UI.WebControls.HyperLink account;

        protected global::System.Web.UI.WebControls.Label lblAccount;

        protected global::System.Web.UI.WebControls.Label lblEmail;

        protected global::System.Web.UI.WebControls.HyperLink logout;

        protected global::System.Web.UI.WebControls.HyperLink help;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl main_nav;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl myAccount;

        protected global::System.Web.UI.WebControls.HyperLink AccountOverview;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl myServices;

        protected global::System.Web.UI.WebControls.HyperLink Services;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl myTickets;

        protected global::System.Web.UI.WebControls.HyperLink Tickets;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl myDisposalTickets;

        protected global::System.Web.UI.WebControls.HyperLink DisposalTickets;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl myWorkOrders;

        protected global::System.Web.UI.WebControls.HyperLink WorkOrders;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl myInvoices;

        protected global::System.Web.UI.WebControls.HyperLink BillAndPayments;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl myStatements;

        protected global::System.Web.UI.WebControls.HyperLink Statements;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl myProfile;

        protected global::System.Web.UI.WebControls.HyperLink MyProfilePage;
    }
}
