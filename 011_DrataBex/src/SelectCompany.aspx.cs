/*
 * Lets a signed-in user choose which linked account to work under, then loads that account's
 * company, customer, site and feature flags into session. Page_Load fetches the account list for
 * sEmail on every request. With no rows it sends the user to MyProfilePage, with one row it fills
 * the session and goes straight to AccountOverview, and otherwise it fills ddlAccounts. On
 * postback, btnGo_Click runs after Page_Load and filters the freshly loaded dt by the chosen
 * account. Both paths call _UpdateCompanySetting to merge company settings into the session copy.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using DrataBex.Common;
using DrataBex.OPRegistration;
using DrataBex.WSUserComp;

namespace DrataBex
{
    public partial class SelectCompany : MelterenBasePage
    {
        /// <summary>
        /// Reloaded in each Page_Load, which btnGo_Click relies on because fields do not survive
        /// between requests.
        /// </summary>
        DataTable dt;
        String selectedAcct = "";
        /// <summary>
        /// Built in Page_Load and used by _UpdateCompanySetting, so that method needs Page_Load to
        /// have run first.
        /// </summary>
        WS_UserComp usercomp;

        protected void Page_Load(object sender, EventArgs e)
        {
            Authenticate();
            dt = null;

            WS_OPRegistration opReg = new WS_OPRegistration();
            opReg.CredentialsValue = new DrataBex.OPRegistration.Credentials();
            opReg.CredentialsValue.publicAuthKey = DrataBex.Common.CommonUtilities.superSecretKey;

            usercomp = new DrataBex.WSUserComp.WS_UserComp(); 
            usercomp.CredentialsValue = new DrataBex.WSUserComp.Credentials();
            usercomp.CredentialsValue.publicAuthKey = DrataBex.Common.CommonUtilities.superSecretKey;

            dt = opReg.GetAccountListByLogin(sEmail);
            // Server.Transfer ends the current request, so the single-row and list code below does
            // not run after it.
            if (dt.Rows.Count < 1)
            {
                Server.Transfer("MyProfilePage.aspx");
            }
            if (dt.Rows.Count == 1)
            {
                Session["CompCode"] = dt.DefaultView[0]["COMPCODE"].ToString();
                Session["CompName"] = dt.DefaultView[0]["COMPNAME"].ToString();
                Session["Cust"] = dt.DefaultView[0]["OPACCESS_CUST"].ToString();
                Session["Site"] = dt.DefaultView[0]["OPACCESS_SITE"].ToString();
                // Convert.ToBoolean accepts "True" or "False" in any letter case and throws on
                // other text.
                Session["HAULIT"] = Convert.ToBoolean(dt.DefaultView[0]["SY03_HAULIT"].ToString());
                Session["WEIGHIT"] = Convert.ToBoolean(dt.DefaultView[0]["SY03_WEIGHIT"].ToString());
                Session["MAINTAINIT"] = Convert.ToBoolean(dt.DefaultView[0]["SY03_MAINTAINIT"].ToString());
                Session["MYACCOUNT"] = Convert.ToBoolean(dt.DefaultView[0]["MYACCOUNT"].ToString());
                Session["MYDISPOSALTICKETS"] = Convert.ToBoolean(dt.DefaultView[0]["MYDISPOSALTICKETS"].ToString());
                Session["MYINVOICES"] = Convert.ToBoolean(dt.DefaultView[0]["MYINVOICES"].ToString());
                Session["MYPROFILE"] = Convert.ToBoolean(dt.DefaultView[0]["MYPROFILE"].ToString());
                Session["MYSERVICES"] = Convert.ToBoolean(dt.DefaultView[0]["MYSERVICES"].ToString());
                Session["MYSTATEMENTS"] = Convert.ToBoolean(dt.DefaultView[0]["MYSTATEMENTS"].ToString());
                Session["MYTICKETS"] = Convert.ToBoolean(dt.DefaultView[0]["MYTICKETS"].ToString());
                Session["MYWORKORDERS"] = Convert.ToBoolean(dt.DefaultView[0]["MYWORKORDERS"].ToString());
                
                _UpdateCompanySetting(dt.DefaultView[0]["COMPCODE"].ToString());
                
                Server.Transfer("AccountOverview.aspx", true);
            }
            
            foreach (DataRow dr in dt.Rows)
            {
                // The text reads ( company ) - customer.site - name, dropping the site when it is
                // "0". Customer 120 with site 3 shows 120.3, and with site 0 shows 120. The item
                // value is the ACCOUNT column that btnGo_Click filters on.
                ListItem li = new ListItem("( " + dr["COMPNAME"] + " ) - " + dr["OPACCESS_CUST"] + (dr["OPACCESS_SITE"].ToString().Equals("0")? "" : "." + dr["OPACCESS_SITE"]) + " - " + dr["NAME"], dr["ACCOUNT"].ToString());
                ddlAccounts.Items.Add(li);
            }
            btnGo.Focus();
        }

        protected void btnGo_Click(object sender, EventArgs e)
        {
            selectedAcct = ddlAccounts.SelectedValue;
            DataView dv = dt.DefaultView;
            // Single quotes are doubled so the value stays one string literal in the filter
            // expression, and a null selection filters on an empty account.
            dv.RowFilter = "ACCOUNT='" + (selectedAcct ?? "").Replace("'", "''") + "'";
            Session["CompCode"] = dv[0]["COMPCODE"].ToString();
            Session["CompName"] = dv[0]["COMPNAME"].ToString();
            Session["Cust"] = dv[0]["OPACCESS_CUST"].ToString();
            Session["Site"] = dv[0]["OPACCESS_SITE"].ToString();
            // dt.DefaultView is the same view object as dv, so these reads also see the filtered
            // row.
            Session["HAULIT"] = Convert.ToBoolean(dt.DefaultView[0]["SY03_HAULIT"].ToString());
            Session["WEIGHIT"] = Convert.ToBoolean(dt.DefaultView[0]["SY03_WEIGHIT"].ToString());
            Session["MAINTAINIT"] = Convert.ToBoolean(dt.DefaultView[0]["SY03_MAINTAINIT"].ToString());
            Session["MYACCOUNT"] = Convert.ToBoolean(dt.DefaultView[0]["MYACCOUNT"].ToString());
            Session["MYDISPOSALTICKETS"] = Convert.ToBoolean(dt.DefaultView[0]["MYDISPOSALTICKETS"].ToString());
            Session["MYINVOICES"] = Convert.ToBoolean(dt.DefaultView[0]["MYINVOICES"].ToString());
            Session["MYPROFILE"] = Convert.ToBoolean(dt.DefaultView[0]["MYPROFILE"].ToString());
            Session["MYSERVICES"] = Convert.ToBoolean(dt.DefaultView[0]["MYSERVICES"].ToString());
            Session["MYSTATEMENTS"] = Convert.ToBoolean(dt.DefaultView[0]["MYSTATEMENTS"].ToString());
            Session["MYTICKETS"] = Convert.ToBoolean(dt.DefaultView[0]["MYTICKETS"].ToString());
            Session["MYWORKORDERS"] = Convert.ToBoolean(dt.DefaultView[0]["MYWORKORDERS"].ToString());
            
            _UpdateCompanySetting(dv[0]["COMPCODE"].ToString());
            
            Server.Transfer("AccountOverview.aspx", true);
        }
        
        /// <summary>
        /// Overlays per-company values on the session's CompSetting table. For each stored row
        /// whose trimmed ONLINEPAYMENT_NAME matches a service row, a non-empty, different trimmed
        /// value replaces the stored one. Empty values leave the old setting in place.
        /// Session["CompSetting"] must already hold a table.
        /// </summary>
        private void _UpdateCompanySetting(string compCode)
        {
            DataTable compSetting = (DataTable)Session["CompSetting"];
            DataTable compSettingChanges = usercomp.GetCompSetting(compCode);
            foreach (DataRow row in compSetting.Rows)
            {
                foreach (DataRow rowChange in compSettingChanges.Rows)
                {
                    if(row["ONLINEPAYMENT_NAME"].ToString().Trim() == rowChange["ONLINEPAYMENT_NAME"].ToString().Trim() && row["ONLINEPAYMENT_VALUE"].ToString().Trim() != rowChange["ONLINEPAYMENT_VALUE"].ToString().Trim() && rowChange["ONLINEPAYMENT_VALUE"].ToString().Trim() != "")
                    {
                        row["ONLINEPAYMENT_VALUE"] = rowChange["ONLINEPAYMENT_VALUE"];
                    }
                }
            }
            // AcceptChanges marks the edited rows unchanged, so the table goes back into session
            // with no pending edits.
            compSetting.AcceptChanges();
            Session["CompSetting"] = compSetting;
        }
    }
}
