namespace DrataBex
{
    public partial class Announcements
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead HeadMyTickets;
        protected global::System.Web.UI.WebControls.Panel Panel1;
    }
}
