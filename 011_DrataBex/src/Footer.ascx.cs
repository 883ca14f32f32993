/*
 * Fills the footer label on every load from the "Footer" entry of the CompSetting table held in
 * session.
 */
using System;
using System.Data;
using System.Web.UI;
using DrataBex.Common;

namespace DrataBex
{
    public partial class Footer : UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            lblDesc.Text = CommonUtilities.GetCompanySetting((DataTable) Session["CompSetting"],"Footer");          
        }
    }
}
