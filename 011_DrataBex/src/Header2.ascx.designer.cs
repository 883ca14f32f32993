namespace DrataBex
{
    public partial class Header2
    {
        protected global::System.Web.UI.WebControls.HyperLink hlLogin;

        protected global::System.Web.UI.WebControls.Image CompanyLogo;
    }
}
