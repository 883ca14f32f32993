namespace DrataBex
{
    public partial class ResetPW
    {
        protected System.Web.UI.HtmlControls.HtmlHead HeadResetPW;
        protected Header2 Hdr1;
        protected System.Web.UI.HtmlControls.HtmlForm frmResetPW;
        protected System.Web.UI.WebControls.Label lblMsg;
        protected System.Web.UI.WebControls.TextBox lblEmail;
        protected System.Web.UI.WebControls.Label lblQuestion;
        protected System.Web.UI.WebControls.TextBox txtAnswer;
        protected System.Web.UI.WebControls.Button btnReset;
        protected Footer Ftr1;
    }
}
