/*
 * Runs the login page's three forms: sign-in, new registration and forgotten password. Every
 * request first passes through Page_Load, which hands the request to Logout.aspx when no sender
 * email is configured, caches in application state whether bin ordering is available, loads the
 * company settings table into Session["CompSetting"] and applies the session timeout and the
 * remember-me cookie. The button handlers read their settings from that session table.
 * Registration runs required-field checks, then format checks, then pads the invoice number, calls
 * the registration service and maps its result code to a message. Sign-in and forgot-password both
 * end in a Server.Transfer on success.
 */
using System;
using System.Web;
using System.Data;
using System.Text.RegularExpressions;
using DrataBex.OPRegistration;
using DrataBex.Common;
using DrataBex.WSOnlineBin;

namespace DrataBex
{
    public partial class Login : System.Web.UI.Page
    {
        /// <summary>
        /// Colour restored on a field label once its field passes a check after having been marked
        /// red.
        /// </summary>
        System.Drawing.Color lblColor = System.Drawing.Color.Black;
        /// <summary>
        /// User/company service client, created again on every Page_Load and used there to fetch
        /// the default company settings.
        /// </summary>
        private DrataBex.WSUserComp.WS_UserComp usercomp;

        protected void Page_Load(object sender, EventArgs e)
        {

            // A new registration client is built on each request, and its credential key is set
            // before any call is made.
            WS_OPRegistration OPRegis = new WS_OPRegistration();
            OPRegis.CredentialsValue = new OPRegistration.Credentials();
            OPRegis.CredentialsValue.publicAuthKey = CommonUtilities.superSecretKey;

            usercomp = new DrataBex.WSUserComp.WS_UserComp();
            usercomp.CredentialsValue = new DrataBex.WSUserComp.Credentials();
            usercomp.CredentialsValue.publicAuthKey = DrataBex.Common.CommonUtilities.superSecretKey;

            // An empty sender email sends the request to Logout.aspx, which tests the same
            // condition and shows the administrator notice; Server.Transfer ends this request, so
            // the rest of Page_Load does not run.
            if (OPRegis.GetSenderEmail().Trim() == "")
            {
                Server.Transfer("Logout.aspx", false);
            }

            // Application state is shared by all users, so only a request that finds the flag
            // unset queries the bin service; later requests reuse the cached true or false.
            if (Application["BinOrderEnabled"] == null)
            {
                WS_OnlineBin ws_OnlineBin = new WS_OnlineBin()
                {
                    CredentialsValue = new WSOnlineBin.Credentials()
                    {
                        publicAuthKey = DrataBex.Common.CommonUtilities.superSecretKey
                    }
                };
                // A null or empty company list disables bin ordering.
                string[] compsArr = ws_OnlineBin.GetCompanies();
                if (compsArr != null && compsArr.Length > 0)
                {
                    Application["BinOrderEnabled"] = true;
                }
                else
                {
                    Application["BinOrderEnabled"] = false;
                }
            }

            // After the block above the flag is always set, so this check only protects the
            // unboxing cast.
            if (Application["BinOrderEnabled"] != null)
            {
                binOrder.Visible = (bool)Application["BinOrderEnabled"];
            }

            // Settings are reloaded on every request, postbacks included, so the button handlers
            // below can read them from session.
            Session["CompSetting"] = usercomp.GetDefaultCompSetting();

            // Session.Timeout is in minutes; int.Parse throws if the SessionLife setting is
            // missing or not a whole number.
            Session.Timeout = int.Parse(CommonUtilities.GetCompanySetting((DataTable)Session["CompSetting"], "SessionLife"));

            //Bind ddlReminder
            if (ddlReminder.Items.Count == 0)
            {
                // Items restored on a postback keep Count above zero, so the questions are added
                // once rather than duplicated.
                ddlReminder.Items.AddRange(CommonUtilities.GetReminderQuestions());
            }

            //Remember Me Cookie
            if (txtLoginEmailAddress.Text.Trim().Equals("") && Request.Cookies["MelterenOnlinePayment"] != null && Request.Cookies["MelterenOnlinePayment"]["EmailAddress"] != null)
            {
                // Prefill happens only while the box is empty, so an address typed before a
                // postback is not replaced by the cookie's value.
                txtLoginEmailAddress.Text = Request.Cookies["MelterenOnlinePayment"]["EmailAddress"];
                chkRememberMe.Checked = (Request.Cookies["MelterenOnlinePayment"]["RememberMe"].Equals("T"));
            }

            // On first load only: the page heading is set as raw HTML from the "Login Page Title"
            // setting, and focus goes to the password when an email was prefilled.
            if (!this.Page.IsPostBack)
            {
                this.pageHeader.InnerHtml = CommonUtilities.GetCompanySetting((DataTable)Session["CompSetting"], "Login Page Title");
                if (this.txtLoginEmailAddress.Text.Trim() != "")
                {
                    this.txtLoginPassword.Focus();
                    // This overrides the cookie's RememberMe flag: on first load a prefilled email
                    // always leaves the box checked.
                    chkRememberMe.Checked = true;
                }
                else
                {
                    this.txtLoginEmailAddress.Focus();
                    chkRememberMe.Checked = false;
                }
            }
        }

