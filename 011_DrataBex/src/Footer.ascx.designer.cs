namespace DrataBex
{
    public partial class Footer
    {
        protected global::System.Web.UI.WebControls.Label lblDesc;
    }
}
