namespace DrataBex.OnlineBin
{
    public partial class ContainerDetail
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead HeadLogin;

        protected global::System.Web.UI.HtmlControls.HtmlForm frmLogin;

        protected global::System.Web.UI.ScriptManager ScriptManager;

        protected Header Hdr1;

        protected Header2 Hdr2;

        protected global::System.Web.UI.WebControls.Label lblAddress;

        protected global::System.Web.UI.WebControls.Label lblContainerTypeAndSize;

        protected global::System.Web.UI.WebControls.Label lblDesc;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl primaryImageContainer;

        protected global::System.Web.UI.HtmlControls.HtmlImage primaryImage;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl imagesContainer;

        protected global::System.Web.UI.WebControls.Repeater imageRepeater;

        protected global::System.Web.UI.WebControls.Label lblCreditLimit;

        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvDropOffDate;

        protected global::System.Web.UI.WebControls.TextBox txtDropOffDate;

        protected global::System.Web.UI.WebControls.DropDownList ddlDropOffAction;

        protected global::System.Web.UI.WebControls.CustomValidator cvPickUpDate;

        protected global::System.Web.UI.WebControls.CompareValidator cvDate;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvPickUpDate;

        protected global::System.Web.UI.WebControls.TextBox txtPickUpDate;

        protected global::System.Web.UI.WebControls.DropDownList ddlPickUpAction;

        protected global::System.Web.UI.UpdatePanel upMaterial;

        protected global::System.Web.UI.WebControls.Label lblMaterialCap;

        protected global::System.Web.UI.WebControls.DropDownList ddlMaterial;

        protected global::System.Web.UI.WebControls.Label lblBinSummary;

        protected global::System.Web.UI.UpdatePanel upPaymentSummary;

        protected global::System.Web.UI.WebControls.GridView gvPaymentSummary;

        protected global::System.Web.UI.WebControls.Button btnCheckout;
    }
}
