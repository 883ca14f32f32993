namespace DrataBex.OnlineBin
{
    public partial class ContainerList
    {
        protected System.Web.UI.HtmlControls.HtmlHead HeadLogin;
        protected Header Hdr1;
        protected System.Web.UI.WebControls.Label lblDesc;
        protected System.Web.UI.WebControls.Label lblAddress;
        protected System.Web.UI.WebControls.GridView gvContainers;
        protected Footer Ftr1;
    }
}
