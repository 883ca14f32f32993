namespace DrataBex
{
    public partial class MyProfilePage
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead HeadLogin;
        protected Header Hdr1;
        protected global::System.Web.UI.WebControls.Label lblDesc;
        protected global::System.Web.UI.WebControls.Label lblAddCompanyMsg;
        protected global::System.Web.UI.WebControls.TextBox txtInvoiceNumb;
        protected global::System.Web.UI.WebControls.TextBox txtInvoiceTotal;
        protected global::System.Web.UI.WebControls.Button btnAddAccount;
        protected global::System.Web.UI.WebControls.Label lblUpdateEmailMsg;
        protected global::System.Web.UI.WebControls.TextBox txtCurrentEmail;
        protected global::System.Web.UI.WebControls.TextBox txtNewEmail;
        protected global::System.Web.UI.WebControls.Button btnEmail;
        protected global::System.Web.UI.WebControls.Label lblChangePWMsg;
        protected global::System.Web.UI.WebControls.TextBox txtOldPW;
        protected global::System.Web.UI.WebControls.TextBox txtNewPW;
        protected global::System.Web.UI.WebControls.TextBox txtNewPW2;
        protected global::System.Web.UI.WebControls.Button btnPW;
        protected global::System.Web.UI.WebControls.Label lblReminderMsg;
        protected global::System.Web.UI.WebControls.DropDownList ddlReminder;
        protected global::System.Web.UI.WebControls.TextBox txtAnswer;
        protected global::System.Web.UI.WebControls.Button btnReminder;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divContacts;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Label lblContactInformation;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary2;
        protected global::System.Web.UI.WebControls.GridView gvContactInformation;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divNotificationSettings;
        protected global::System.Web.UI.WebControls.Label lblContactNotification;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl email_invoice;
        protected global::System.Web.UI.WebControls.TextBox txtEmailInvoice;
        protected global::System.Web.UI.WebControls.Button btnUpdate;
        protected global::System.Web.UI.WebControls.GridView gvContactNotification;
        protected Footer Ftr1;
    }
}
