namespace DrataBex
{
    public partial class Logout
    {
        protected global::DrataBex.Header2 Hdr1;
        protected global::System.Web.UI.WebControls.Label lblTitle;
        protected global::System.Web.UI.WebControls.Label lblMsg1;
        protected global::System.Web.UI.WebControls.Label lblMsg2;
        protected global::System.Web.UI.WebControls.HyperLink login;
        protected global::System.Web.UI.WebControls.Label lblMsg3;
        protected global::DrataBex.Footer Ftr1;
    }
}
