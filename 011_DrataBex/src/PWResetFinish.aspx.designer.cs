namespace DrataBex
{
    public partial class PWResetFinish
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected Header2 Hdr1;
        protected System.Web.UI.WebControls.Label lblEmail;
        protected Footer Ftr1;
    }
}
