namespace DrataBex {

    public partial class Services {

        protected global::System.Web.UI.HtmlControls.HtmlHead HeadServices;

        protected global::DrataBex.Header Hdr1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Label lblDesc;

        protected global::System.Web.UI.WebControls.Label lblAddressMessage;

        protected global::System.Web.UI.WebControls.Button btnOrderTempService;

        protected global::System.Web.UI.WebControls.CheckBox chkShowClosed;

        protected global::System.Web.UI.WebControls.GridView gvSiteList;

        protected global::DrataBex.Footer Ftr1;
    }
}
