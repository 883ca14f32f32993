/*
 * Builds the site header from session values: the account and user labels, which navigation items
 * are visible, and which one is marked active. Visibility is set in two passes. First, HaulIt
 * accounts see services, work orders and disposal tickets, while other accounts see tickets. Then
 * each MY* permission flag in session can hide its item. Because the permission pass runs last, a
 * disabled permission hides an item even when the first pass showed it. The active item is chosen
 * from the hosting page's title.
 */
using System;
using System.Web.UI;

namespace DrataBex
{
    public partial class Header : UserControl
    {
        /// <summary>
        /// Filled from session on each load; a field becomes null when its session key is missing.
        /// </summary>
        protected string sCompanyCode = "";
        protected string sCompanyName = "";
        protected string sCust = "";
        protected string sEmail = "";
        protected string sSite = "";

        protected void Page_Load(object sender, EventArgs e)
        {
         
            // On the login page both labels start out empty.
            if (Page.Title.Equals("Login"))
            {
                lblAccount.Text = "";
                lblEmail.Text = "";
            
            }

            sEmail = (string)Session["EmailAddress"];
            sCompanyCode = (string)Session["CompCode"];
            sCompanyName = (string)Session["CompName"];
            sCust = (string)Session["Cust"];
            sSite = (string)Session["Site"];

            // Both email and customer must be non-empty before the labels are filled.
            if (sEmail != null && !sEmail.Equals("") && sCust!= null && !sCust.Equals(""))
            {
                // A missing site or site "0" shows the bare customer,
                // otherwise "cust.site", e.g. "123.2".
                lblAccount.Text = "Account: (" + sCompanyName + ") - " + sCust + ((string.IsNullOrEmpty(sSite) || sSite.Equals("0")) ? "" : ("." + sSite));
                lblEmail.Text = " User: " + sEmail;
            }

            // Only do the WeighIt & HaulIt test on real customer
            if (!string.IsNullOrWhiteSpace(sCust))
            {
                // The as-cast treats a missing or non-bool HAULIT as not HaulIt, so such accounts
                // get the WeighIt menu.
                if ((Session["HAULIT"] as bool?) == true)
                {
                    myTickets.Visible = false;
                    myServices.Visible = true;
                    myWorkOrders.Visible = true;
                    myDisposalTickets.Visible = true;

                }
                    // WEIGH IT
                else
                {
                    myTickets.Visible = true;
                    myWorkOrders.Visible = false;
                    myServices.Visible = false;
                    myDisposalTickets.Visible = false;

                }
            }
            // BOLD THE PAGE OF THE SELECTED PAGE           
            switch (Page.Title)
            {
                case "My Account":
                    myAccount.Attributes["class"] = "active";
                    break;
                case "My Services":
                    myServices.Attributes["class"] = "active";
                    break;
                case "My Tickets":
                    myTickets.Attributes["class"] = "active";
                    break;
                case "My Disposal Tickets":
                    myDisposalTickets.Attributes["class"] = "active";
                    break;
                case "My Work Orders":
                    myWorkOrders.Attributes["class"] = "active";

                    break;
                case "Work Order Receipt":
                    myWorkOrders.Attributes["class"] = "active";

                    break;
                case "Create Work Order":
                    myWorkOrders.Attributes["class"] = "active";
                    
                    break;
                case "My Invoices":

                    myInvoices.Attributes["class"] = "active";
                    break;
                case "Pay Now":

                    myInvoices.Attributes["class"] = "active";
                    break;
                case "Payment Receipt":
                    myInvoices.Attributes["class"] = "active";
                    break;
                case "Payment Declined":
                    myInvoices.Attributes["class"] = "active";
                    break;
                case "My Statements":
                    myStatements.Attributes["class"] = "active";

                    break;
                case "My Profile":
                    myProfile.Attributes["class"] = "active";

                    break;
                case "Invoice Receipt":
                    myServices.Attributes["class"] = "active";

                    break;
                case "Site Address (Temp Service)":

                    myServices.Attributes["class"] = "active";

                    break;
                case "Check out":

                    myServices.Attributes["class"] = "active";

                    break;
                case "Container Detail":
                    myServices.Attributes["class"] = "active";

                    break;
                case "Container List":
                    myServices.Attributes["class"] = "active";

                    break;
            }
            if (!string.IsNullOrWhiteSpace(sCust))
            {
                // Here the flags are unboxed directly, so each MY* key must hold a bool whenever a
                // customer is in session.
                if (!(bool)Session["MYDISPOSALTICKETS"])
                    myDisposalTickets.Visible = false;
                if (!(bool)Session["MYINVOICES"])
                    myInvoices.Visible = false;
                if (!(bool)Session["MYPROFILE"])
                    myProfile.Visible = false;
                if (!(bool)Session["MYSERVICES"])
                    myServices.Visible = false;
                if (!(bool)Session["MYSTATEMENTS"])
                    myStatements.Visible = false;
                if (!(bool)Session["MYTICKETS"])
                    myTickets.Visible = false;
                if (!(bool)Session["MYWORKORDERS"])
                    myWorkOrders.Visible = false;
            }
        }
    }
}