        //***************************************
        // Register the new user
        //***************************************
        protected void btnRegister_Click(object sender, EventArgs e)
        {
            // Cleared first because the validators treat any text in lblMessage as a failure.
            lblMessage.Text = "";
            if (!ValidateRegiFields()) //validte required fields
            {
                // Each exit path registers this startup script so the registration panel is open
                // again after the postback and its message is visible.
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Javascript", "javascript: showhideElement('show','new_registration','3','4'); ", true);
                return;
            }
            if (!ValidateRegularExpression()) //validte regular expression of required fields
            {
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Javascript", "javascript: showhideElement('show','new_registration','3','4'); ", true);
                return;
            }

            //Pad leading zeros for Invoice Number
            int companyRefLength;
            // A missing or non-numeric CompanyReferenceLength counts as 0.
            if (!int.TryParse(CommonUtilities.GetCompanySetting((DataTable)Session["CompSetting"], "CompanyReferenceLength"), out companyRefLength))
            {
                companyRefLength = 0;
            }
            // A length that is not positive falls back to 2, the company-code width the validator
            // uses; for example, a setting of "4" passes 4 and an empty setting passes 2.
            txtInvoiceNumb.Text = CommonUtilities.PadInvoiceNumber(txtInvoiceNumb.Text, companyRefLength > 0 ? companyRefLength : 2);

            WS_OPRegistration OPRegis = new WS_OPRegistration();
            OPRegis.CredentialsValue = new OPRegistration.Credentials();
            OPRegis.CredentialsValue.publicAuthKey = CommonUtilities.superSecretKey;
            String registerResult = "";

            try
            {
                // The fields are sent as typed; the invoice number has already been rewritten by
                // validation and padding, and the email header and footer come from the company
                // settings.
                registerResult = OPRegis.Register(txtNewRegiEmailAddress.Text, txtNewRegiPW.Text, ddlReminder.SelectedItem.Value.ToString(),
                    txtNewRegiAnswer.Text, txtAccountNumb.Text, txtInvoiceNumb.Text, txtInvoiceAmount.Text, CommonUtilities.GetCompanySetting((DataTable)Session["CompSetting"], "Email Header"), CommonUtilities.GetCompanySetting((DataTable)Session["CompSetting"], "Email Footer"));
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                // Service faults and other exceptions are handled alike: the message is shown and
                // the panel reopened.
                lblMessage.Text = ex.Message;
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Javascript", "javascript: showhideElement('show','new_registration','3','4'); ", true);
                return;
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Javascript", "javascript: showhideElement('show','new_registration','3','4'); ", true);
                return;
            }

            // Result codes: "1" success, "0" failure, "2" email already used, "3" account already
            // registered, "4" details not matching; any other value leaves lblMessage empty and
            // registers no script.
            if (registerResult == "1")
            {
                lblMessage.Text = "You have been successfully registered.";
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Javascript", "javascript: showhideElement('show','new_registration','3','4'); ", true);
                return;
            }

            if (registerResult == "0")
            {
                lblMessage.Text = "Registration failed";
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Javascript", "javascript: showhideElement('show','new_registration','3','4'); ", true);
                return;
            }

            if (registerResult == "2")
            {
                lblMessage.Text = "This Email address already been registered, please specify a different one. You can associate multiple Accounts with one Email address from the My Profile screen.";
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Javascript", "javascript: showhideElement('show','new_registration','3','4'); ", true);
                return;
            }

            if (registerResult == "3")
            {
                lblMessage.Text = "This account has already been registered.";
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Javascript", "javascript: showhideElement('show','new_registration','3','4'); ", true);
                return;
            }

            if (registerResult == "4")
            {
                lblMessage.Text = "The provided information does not match our records";
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Javascript", "javascript: showhideElement('show','new_registration','3','4'); ", true);
                return;
            }
        }

