/*
 * Copies email, company code, company name, customer and site from session into protected fields
 * on each load, where the control's markup can read them; no control is changed here.
 */
using System;
using System.Web.UI;

namespace DrataBex
{
    public partial class Header2 : UserControl
    {
        protected string sEmail = "";
        protected string sCompanyCode = "";
        protected string sCompanyName = "";
        protected string sCust = "";
        protected string sSite = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            sEmail = (string)Session["EmailAddress"];
            sCompanyCode = (string)Session["CompCode"];
            sCompanyName = (string)Session["CompName"];
            sCust = (string)Session["Cust"];
            sSite = (string)Session["Site"];          
        }
    }
}
