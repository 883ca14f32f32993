/*
 * Serves as the base class for the customer pages and supplies Authenticate, which the pages shown
 * call first in Page_Load. It records the company's ACH setting for the current request and sends
 * users without a logged-in session to Logout.aspx. It then copies the session's email, company
 * and customer identifiers into protected fields, and sends users with no customer selected to
 * MyProfilePage.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Xsl;
using System.IO;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using DrataBex.OnlineBin.Objects;
using System.Data.SqlClient;
using DrataBex.Common;

namespace DrataBex
{
    public class MelterenBasePage : System.Web.UI.Page
    {

        public BinOrder binOrder;
        public static bool AchEnabled
        {
            // Returns false when there is no current request, or when the item is missing or not a
            // bool; setting it outside a request does nothing.
            get { return HttpContext.Current != null && HttpContext.Current.Items["AchEnabled"] is bool && (bool)HttpContext.Current.Items["AchEnabled"]; }
            set { if (HttpContext.Current != null) HttpContext.Current.Items["AchEnabled"] = value; }
        }

        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected string sCompanyCode = "";
        protected string sCompanyName = "";
        protected string sCust = "";
        protected string sEmail = "";
        protected string sSite = "";
        protected string topMessage = "";
        protected string _WebPortalVersion = "7.15.1001";

        protected void Authenticate()
        {

            // Only a value equal to "True", ignoring case, turns ACH on; null or any other text
            // turns it off.
            string enableACH = CommonUtilities.GetCompanySetting((DataTable)Session["CompSetting"],"EnableACH");
            // AchEnabled is held in the current request's items, so each request sees its own
            // company's value.
            AchEnabled = enableACH != null && enableACH.Equals(Boolean.TrueString, StringComparison.OrdinalIgnoreCase);
            
            // Server.Transfer ends this page's execution, so a missing or blank email, or a false
            // SucessLogin flag, never reaches the field assignments below.
            if (Session["EmailAddress"] == null || String.IsNullOrEmpty(((string)Session["EmailAddress"]).Trim()))
            {
                
                Server.Transfer("~/Logout.aspx", false);
            }
            else
            {
                if (!(bool)Session["SucessLogin"])
                {

                    Server.Transfer("~/Logout.aspx", false);
   
                }
            }

            sEmail = (string)Session["EmailAddress"]; 
            sCompanyCode = (string)Session["CompCode"];
            sCompanyName = (string)Session["CompName"];
            sCust = (string)Session["Cust"];
            sSite = (string)Session["Site"];



            if (HttpContext.Current != null)
            {
                HttpRequest objRequest = HttpContext.Current.Request;
                String pageName = System.IO.Path.GetFileName(objRequest.CurrentExecutionFilePath);

                // The two exempt pages avoid a transfer from MyProfilePage.aspx to itself. This
                // overload keeps the posted form values for the target page.
                if (sCust == null || String.IsNullOrEmpty(sCust.Trim()))
                    if (pageName != "MyProfilePage.aspx" && pageName != "SelectCompany.aspx")
                        Server.Transfer("MyProfilePage.aspx");
            }

            
        }
    }
}
