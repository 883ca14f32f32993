namespace DrataBex {

    public partial class TokenReceipt {

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Label lblStatus;

        protected global::System.Web.UI.WebControls.Button btnClose;
    }
}