        //***************************************
        // Login
        //***************************************
        protected void btnLogin_Click(object sender, EventArgs e)
        {
            lblLoginMsg.Text = "";

            // The address is trimmed for this check and for the service call, and the password is
            // trimmed too.
            if (!CommonUtilities.EmailRegularExpression(txtLoginEmailAddress.Text.Trim()))
            {
                lblLoginMsg.Text = "Email address is not valid, its format should be: name@subdomain.domain";
                return;
            }

            WS_OPRegistration OPRegis = new WS_OPRegistration()
            {
                CredentialsValue = new OPRegistration.Credentials()
                {
                    publicAuthKey = CommonUtilities.superSecretKey
                }
            };

            String loginResult = "";

            // Only SoapException is caught here; any other exception propagates out of the
            // handler.
            try
            {
                loginResult = OPRegis.Login(txtLoginEmailAddress.Text.Trim(), txtLoginPassword.Text.Trim());
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                lblLoginMsg.Text = ex.Message;
                return;
            }

            // Only "0", "2" and "3" are treated as failures; any other result code falls through
            // to success.
            if (loginResult == "0")
            {
                lblLoginMsg.Text = "Login failed.";
                return;
            }

            if (loginResult == "2")
            {
                lblLoginMsg.Text = "This Email has not been registered yet.";
                return;
            }
            if (loginResult == "3")
            {
                lblLoginMsg.Text = "All accounts related to this Email address have been disabled. Contact Customer Care.";
                return;
            }

            lblLoginMsg.Text = "You have been successfully logged in.";

            //Remember me Cookie
            if (chkRememberMe.Checked)
            {
                // The cookie keeps the trimmed email and a "T" flag, and expires CookieLife days
                // from now; int.Parse throws if that setting is not a whole number.
                HttpCookie cookie = new HttpCookie("MelterenOnlinePayment");
                cookie["EmailAddress"] = txtLoginEmailAddress.Text.Trim();
                cookie["RememberMe"] = "T";
                cookie.Expires = DateTime.Now.AddDays(int.Parse(CommonUtilities.GetCompanySetting((DataTable)Session["CompSetting"], "CookieLife")));
                Response.Cookies.Add(cookie);
            }
            else
            {
                if (Request.Cookies["MelterenOnlinePayment"] != null)
                {
                    // The replacement cookie has no EmailAddress value, so the next Page_Load
                    // finds no address and skips the prefill.
                    HttpCookie aCookie = new HttpCookie("MelterenOnlinePayment");
                    aCookie.Expires = DateTime.Now.AddDays(int.Parse(CommonUtilities.GetCompanySetting((DataTable)Session["CompSetting"], "CookieLife")));
                    Response.Cookies.Add(aCookie);
                }
            }

            // Logout.aspx reads these two session values to tell a real logout from an expired
            // session.
            Session["EmailAddress"] = txtLoginEmailAddress.Text.Trim();
            Session["SucessLogin"] = true;
            // preserveForm true passes this form's values on to SelectCompany.aspx.
            Server.Transfer("SelectCompany.aspx", true);
        }

        /// <summary>
        /// Writes the generic message only when lblMessage is still empty, so a specific message
        /// set just before it is kept; either way, the non-empty text signals failure to
        /// ValidateRegiFields.
        /// </summary>
        private void lblRequiredField()
        {
            if (lblMessage.Text.Trim().Length == 0)
            {
                lblMessage.Text = " * field is required field.";
            }
        }

