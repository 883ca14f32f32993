namespace DrataBex.OnlineBin {

    public partial class TempServiceSiteAddress {

        protected global::System.Web.UI.HtmlControls.HtmlHead HeadLogin;

        protected global::DrataBex.Header Hdr1;

        protected global::DrataBex.Header2 Hdr2;

        protected global::System.Web.UI.WebControls.Label lblDesc;

        protected global::System.Web.UI.HtmlControls.HtmlForm frmAddress;

        protected global::System.Web.UI.WebControls.Label lblAddressMessage;

        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvAddress1;

        protected global::System.Web.UI.WebControls.TextBox txtAddress1;

        protected global::System.Web.UI.WebControls.TextBox txtAddress2;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvCity;

        protected global::System.Web.UI.WebControls.TextBox txtCity;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvProvince;

        protected global::System.Web.UI.WebControls.Label lblState;

        protected global::System.Web.UI.WebControls.DropDownList ddlState;

        protected global::System.Web.UI.WebControls.RegularExpressionValidator revPostalCode;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvPostalCode;

        protected global::System.Web.UI.WebControls.Label lblZipCode;

        protected global::System.Web.UI.WebControls.TextBox txtZip;

        protected global::System.Web.UI.WebControls.Button btnGetStarted;

        protected global::DrataBex.Footer Ftr1;
    }
}
