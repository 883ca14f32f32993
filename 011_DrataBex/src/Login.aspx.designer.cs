namespace DrataBex
{
    public partial class Login
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead HeadLogin;
        protected global::System.Web.UI.HtmlControls.HtmlForm frmLogin;
        protected global::DrataBex.Header2 Hdr1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pageHeader;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor binOrder;
        protected global::System.Web.UI.WebControls.Label lblLoginMsg;
        protected global::System.Web.UI.WebControls.TextBox txtLoginEmailAddress;
        protected global::System.Web.UI.WebControls.TextBox txtLoginPassword;
        protected global::System.Web.UI.WebControls.CheckBox chkRememberMe;
        protected global::System.Web.UI.WebControls.Button btnLogin;
        protected global::System.Web.UI.WebControls.Label lblForgetPWMsg;
        protected global::System.Web.UI.WebControls.Label lblEmailForgetPW;
        protected global::System.Web.UI.WebControls.TextBox txtForgetYourPWEmailAddress;
        protected global::System.Web.UI.WebControls.Button btnNext;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label lblNewRegiEmail;
        protected global::System.Web.UI.WebControls.TextBox txtNewRegiEmailAddress;
        protected global::System.Web.UI.WebControls.Label lblNewRegiConfirmEmail;
        protected global::System.Web.UI.WebControls.TextBox txtNewRegiConfirmEmailAddress;
        protected global::System.Web.UI.WebControls.Label lblNewRegiPw;
        protected global::System.Web.UI.WebControls.TextBox txtNewRegiPW;
        protected global::System.Web.UI.WebControls.Label lblNewRegiPw2;
        protected global::System.Web.UI.WebControls.TextBox txtNewRegiPW2;
        protected global::System.Web.UI.WebControls.Label lblReminder;
        protected global::System.Web.UI.WebControls.DropDownList ddlReminder;
        protected global::System.Web.UI.WebControls.Label lblAnswer;
        protected global::System.Web.UI.WebControls.TextBox txtNewRegiAnswer;
        protected global::System.Web.UI.WebControls.Label lblAccountNumb;
        protected global::System.Web.UI.WebControls.TextBox txtAccountNumb;
        protected global::System.Web.UI.WebControls.Label lblInvoiceNumb;
        protected global::System.Web.UI.WebControls.TextBox txtInvoiceNumb;
        protected global::System.Web.UI.WebControls.Label lblInvoiceTotal;
        protected global::System.Web.UI.WebControls.TextBox txtInvoiceAmount;
        protected global::System.Web.UI.WebControls.Button btnRegister;
        protected global::DrataBex.Footer Ftr1;
    }
}