        //validate required fields for registration (return false if required fields not filled. true if all required fields are filled)
        private Boolean ValidateRegiFields()
        {
            // Cleared so that, after the required-field pass, any text in lblMessage comes from
            // this run alone.
            lblMessage.Text = "";
            ValidateRequiredFieldForNewRegi();
            // Non-empty text means at least one field failed, and the match checks below are
            // skipped.
            if (lblMessage.Text.Length > 0)
            {
                return false;
            }

            // An exact comparison, sensitive to case and spaces; on a mismatch both boxes are
            // emptied.
            if (this.txtNewRegiEmailAddress.Text != this.txtNewRegiConfirmEmailAddress.Text)
            {
                lblMessage.Text = "The email addresses do not match. Please verify both addresses and try again.";
                this.txtNewRegiEmailAddress.Text = this.txtNewRegiConfirmEmailAddress.Text = "";
                return false;
            }

            // Passwords are compared the same way and both boxes are emptied on a mismatch.
            if (this.txtNewRegiPW.Text != this.txtNewRegiPW2.Text)
            {
                lblMessage.Text = "The passwords do not match. Please verify both passwords and try again.";
                this.txtNewRegiPW.Text = this.txtNewRegiPW2.Text = "";
                return false;
            }
            return true;
        }

        //Validate Required Fields for new registration
        private void ValidateRequiredFieldForNewRegi()
        {
            // Every field follows this pattern: when empty, the label turns red and gets one
            // leading "*" (the IndexOf test stops repeats) and the generic message is set; when
            // filled, the colour is restored and a leading "*" is removed.
            if (this.txtNewRegiEmailAddress.Text.Trim().Equals(""))
            {
                lblNewRegiEmail.ForeColor = System.Drawing.Color.Red;
                if (lblNewRegiEmail.Text.IndexOf('*') < 0)
                {
                    lblNewRegiEmail.Text = "*" + lblNewRegiEmail.Text;
                }

                lblRequiredField();
            }
            else
            {
                lblNewRegiEmail.ForeColor = lblColor;
                if (lblNewRegiEmail.Text.IndexOf('*') == 0)
                {
                    lblNewRegiEmail.Text = lblNewRegiEmail.Text.Substring(1);
                }
            }

            if (this.txtNewRegiConfirmEmailAddress.Text.Trim().Equals(""))
            {
                lblNewRegiConfirmEmail.ForeColor = System.Drawing.Color.Red;
                if (lblNewRegiConfirmEmail.Text.IndexOf('*') < 0)
                {
                    lblNewRegiConfirmEmail.Text = "*" + lblNewRegiConfirmEmail.Text;
                }
                lblRequiredField();
            }
            else
            {
                lblNewRegiConfirmEmail.ForeColor = lblColor;
                if (lblNewRegiConfirmEmail.Text.IndexOf('*') == 0)
                {
                    lblNewRegiConfirmEmail.Text = lblNewRegiConfirmEmail.Text.Substring(1);
                }
            }

            if (this.txtNewRegiPW.Text.Trim().Equals(""))
            {
                lblNewRegiPw.ForeColor = System.Drawing.Color.Red;
                if (lblNewRegiPw.Text.IndexOf('*') < 0)
                {
                    lblNewRegiPw.Text = "*" + lblNewRegiPw.Text;
                }

                lblRequiredField();
            }
            else
            {
                lblNewRegiPw.ForeColor = lblColor;
                if (lblNewRegiPw.Text.IndexOf('*') == 0)
                {
                    lblNewRegiPw.Text = lblNewRegiPw.Text.Substring(1);
                }
            }

            if (this.txtNewRegiPW2.Text.Trim().Equals(""))
            {
                lblNewRegiPw2.ForeColor = System.Drawing.Color.Red;
                if (lblNewRegiPw2.Text.IndexOf('*') < 0)
                {
                    lblNewRegiPw2.Text = "*" + lblNewRegiPw2.Text;
                }
                lblRequiredField();
            }
            else
            {
                lblNewRegiPw2.ForeColor = lblColor;
                if (lblNewRegiPw2.Text.IndexOf('*') == 0)
                {
                    lblNewRegiPw2.Text = lblNewRegiPw2.Text.Substring(1);
                }
            }

            // The item value "0" counts as no question chosen.
            if (this.ddlReminder.SelectedItem.Value.Equals("0"))
            {
                lblReminder.ForeColor = System.Drawing.Color.Red;
                if (lblReminder.Text.IndexOf('*') < 0)
                {
                    lblReminder.Text = "*" + lblReminder.Text;
                }
                lblRequiredField();
            }
            else
            {
                lblReminder.ForeColor = lblColor;
                if (lblReminder.Text.IndexOf('*') == 0)
                {
                    lblReminder.Text = lblReminder.Text.Substring(1);
                }
            }

            if (this.txtNewRegiAnswer.Text.Trim().Equals(""))
            {
                lblAnswer.ForeColor = System.Drawing.Color.Red;
                if (lblAnswer.Text.IndexOf('*') < 0)
                {
                    lblAnswer.Text = "*" + lblAnswer.Text;
                }
                lblRequiredField();
            }
            else
            {
                lblAnswer.ForeColor = lblColor;
                if (lblAnswer.Text.IndexOf('*') == 0)
                {
                    lblAnswer.Text = lblAnswer.Text.Substring(1);
                }
            }

            if (this.txtAccountNumb.Text.Trim().Equals(""))
            {
                lblAccountNumb.ForeColor = System.Drawing.Color.Red;
                if (lblAccountNumb.Text.IndexOf('*') < 0)
                {
                    lblAccountNumb.Text = "*" + lblAccountNumb.Text;
                }
                lblRequiredField();
            }
            else
            {
                lblAccountNumb.ForeColor = lblColor;
                if (lblAccountNumb.Text.IndexOf('*') == 0)
                {
                    lblAccountNumb.Text = lblAccountNumb.Text.Substring(1);
                }
            }

            // Besides the empty check, the invoice number is checked for format and its prefix is
            // checked with the service, and the textbox text may be rewritten.
            if (this.txtInvoiceNumb.Text.Trim().Equals(""))
            {
                lblInvoiceNumb.ForeColor = System.Drawing.Color.Red;
                if (lblInvoiceNumb.Text.IndexOf('*') < 0)
                {
                    lblInvoiceNumb.Text = "*" + lblInvoiceNumb.Text;
                }
                lblRequiredField();
            }
            else
            {
                lblInvoiceNumb.ForeColor = lblColor;

                //Invoice format validation
                WS_OPRegistration OPRegis = new WS_OPRegistration();
                OPRegis.CredentialsValue = new OPRegistration.Credentials();
                OPRegis.CredentialsValue.publicAuthKey = CommonUtilities.superSecretKey;

                //Get the "CompanyReferenceLength" value
                int companyRefLength;
                // Parsed the same way btnRegister_Click parses it later, so both agree on which
                // branch applies.
                if (!int.TryParse(CommonUtilities.GetCompanySetting((DataTable)Session["CompSetting"], "CompanyReferenceLength"), out companyRefLength))
                {
                    companyRefLength = 0;
                }

                //validate CompanyReference 
                if (companyRefLength > 0)
                {
                    //Build regular expressions
                    string companyRefRegexStr = "^.{" + companyRefLength + "}[0-9]+$";

                    // The pattern requires exactly companyRefLength characters of any kind and
                    // then at least one digit; with a length of 3, "AB1234" matches, and "AB1" is
                    // looked up as the reference.
                    if (Regex.IsMatch(txtInvoiceNumb.Text, companyRefRegexStr))
                    {
                        // Remove(n) keeps only the first n characters, which form the company
                        // reference.
                        if (OPRegis.CheckCompanyReferenceExist(txtInvoiceNumb.Text.Remove(companyRefLength)))
                        {
                            lblInvoiceNumb.ForeColor = lblColor;
                            if (lblInvoiceNumb.Text.IndexOf('*') == 0)
                            {
                                lblInvoiceNumb.Text = lblInvoiceNumb.Text.Substring(1);
                            }
                        }
                        else
                        {
                            // The specific message is written before lblRequiredField, which then
                            // leaves it unchanged.
                            lblMessage.Text = "The Company Reference does not exist.";
                            lblInvoiceNumb.ForeColor = System.Drawing.Color.Red;
                            if (lblInvoiceNumb.Text.IndexOf('*') < 0)
                            {
                                lblInvoiceNumb.Text = "*" + lblInvoiceNumb.Text;
                            }
                            lblRequiredField();
                        }
                    }
                    else
                    {
                        lblMessage.Text = "The Invoice Number format is not valid.";
                        lblInvoiceNumb.ForeColor = System.Drawing.Color.Red;
                        if (lblInvoiceNumb.Text.IndexOf('*') < 0)
                        {
                            lblInvoiceNumb.Text = "*" + lblInvoiceNumb.Text;
                        }
                        lblRequiredField();
                    }
                }
                //validate CompanyCode
                else
                {
                    // Without a reference length, the number must be two letters or digits
                    // followed by digits, as in "AB123", or digits only, as in "12345".
                    string companyCodeRegexStr = "^[a-zA-Z0-9]{2}[0-9]+$";
                    string invoiceNumberRegexStr = "^[0-9]+$";
                    Regex companyCodeRegex = new Regex(companyCodeRegexStr);
                    Regex invoiceNumberRegex = new Regex(invoiceNumberRegexStr);
                    // DefaultDB supplies the two-character company code used when the entered
                    // number does not begin with a known one.
                    var defaultDB = CommonUtilities.GetCompanySetting((DataTable)Session["CompSetting"], "DefaultDB");
                    if (companyCodeRegex.IsMatch(txtInvoiceNumb.Text) || invoiceNumberRegex.IsMatch(txtInvoiceNumb.Text))
                    {
                        // Only an all-digit entry can be this short, and it gets DefaultDB in
                        // front; with "XY", "7" becomes "XY7".
                        if (txtInvoiceNumb.Text.Trim().Length <= 2)
                        {
                            txtInvoiceNumb.Text = defaultDB + txtInvoiceNumb.Text;
                        }

                        // The first two characters are looked up as the company code; for example,
                        // "AB123" is checked as "AB".
                        if (OPRegis.CheckCompanyCodeExist(txtInvoiceNumb.Text.Remove(2)))
                        {
                            lblInvoiceNumb.ForeColor = lblColor;
                            if (lblInvoiceNumb.Text.IndexOf('*') == 0)
                            {
                                lblInvoiceNumb.Text = lblInvoiceNumb.Text.Substring(1);
                            }
                        }
                        else
                        {
                            // A digits-only number whose first two digits are not a known code is
                            // kept by putting DefaultDB in front, as long as that is a known
                            // two-character code; with "XY", "12345" becomes "XY12345".
                            if (invoiceNumberRegex.IsMatch(txtInvoiceNumb.Text) &&
                                defaultDB.Length == 2 &&
                                OPRegis.CheckCompanyCodeExist(defaultDB))
                            {
                                txtInvoiceNumb.Text = defaultDB + txtInvoiceNumb.Text;
                            }
                            else
                            {
                                lblMessage.Text = "The Company Code does not exist.";
                                lblInvoiceNumb.ForeColor = System.Drawing.Color.Red;
                                if (lblInvoiceNumb.Text.IndexOf('*') < 0)
                                {
                                    lblInvoiceNumb.Text = "*" + lblInvoiceNumb.Text;
                                }
                                lblRequiredField();
                            }
                        }
                    }
                    else
                    {
                        lblMessage.Text = "The Invoice Number format is not valid.";
                        lblInvoiceNumb.ForeColor = System.Drawing.Color.Red;
                        if (lblInvoiceNumb.Text.IndexOf('*') < 0)
                        {
                            lblInvoiceNumb.Text = "*" + lblInvoiceNumb.Text;
                        }
                        lblRequiredField();
                    }
                }
            }

            // Invoice total is required; its numeric format is checked later, in
            // ValidateRegularExpression.
            if (this.txtInvoiceAmount.Text.Trim().Equals(""))
            {
                lblInvoiceTotal.ForeColor = System.Drawing.Color.Red;
                if (lblInvoiceTotal.Text.IndexOf('*') < 0)
                {
                    lblInvoiceTotal.Text = "*" + lblInvoiceTotal.Text;
                }
                lblRequiredField();
            }
            else
            {
                lblInvoiceTotal.ForeColor = lblColor;
                if (lblInvoiceTotal.Text.IndexOf('*') == 0)
                {
                    lblInvoiceTotal.Text = lblInvoiceTotal.Text.Substring(1);
                }
            }
        }

