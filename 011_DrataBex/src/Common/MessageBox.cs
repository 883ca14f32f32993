using System;
using System.Web;
using System.Web.UI;

namespace DrataBex.Common
{
    /// <summary>
    /// Shows a message to the user of the current page as a browser alert once the page has loaded.
    /// </summary>
    public static class MessageBox
    {
        public static void Show(string sMessage)
        {
            Page page = HttpContext.Current.Handler as Page;
            string script = "alert('" + HttpUtility.JavaScriptStringEncode(sMessage) + "');";
            page.ClientScript.RegisterStartupScript(typeof(MessageBox), "MessageBox" + script.GetHashCode(), script, true);
        }
    }
}
