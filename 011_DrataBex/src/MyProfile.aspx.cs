/*
 * Serves a signed-in user's profile page: changing the login email, password and reminder
 * question, linking another account by invoice number and total, and maintaining the current
 * customer site's contacts, their notification subscriptions and the invoice email. Page_Load
 * builds both service clients on every request. On the first load only, it fetches contacts and
 * notification settings and keeps both in ViewState. Grid handlers take the contact list back from
 * ViewState["ContactData"], change it in place, call the customer service and rebind both grids
 * through BindData. Page_LoadComplete runs after those handlers and uses the same list to show or
 * hide the invoice-email box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.WebControls;
using DrataBex.Common;
using DrataBex.OPRegistration;
using DrataBex.WSCust;
using WS_Cust = DrataBex.WSCust.WS_Cust;
using Contact = DrataBex.WSCust.Contact;

namespace DrataBex
{
    public partial class MyProfilePage : MelterenBasePage
    {
        /// <summary>
        /// Customer-service client used for contacts, notification settings and the invoice email;
        /// Page_Load assigns it before any postback event handler runs, so handlers use it
        /// directly.
        /// </summary>
        private WS_Cust _customerService;
        /// <summary>
        /// Registration-service client used for the login email, password, reminder question,
        /// account list and AddAccount; set up in Page_Load like _customerService.
        /// </summary>
        private WS_OPRegistration regi;
        protected void Page_Load(object sender, EventArgs e)
        {
            Authenticate();
            // Cleared on every request, so a contact error shown after an earlier postback
            // disappears unless a handler in this request sets it again.
            lblContactInformation.Text = "";
            txtCurrentEmail.Text = sEmail;
            // A new page object is created for each request, so both fields start null here and
            // the clients are rebuilt each time; each gets credentials whose publicAuthKey comes
            // from CommonUtilities.
            if (regi == null)
            {
                regi = new WS_OPRegistration();
                regi.CredentialsValue = new OPRegistration.Credentials();
                regi.CredentialsValue.publicAuthKey = CommonUtilities.superSecretKey;
            }
            if (_customerService == null)
            {
                _customerService = new WS_Cust
                {
                    CredentialsValue = new DrataBex.WSCust.Credentials
                    {
                        publicAuthKey = CommonUtilities.superSecretKey
                    }
                };
            }
            // Only the first GET fetches from the service; postbacks rebuild the grids from
            // ViewState in BindData instead of calling the service again.
            if (!IsPostBack)
            {
                // Without a customer or company code the contact and notification sections are
                // only hidden with inline styles (see the else branch), so their controls still
                // exist on the server.
                if (!string.IsNullOrWhiteSpace(sCust) && !string.IsNullOrWhiteSpace(sCompanyCode))
                {
                    // sSite is not checked in the condition above but must also parse as an
                    // integer, or int.Parse throws.
                    Contact[] contacts = _customerService.GetContacts(int.Parse(sCust), int.Parse(sSite), sCompanyCode);

                    var NotiSetting = _customerService.GetNotificationSettings(sCompanyCode);
                    // Kept in ViewState so gvContactNotification_DataBound can read the settings
                    // on this and later requests without another service call.
                    ViewState["NotificationSettings"] = NotiSetting;

                    // One List instance is the data source for both grids and is what
                    // ViewState["ContactData"] holds, so the grid handlers later change the same
                    // objects that get saved.
                    List<Contact> contactList = contacts.ToList();
                    gvContactInformation.DataSource = contactList;

                    gvContactNotification.DataSource = contactList;
                    gvContactInformation.DataBind();
                    gvContactNotification.DataBind();

                    // A GridView with no rows does not render its footer, where the Add inputs
                    // live, so an empty list gets one blank placeholder Contact whose row is then
                    // hidden. Its ContactNumber is null, which is how the Add command finds and
                    // removes it. The notification grid was bound before the placeholder was
                    // added, so it shows no row for it on this load.
                    if (contactList.Count < 1)
                    {
                        contactList.Add(new Contact());
                        gvContactInformation.DataBind();
                        gvContactInformation.Rows[0].Visible = false;
                    }

                    // Stores the same list, placeholder included when one was added, for all later
                    // postbacks.
                    ViewState["ContactData"] = gvContactInformation.DataSource;

                    DataTable billToCust = _customerService.GetCust(sCompanyCode, sCust, sSite);
                    if (billToCust.Rows.Count > 0)
                    {
                        // Site "0" takes the address from the CM03_EMAIL column, any other site
                        // from CM04_EMAIL; only the first returned row is read. For example sSite
                        // "2" shows Rows[0]["CM04_EMAIL"].
                        txtEmailInvoice.Text = sSite == "0" ? billToCust.Rows[0]["CM03_EMAIL"].ToString() : billToCust.Rows[0]["CM04_EMAIL"].ToString();
                    }
                }
                else
                {
                    divNotificationSettings.Attributes.Add("style", "display: none");
                    divContacts.Attributes.Add("style", "display: none");
                }
            }
            // Runs on every request, postbacks included: when the login has no account rows, the
            // control with ID main_nav is hidden.
            var noCompany = regi.GetAccountListByLogin(sEmail);
            if (noCompany.Rows.Count < 1)
            {
                // Only direct children of Hdr1 are searched, so a main_nav nested deeper would not
                // be found and would stay visible.
                Control mainNav = (Hdr1.Controls.Cast<Control>().Where(control => control.ID == "main_nav")).FirstOrDefault();
                if (mainNav != null)
                {
                    mainNav.Visible = false;
                }
            }

            // Items restored on postback keep the count above zero, so the reminder questions are
            // added once rather than appended again on each request.
            if (ddlReminder.Items.Count == 0)
            {
                ddlReminder.Items.AddRange(CommonUtilities.GetReminderQuestions());
            }
            lblDesc.Text = CommonUtilities.GetCompanySetting((DataTable)Session["CompSetting"], "My Profile Page Description");

        }

        /// <summary>
        /// Runs after the postback event handlers, so it sees the contact list as an add, update or
        /// delete left it. DataSource is set only when Page_Load or BindData bound the grid in this
        /// request; otherwise the list comes from ViewState. With no list at all (no customer
        /// selected) the invoice-email box is shown and its button enabled.
        /// </summary>
        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            List<Contact> contacts = (List<Contact>)(gvContactInformation.DataSource ?? ViewState["ContactData"]);
            if (contacts == null)
            {
                email_invoice.Style.Remove("display");
                btnUpdate.Attributes.Remove("disabled");
                return;
            }
            // If any contact has InvoiceSubscription "True", the invoice-email box is hidden and
            // btnUpdate disabled; for example subscriptions "False" and "True" hide it, while a
            // placeholder with a null subscription is skipped. bool.Parse reads the "True"/"False"
            // text the grid handlers write with bool.ToString.
            if (contacts.Any(contact => contact.InvoiceSubscription != null && bool.Parse(contact.InvoiceSubscription)))
            {
                email_invoice.Style.Add("display","none");
                btnUpdate.Attributes.Add("disabled","disabled");
            }
            else
            {
                email_invoice.Style.Remove("display");
                btnUpdate.Attributes.Remove("disabled");
            }
        }

        /// <summary>
        /// Checks run in order: blank, format, already registered, then update; the first failure
        /// sets lblUpdateEmailMsg, focuses the box and stops.
        /// </summary>
        protected void btnEmail_Click(object sender, EventArgs e)
        {
            lblUpdateEmailMsg.Text = "";
            if (txtNewEmail.Text.Trim().Equals(""))
            {
                lblUpdateEmailMsg.Text = "Email Address is a required field.";
                txtNewEmail.Focus();
                return;
            }

            // Only the blank test trims; the format check, the existence check and the update all
            // receive the text as typed.
            if (!txtNewEmail.Text.Trim().Equals("") && !CommonUtilities.EmailRegularExpression(txtNewEmail.Text))
            {
                lblUpdateEmailMsg.Text = "Email address is not valid, its format should be: name@subdomain.domain";
                txtNewEmail.Focus();
                return;
            }


            if (regi.VerifyEmailExistence(txtNewEmail.Text))
            {
                lblUpdateEmailMsg.Text = "The New Email address already exists";
                txtNewEmail.Focus();
                return;
            }

            if (regi.UpdateEmail(sCompanyCode, sEmail, txtNewEmail.Text, CommonUtilities.GetCompanySetting((DataTable)Session["CompSetting"], "Email Header"), CommonUtilities.GetCompanySetting((DataTable)Session["CompSetting"], "Email Footer")))
            {
                MessageBox.Show("Your Email has been updated successfully.");
                // The new address is stored in session only after a successful update; a failed
                // update leaves the session value unchanged.
                Session["EmailAddress"] = txtNewEmail.Text;
            }
            else
            {
                lblUpdateEmailMsg.Text = "Email update failed.";
            }
        }

        protected void btnPW_Click(object sender, EventArgs e)
        {
            lblChangePWMsg.Text = "";
            // Login results "1" and "3" both count as a correct current password; any other result
            // rejects it before the new passwords are looked at.
            if (!regi.Login(sEmail, txtOldPW.Text).Equals("1") && !regi.Login(sEmail, txtOldPW.Text).Equals("3"))
            {
                lblChangePWMsg.Text = "The password entered is not correct. Please verify the password and try again.";
                txtOldPW.Focus();
                return;
            }

            if (txtNewPW.Text.Trim() == "")
            {
                lblChangePWMsg.Text = "The new password can not be empty.";
                // Both new-password boxes are cleared on either validation failure, while the
                // current password is kept.
                txtNewPW.Text = txtNewPW2.Text = "";
                return;
            }
            
            else if (txtNewPW.Text != txtNewPW2.Text)
            {
                lblChangePWMsg.Text = "The passwords do not match. Please verify both passwords and try again.";
                txtNewPW.Text = txtNewPW2.Text = "";
                return;
            }
            else if (regi.UpdatePassword(sCompanyCode, txtOldPW.Text, txtNewPW.Text, sEmail, CommonUtilities.GetCompanySetting((DataTable)Session["CompSetting"], "Email Header"), CommonUtilities.GetCompanySetting((DataTable)Session["CompSetting"], "Email Footer")))
            {
                // All three boxes are cleared only on success; after a failed update the typed
                // passwords remain and focus returns to the current-password box.
                txtNewPW.Text = txtNewPW2.Text = txtOldPW.Text = "";
                MessageBox.Show("Your password has been updated successfully.");
            }
            else
            {
                MessageBox.Show("We were unable to change your password. Please verify your information and try again.");
                txtOldPW.Focus();
            }
        }

        protected void btnReminder_Click(object sender, EventArgs e)
        {
            lblReminderMsg.Text = "";
            // Value "0" is treated as no question chosen; any other value is sent as the selected
            // question.
            if (ddlReminder.SelectedItem.Value.Equals("0"))
            {
                lblReminderMsg.Text = "Reminder Question is a required field.";
                ddlReminder.Focus();
                return;
            }

            if (txtAnswer.Text.Trim().Equals(""))
            {
                lblReminderMsg.Text = "Answer is a required field.";
                txtAnswer.Focus();
                return;
            }


            // The answer goes to the service untrimmed; the trim above only decides whether it
            // counts as blank.
            var updated = regi.UpdateReminderAndAnswer(sCompanyCode, sEmail, ddlReminder.SelectedItem.Value, txtAnswer.Text, CommonUtilities.GetCompanySetting((DataTable)Session["CompSetting"], "Email Header"), CommonUtilities.GetCompanySetting((DataTable)Session["CompSetting"], "Email Footer"));
            if (updated)
            {
                MessageBox.Show("Your reminder question and answer have been updated successfully.");
            }
            else
            {
                MessageBox.Show("We were unable to change your Reminder Question. Please verify your information and try again.");
                txtAnswer.Focus();
            }
        }

        /// <summary>
        /// Validates the invoice number against the company settings, normalises it, validates the
        /// total and then calls AddAccount. A local registration client does the company existence
        /// checks, while the regi field makes the AddAccount call.
        /// </summary>
        protected void btnAddAccount_Click(object sender, EventArgs e)
        {
            lblAddCompanyMsg.Text = "";
            var regiService = new OPRegistration.WS_OPRegistration
            {
                CredentialsValue = new OPRegistration.Credentials
                {
                    publicAuthKey = CommonUtilities.superSecretKey
                }
            };

            if (txtInvoiceNumb.Text.Trim().Equals(""))
            {
                lblAddCompanyMsg.Text = "Invoice Number is a required field.";
                txtInvoiceNumb.Focus();
                return;
            }


            int invoiceNumberLength;

            // A missing or non-numeric CompanyReferenceLength becomes 0, which selects the
            // two-character company-code format below.
            if (!int.TryParse(CommonUtilities.GetCompanySetting((DataTable)Session["CompSetting"], "CompanyReferenceLength"), out invoiceNumberLength))
            {
                invoiceNumberLength = 0;
            }

            if (invoiceNumberLength > 0)
            {
                // With length N the input must be exactly N characters of any kind followed by one
                // or more digits, and its first N characters must exist as a company reference.
                // For example N = 3: "ABC12345" matches and "ABC" is checked, while "ABCD123"
                // fails because "D" follows the first three characters.
                var regex = "^.{" + invoiceNumberLength + "}[0-9]+$";
                if (Regex.IsMatch(txtInvoiceNumb.Text, regex))
                {
                    if (!regiService.CheckCompanyReferenceExist(txtInvoiceNumb.Text.Remove(invoiceNumberLength)))
                    {
                        lblAddCompanyMsg.Text = "The Company Reference does not exist.";
                        txtInvoiceNumb.Focus();
                        return;
                    }
                }
                else
                {
                    lblAddCompanyMsg.Text = "The Invoice Number format is not valid.";
                    txtInvoiceNumb.Focus();
                    return;
                }
            }
            else
            {
                Regex invoiceNumberRegex = new Regex("^[a-zA-Z0-9]{2}[0-9]+");
                Regex invoicenumberRegexShortened = new Regex("^[0-9]+");

                var defaultDB = CommonUtilities.GetCompanySetting((DataTable)Session["CompSetting"], "DefaultDB");

                // Accepts two letters or digits followed by digits, or digits only. With a
                // DefaultDB setting of "XY": "7" has at most two characters, so it becomes "XY7"
                // and "XY" is checked; for "12345", "12" is checked first, and if that company
                // code does not exist the all-digit text becomes "XY12345".
                if (invoiceNumberRegex.IsMatch(txtInvoiceNumb.Text) || invoicenumberRegexShortened.IsMatch(txtInvoiceNumb.Text))
                {
                    if (txtInvoiceNumb.Text.Trim().Length <= 2)
                    {
                        txtInvoiceNumb.Text = defaultDB + txtInvoiceNumb.Text;
                    }
                    // Remove(2) keeps the first two characters, which are checked as the company
                    // code.
                    if (!regiService.CheckCompanyCodeExist(txtInvoiceNumb.Text.Remove(2)))
                    {
                        // Prefixing is tried only for all-digit input with a two-character
                        // DefaultDB that itself exists as a company code; any other case is
                        // rejected.
                        if (invoicenumberRegexShortened.IsMatch(txtInvoiceNumb.Text) && defaultDB.Length == 2 && regiService.CheckCompanyCodeExist(defaultDB))
                        {
                            txtInvoiceNumb.Text = defaultDB + txtInvoiceNumb.Text;
                        }

                        else
                        {
                            lblAddCompanyMsg.Text = "The Company Code does not exist.";
                            txtInvoiceNumb.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    lblAddCompanyMsg.Text = "The Invoice Number format is not valid.";
                    txtInvoiceNumb.Focus();
                    return;
                }
            }
            // The prefix length passed on is the configured reference length, or 2 on the
            // company-code path.
            txtInvoiceNumb.Text = CommonUtilities.PadInvoiceNumber(txtInvoiceNumb.Text, invoiceNumberLength > 0 ? invoiceNumberLength : 2);

            if (txtInvoiceTotal.Text.Trim().Equals(""))
            {
                lblAddCompanyMsg.Text = "Invoice Total is a required field.";
                txtInvoiceTotal.Focus();
                return;
            }
            // Digits with an optional decimal part only: "120" and "120.50" pass, while "$120",
            // "1,200" and ".5" fail.
            Regex invoiceTotal = new Regex("^[0-9]\\d*(\\.\\d+)?$");

            if (!invoiceTotal.IsMatch(txtInvoiceTotal.Text))
            {
                lblAddCompanyMsg.Text = "The Invoice Total format is not valid.";
                txtInvoiceTotal.Focus();
                return;
            }

            try
            {
                // The converted value is discarded; the call only confirms the text parses, and
                // any conversion exception reports the same format error.
                Convert.ToDouble(txtInvoiceTotal.Text.Trim().Replace("$", "").Replace(",", ""));
            }
            catch (Exception)
            {

                lblAddCompanyMsg.Text = "The Invoice Total format is not valid.";
                txtInvoiceTotal.Focus();
                return;
            }

            // Result "1" means added and "3" already registered; any other result is treated as a
            // failure.
            string result = regi.AddAccount(sEmail, txtInvoiceNumb.Text.Trim(), txtInvoiceTotal.Text.Trim(), CommonUtilities.GetCompanySetting((DataTable)Session["CompSetting"], "Email Header"), CommonUtilities.GetCompanySetting((DataTable)Session["CompSetting"], "Email Footer"));
            if (result == "1")
            {
                MessageBox.Show("Your Account has been added.");
                if (string.IsNullOrWhiteSpace(sCust))
                {
                    // With no customer selected yet the user is moved to SelectCompany.aspx with
                    // form values preserved; Server.Transfer ends this page's execution, so the
                    // line re-enabling the button is not reached on that path.
                    Server.Transfer("SelectCompany.aspx", true);
                }
            }
            else if (result == "3")
            {
                MessageBox.Show("This account has already been registered.");
                txtInvoiceNumb.Focus();
            }
            else
            {
                MessageBox.Show("We were unable to add the Account. Please verify your information and try again.");
                txtInvoiceNumb.Focus();
            }
            // Reached after each AddAccount call outside that transfer, but not after validation
            // failures, which return earlier.
            btnAddAccount.Enabled = true;
        }

        /// <summary>
        /// Both grids are rebound from the ViewState list, not from the service, so they show local
        /// changes; callers set EditIndex first so the right row renders in edit mode.
        /// </summary>
        private void BindData()
        {
            gvContactInformation.DataSource = ViewState["ContactData"];
            gvContactNotification.DataSource = ViewState["ContactData"];

            gvContactInformation.DataBind();
            gvContactNotification.DataBind();
        }

        protected void gvContactInformation_RowUpdating(object sender, GridViewUpdateEventArgs e)
        {
            // Get the underlying Contact instance.
            List<Contact> contactList = (List<Contact>)ViewState["ContactData"];

            // DataItemIndex is the row's position in the data source, which is what indexes
            // contactList.
            GridViewRow row = gvContactInformation.Rows[e.RowIndex];
            // This Contact is the very object held in ViewState, so changing its fields changes
            // what is saved without reassigning ViewState.
            Contact contact = contactList[row.DataItemIndex];
            // Snapshot of the nine editable fields, used to restore them if the update fails; the
            // other fields are not touched by this handler.
            Contact old = new Contact
            {
                FirstName = contact.FirstName,
                MiddleName = contact.MiddleName,
                LastName = contact.LastName,
                Title = contact.Title,
                PhoneNumber = contact.PhoneNumber,
                PhoneExtension = contact.PhoneExtension,
                FaxNumber = contact.FaxNumber,
                MobileNumber = contact.MobileNumber,
                EmailAddress = contact.EmailAddress
            };
            // Update the values.
            contact.FirstName = ((TextBox)(row.Cells[0].Controls[1])).Text;
            // Each edit cell holds its TextBox at Controls[1], cells 0 to 8 in column order; a
            // changed column or template layout breaks these casts.
            contact.MiddleName = ((TextBox)(row.Cells[1].Controls[1])).Text;
            contact.LastName = ((TextBox)(row.Cells[2].Controls[1])).Text;
            contact.Title = ((TextBox)(row.Cells[3].Controls[1])).Text;
            contact.PhoneNumber = ((TextBox)(row.Cells[4].Controls[1])).Text;
            contact.PhoneExtension = ((TextBox)(row.Cells[5].Controls[1])).Text;
            contact.FaxNumber = ((TextBox)(row.Cells[6].Controls[1])).Text;
            contact.MobileNumber = ((TextBox)(row.Cells[7].Controls[1])).Text;
            contact.EmailAddress = ((TextBox)(row.Cells[8].Controls[1])).Text;

            bool updated = false;
            try
            {
                // Success requires a positive return; int.Parse of sCust and sSite runs inside the
                // try, so a parse failure also counts as a failed update.
                updated =
                    _customerService.UpdateContact(contact, int.Parse(sCust), int.Parse(sSite), sCompanyCode) > 0;

            }
            catch (Exception)
            {
                updated = false;
            }
            // Restores the snapshot, so the grid and ViewState go back to the values the contact
            // had before the edit.
            if (!updated)
            {
                contact.FirstName = old.FirstName;
                contact.MiddleName = old.MiddleName;
                contact.LastName = old.LastName;
                contact.Title = old.Title;
                contact.PhoneNumber = old.PhoneNumber;
                contact.PhoneExtension = old.PhoneExtension;
                contact.FaxNumber = old.FaxNumber;
                contact.MobileNumber = old.MobileNumber;
                contact.EmailAddress = old.EmailAddress;
                lblContactInformation.Text = "Failed to modify contact.";
            }
            // Reset the edit index.
            gvContactInformation.EditIndex = -1;

            // Rebind the data. 
            BindData();
        }

        protected void gvContactInformation_RowEditing(object sender, GridViewEditEventArgs e)
        {
            // Sets the row index and rebinds so that row renders with its edit template.
            gvContactInformation.EditIndex = e.NewEditIndex;
            BindData();
        }

        protected void gvContactInformation_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
        {
            // -1 leaves edit mode and discards the typed values.
            gvContactInformation.EditIndex = -1;
            BindData();
        }

        protected void gvContactInformation_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // Get the underlying Contact instance.
            List<Contact> contactList = (List<Contact>)ViewState["ContactData"];
            try
            {
                //On delete remove contact# from backend and remove from gridview
                GridViewRow row = gvContactInformation.Rows[e.RowIndex];
                // The service is called before the local list changes, so an exception keeps the
                // row in the grid; the return value of DeleteContact is not checked.
                _customerService.DeleteContact(int.Parse(contactList[row.DataItemIndex].ContactNumber), int.Parse(sCust), int.Parse(sSite), sCompanyCode);
                contactList.RemoveAt(row.DataItemIndex);
            }
            catch (Exception)
            {

                lblContactInformation.Text = "Failed to delete contact";
            }

            // Reassigns the same list object; the placeholder added below still ends up in
            // ViewState because it is that same object.
            ViewState["ContactData"] = contactList;
            BindData();

            // Deleting the last contact brings back the hidden placeholder row so the footer's Add
            // inputs stay visible, as on the first load.
            if (contactList.Count < 1)
            {
                contactList.Add(new Contact());
                gvContactInformation.DataBind();
                gvContactInformation.Rows[0].Visible = false;
            }
        }

        protected void gvContactInformation_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Builds a new contact from the footer TextBoxes (cells 0 to 8, Controls[1]) with
            // every subscription set to "False", the text bool.ToString gives.
            if (e.CommandName == "Add")
            {
                //The ViewState conatins all the data for the grid
                List<Contact> contactList = (List<Contact>)ViewState["ContactData"];
                //The footer row, which contains the new contact
                GridViewRow row = gvContactInformation.FooterRow;
                //This code iterates over each Cell of the footer row
                //And populates a Contact.
                Contact contact = new Contact
                {
                    FirstName = ((TextBox)(row.Cells[0].Controls[1])).Text,
                    MiddleName = ((TextBox)(row.Cells[1].Controls[1])).Text,
                    LastName = ((TextBox)(row.Cells[2].Controls[1])).Text,
                    Title = ((TextBox)(row.Cells[3].Controls[1])).Text,
                    PhoneNumber = ((TextBox)(row.Cells[4].Controls[1])).Text,
                    PhoneExtension = ((TextBox)(row.Cells[5].Controls[1])).Text,
                    FaxNumber = ((TextBox)(row.Cells[6].Controls[1])).Text,
                    MobileNumber = ((TextBox)(row.Cells[7].Controls[1])).Text,
                    EmailAddress = ((TextBox)(row.Cells[8].Controls[1])).Text,
                    InvoiceSubscription = false.ToString(),
                    StatementSubscription = false.ToString(),
                    OverdueLetterSubscription = false.ToString(),
                    CustomerIssueSubscription = false.ToString(),
                    OnlinePaymentReceiptSubscription = false.ToString(),
                    DisposalTicketTransactionInvoiceSubscription = false.ToString(),
                    DisposalTicketSubscription = false.ToString(),
                    WorkOrderSubscription = false.ToString(),
                    AnnouncementSubscription = false.ToString(),
                    PriceIncreaseSubscription = false.ToString(),
                    RouteModelingNotificationLetterSubscription = false.ToString()
                };
                try
                {
                    // The value returned by CreateContact becomes ContactNumber, which deletes
                    // later read back with int.Parse.
                    contact.ContactNumber =
                        _customerService.CreateContact(contact, int.Parse(sCust), int.Parse(sSite), sCompanyCode)
                            .ToString();

                    //Add the contact to our ViewState
                    contactList.Add(contact);

                    //Remove the empty placeholder row (ContactNumber == null) if there is one
                    if (contactList.Count > 0 && contactList[0].ContactNumber == null)
                    {
                        // Only index 0 is checked because a placeholder exists only when the list
                        // was empty before this add; for example [placeholder, new] becomes [new].
                        contactList.RemoveAt(0);
                    }
                }
                catch (Exception)
                {
                    // If CreateContact throws, the contact is not added and the list stays as it
                    // was.
                    lblContactInformation.Text = "Failed to add contact";
                }

                //Reset ViewState
                ViewState["ContactData"] = contactList;
                BindData();
            }
        }

        //Opens the Grid in Edit mode
        protected void gvContactNotification_RowEditing(object sender, GridViewEditEventArgs e)
        {
            gvContactNotification.EditIndex = e.NewEditIndex;
            BindData();
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            lblContactNotification.Text = "";
            string email = txtEmailInvoice.Text;
            // A blank address skips validation and is still sent to UpdateInvoiceEmailForComp;
            // several addresses separated by semicolons are accepted.
            if (!string.IsNullOrEmpty(email) && validateEmail(email) == false)
            {
                lblContactNotification.Text = "Email address is not valid, its format should be: name@subdomain.domain";
            }
            else
            {
                if (!_customerService.UpdateInvoiceEmailForComp(sCompanyCode, sCust, sSite, email))
                {
                    lblContactNotification.Text = "This Email update has not been failed.";
                }
                else
                {
                    MessageBox.Show("Your email has been updated successfully.");
                }
            }
        }

        private bool validateEmail(string sEmail)
        {
            var emails = sEmail.Split(';');
            return emails.All(email => CommonUtilities.EmailRegularExpression(email.Trim()));
        }

        protected void gvContactNotification_RowUpdating(object sender, GridViewUpdateEventArgs e)
        {
            // Get the underlying Contact instance.
            List<Contact> contactList = (List<Contact>)ViewState["ContactData"];
            //Get the row being updated and its contact
            GridViewRow currentRow = gvContactNotification.Rows[e.RowIndex];
            // As in the contact grid, DataItemIndex locates the shared Contact object in the
            // ViewState list.
            Contact contact = contactList[currentRow.DataItemIndex];

            // Snapshot of the eleven subscription fields, restored if the update fails.
            Contact contactOld = new Contact
            {
                InvoiceSubscription = contact.InvoiceSubscription,
                StatementSubscription = contact.StatementSubscription,
                OverdueLetterSubscription = contact.OverdueLetterSubscription,
                CustomerIssueSubscription = contact.CustomerIssueSubscription,
                OnlinePaymentReceiptSubscription = contact.OnlinePaymentReceiptSubscription,
                DisposalTicketTransactionInvoiceSubscription = contact.DisposalTicketTransactionInvoiceSubscription,
                DisposalTicketSubscription = contact.DisposalTicketSubscription,
                WorkOrderSubscription = contact.WorkOrderSubscription,
                AnnouncementSubscription = contact.AnnouncementSubscription,
                PriceIncreaseSubscription = contact.PriceIncreaseSubscription,
                RouteModelingNotificationLetterSubscription = contact.RouteModelingNotificationLetterSubscription
            };
            // Cells 2 to 12 each hold a CheckBox at Controls[1]; Checked.ToString gives "True" or
            // "False", the form Page_LoadComplete reads with bool.Parse.
            contact.InvoiceSubscription = ((CheckBox)(currentRow.Cells[2].Controls[1])).Checked.ToString();
            contact.StatementSubscription = ((CheckBox)(currentRow.Cells[3].Controls[1])).Checked.ToString();
            contact.OverdueLetterSubscription = ((CheckBox)(currentRow.Cells[4].Controls[1])).Checked.ToString();
            contact.CustomerIssueSubscription = ((CheckBox)(currentRow.Cells[5].Controls[1])).Checked.ToString();
            contact.OnlinePaymentReceiptSubscription = ((CheckBox)(currentRow.Cells[6].Controls[1])).Checked.ToString();
            contact.DisposalTicketTransactionInvoiceSubscription = ((CheckBox)(currentRow.Cells[7].Controls[1])).Checked.ToString();
            contact.DisposalTicketSubscription = ((CheckBox)(currentRow.Cells[8].Controls[1])).Checked.ToString();
            contact.WorkOrderSubscription = ((CheckBox)(currentRow.Cells[9].Controls[1])).Checked.ToString();
            contact.AnnouncementSubscription = ((CheckBox)(currentRow.Cells[10].Controls[1])).Checked.ToString();
            contact.PriceIncreaseSubscription = ((CheckBox)(currentRow.Cells[11].Controls[1])).Checked.ToString();
            contact.RouteModelingNotificationLetterSubscription = ((CheckBox)(currentRow.Cells[12].Controls[1])).Checked.ToString();
            
            try
            {
                // As in the contact grid, only a positive return counts as success; a zero result
                // or an exception rolls back the subscription values.
                if (_customerService.UpdateContact(contact, int.Parse(sCust), int.Parse(sSite), sCompanyCode) <= 0)
                {
                    throw new InvalidOperationException();
                }
            }
            catch (Exception)
            {
                contact.InvoiceSubscription = contactOld.InvoiceSubscription;
                contact.StatementSubscription = contactOld.StatementSubscription;
                contact.OverdueLetterSubscription = contactOld.OverdueLetterSubscription;
                contact.CustomerIssueSubscription = contactOld.CustomerIssueSubscription;
                contact.OnlinePaymentReceiptSubscription = contactOld.OnlinePaymentReceiptSubscription;
                contact.DisposalTicketTransactionInvoiceSubscription = contactOld.DisposalTicketTransactionInvoiceSubscription;
                contact.DisposalTicketSubscription = contactOld.DisposalTicketSubscription;
                contact.WorkOrderSubscription = contactOld.WorkOrderSubscription;
                contact.AnnouncementSubscription = contactOld.AnnouncementSubscription;
                contact.PriceIncreaseSubscription = contactOld.PriceIncreaseSubscription;
                contact.RouteModelingNotificationLetterSubscription = contactOld.RouteModelingNotificationLetterSubscription;
                lblContactNotification.Text = "Failed to modify contact.";
            }

            // Leaves edit mode whether or not the update succeeded.
            gvContactNotification.EditIndex = -1;
            BindData();
        }

        protected void gvContactNotification_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
        {
            gvContactNotification.EditIndex = -1;
            BindData();
        }

        protected void gvContactNotification_DataBound(object sender, EventArgs e)
        {
            // The HAULIT session flag shows columns 7 and 9 and hides 8 when true, or the reverse
            // when false; a missing session value makes this cast throw.
            if ((bool)Session["HAULIT"])
            {
                gvContactNotification.Columns[7].Visible = true;
                gvContactNotification.Columns[8].Visible = false;
                gvContactNotification.Columns[9].Visible = true;
            }
            else
            {
                gvContactNotification.Columns[7].Visible = false;
                gvContactNotification.Columns[8].Visible = true;
                gvContactNotification.Columns[9].Visible = false;
            }

            // Uses the settings cached on the first load, so postbacks need no service call.
            DataTable notifSettings = (DataTable)ViewState["NotificationSettings"];
            var hidden = notifSettings.AsEnumerable().
                Where(row => !(bool)row["EMAILNOTIFICATION_ACTIVE"])
                .Select(row => row);
            foreach (DataRow row in hidden)
            {
                // Setting ID n maps to column n + 1, and only indexes below Columns.Count - 1 are
                // hidden, so the last column is never hidden here. For example with 14 columns, ID
                // 5 hides column 6, while ID 12 gives 13 and is skipped. This runs after the
                // HAULIT step, so an inactive setting can hide a column that step just showed.
                if ((int)row["EMAILNOTIFICATION_ID"] + 1 < gvContactNotification.Columns.Count - 1)
                {
                    gvContactNotification.Columns[(int)row["EMAILNOTIFICATION_ID"] + 1].Visible = false;
                }
            }
        }
    }
}