        //Validate the regular expression
        private Boolean ValidateRegularExpression()
        {
            // Each rule here only tests a non-empty field; the email is tested untrimmed, unlike
            // on the login path.
            if (!txtNewRegiEmailAddress.Text.Trim().Equals("") && !CommonUtilities.EmailRegularExpression(txtNewRegiEmailAddress.Text))
            {
                lblMessage.Text = "Email address is not valid, its format should be: name@subdomain.domain";
                return false;
            }


            if (!txtInvoiceAmount.Text.Trim().Equals("") && !CommonUtilities.NumericRegularExpression(txtInvoiceAmount.Text))
            {
                lblMessage.Text = "The Invoice Total is not in the correct format.";
                return false;
            }

            // An account number passes if it matches either the account-number pattern or the
            // plain numeric pattern.
            if (!txtAccountNumb.Text.Trim().Equals("") &&
                    !CommonUtilities.AccountNumberRegularExpression(txtAccountNumb.Text.Trim()) &&
                    !CommonUtilities.NumericRegularExpression(txtAccountNumb.Text.Trim()))
            {
                // This is the only format rule that also marks its field label.
                lblMessage.Text = "The Account Number is not valid.";
                lblAccountNumb.ForeColor = System.Drawing.Color.Red;
                if (lblAccountNumb.Text.IndexOf('*') < 0)
                {
                    lblAccountNumb.Text = "*" + lblAccountNumb.Text;
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs at the text box's Unload stage, after the page has rendered.
        /// </summary>
        protected void txtForgetYourPWEmailAddress_Unload(object sender, EventArgs e)
        {
            this.lblForgetPWMsg.Text = "unload";
        }

        protected void btnNext_Click(object sender, EventArgs e)
        {
            // Forgot-password follows the same label-marking pattern, and reopens the
            // forgot_password panel whenever it returns.
            this.lblForgetPWMsg.Text = "";
            if (this.txtForgetYourPWEmailAddress.Text.Trim().Equals(""))
            {
                lblEmailForgetPW.ForeColor = System.Drawing.Color.Red;
                if (lblEmailForgetPW.Text.IndexOf('*') < 0)
                {
                    lblEmailForgetPW.Text = "*" + lblEmailForgetPW.Text;
                }

                this.lblForgetPWMsg.Text = "Email address is a required field.";
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Javascript", "javascript: showhideElement('show','forgot_password','1','2'); ", true);
                return;
            }
            else
            {
                lblEmailForgetPW.ForeColor = lblColor;
                if (lblEmailForgetPW.Text.IndexOf('*') == 0)
                {
                    lblEmailForgetPW.Text = lblEmailForgetPW.Text.Substring(1);
                }
            }

            // The format check uses the trimmed address, but the existence check and the session
            // value below use the text as typed.
            if (!CommonUtilities.EmailRegularExpression(txtForgetYourPWEmailAddress.Text.Trim()))
            {
                this.lblForgetPWMsg.Text = "Email address is not valid, its format should be: name@subdomain.domain";
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Javascript", "javascript: showhideElement('show','forgot_password','1','2'); ", true);
                return;
            }

            WS_OPRegistration OPRegis = new WS_OPRegistration();
            OPRegis.CredentialsValue = new OPRegistration.Credentials();
            OPRegis.CredentialsValue.publicAuthKey = CommonUtilities.superSecretKey;
            try
            {
                // Only SoapException is caught around the existence check.
                if (!OPRegis.CheckEmailExist(txtForgetYourPWEmailAddress.Text))
                {
                    this.lblForgetPWMsg.Text = "This Email address has not been registered.";
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Javascript", "javascript: showhideElement('show','forgot_password','1','2'); ", true);
                    return;
                }
            }
            catch (System.Web.Services.Protocols.SoapException ex)
            {
                this.lblForgetPWMsg.Text = ex.Message;
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "Javascript", "javascript: showhideElement('show','forgot_password','1','2'); ", true);
                return;
            }

            // The address goes under the same session key the login path uses, then the request is
            // transferred with its form values kept.
            Session["EmailAddress"] = this.txtForgetYourPWEmailAddress.Text;
            Server.Transfer("ResetPW.aspx", true);
        }
    }
}
