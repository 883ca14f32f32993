namespace DrataBex {

    public partial class Statements {

        protected global::System.Web.UI.HtmlControls.HtmlHead HeadStatements;

        protected global::DrataBex.Header Hdr1;

        protected global::System.Web.UI.HtmlControls.HtmlForm statements;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.Label lblDesc;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.TextBox txtDate;

        protected global::System.Web.UI.WebControls.Button btnGetStatement;

        protected global::DrataBex.Footer Ftr1;
    }
}
