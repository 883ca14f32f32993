namespace DrataBex
{
    public partial class SelectCompany
    {
        protected System.Web.UI.HtmlControls.HtmlHead HeadSelectCompany;
        protected Header2 Hdr1;
        protected System.Web.UI.HtmlControls.HtmlForm frmSelectCompany;
        protected System.Web.UI.WebControls.DropDownList ddlAccounts;
        protected System.Web.UI.WebControls.Button btnGo;
        protected Footer Ftr1;
    }
}
