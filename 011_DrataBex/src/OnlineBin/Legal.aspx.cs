/*
 * Shows a company's contract as HTML. When the comp request parameter is not blank, it asks the
 * online-bin service for that company's RTF contract and converts it with RtfPipe into txtLegal; a
 * blank parameter or a null result leaves the markup content untouched.
 */
using System;
using RtfPipe;

namespace DrataBex.OnlineBin
{
    public partial class Legal : MelterenBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            var comp = Request.Params["comp"];

            if (!string.IsNullOrWhiteSpace(comp))
            {
                var obin = new DrataBex.WSOnlineBin.WS_OnlineBin
                {
                    CredentialsValue = new DrataBex.WSOnlineBin.Credentials
                    {
                        publicAuthKey = DrataBex.Common.CommonUtilities.superSecretKey
                    }
                };

                var rtf = obin.GetContract(comp);

                if (rtf != null)
                {
                    txtLegal.InnerHtml = Rtf.ToHtml(rtf);
                }
            }
        }
    }
}
