namespace DrataBex.OnlineBin
{
    public partial class Legal
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl txtLegal;
    }
}
