using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.UI;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using MelveZo.TxLogging;
using TxObjects;
using TxObjects.CreditCardProcessing;
using JalreRa.PostPayments;
using MelveZo.ErrorLogging;
using TxObjects.CreditCardProcessing.GlobalPayment;
using TxObjects.Heartland;

namespace WSAccounting.WSAcct_PayByCreditCard
{
	/// <summary>
	/// Web service that allows users to pay by credit card or ACH.
	/// </summary>
	[WebService(Namespace="http://www.paymentservice.example",Description="Web Service that allows users to pay by credit card",Name="WS_PayByCC")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
	[ToolboxItem(false)]
	public class WS_PayByCreditCard : TxWebService.TxWebBase.TxWebBase
	{
		/// <summary>
		/// The Company's login ID
		/// </summary>
		private string _LoginComp;

		/// <summary>
		/// Class constructor
		/// </summary>
		public WS_PayByCreditCard()
		{
			//	Using the default method group value 3 for Customer portal
			melterenMethodGroup = MethodGroup.UnregisterCustomer;
		}

		/// <summary>
		/// Pay selected Invoices using the current Credit Card associated with the Customer Account.
		/// </summary>
		/// <param name="sLoginComp">Company Code [2 characters]</param>
		/// <param name="sLoginUser">User ID [10 characters unpadded]</param>
		/// <param name="cust">Customer Number [10 digits, unpadded]</param>
		/// <param name="site">Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>
		/// <param name="alSelectedInvc">Invoice Numbers to be paid [In an ArrayList]</param>
		/// <param name="cvv2Data">CVV2 Number [The CVV2 Number is not stored]</param>
		/// <returns>Returns Gateway Transaction ID ['0' means failed transaction]</returns>
		[WebMethod(Description="\r\n        <summary>\r\n         Pay selected Invoices using the current Credit Card associated with the Customer Account.\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <param name='sLoginUser'>User ID [10 characters unpadded]</param>\r\n        <param name='cust'>Customer Number [10 digits, unpadded]</param>\r\n        <param name='site'>Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>\r\n        <param name='alSelectedInvc'>Invoice Numbers to be paid [In an ArrayList]</param>\r\n        <param name='cvv2Data'>CVV2 Number [The CVV2 Number is not stored]</param>\r\n        <returns>Returns Gateway Transaction ID ['0' means failed transaction]</returns>")]
		[SoapHeader("token", Direction = SoapHeaderDirection.In)]
		public string PayByCreditCardOnFile(string sLoginComp, string sLoginUser, string cust, string site,ArrayList alSelectedInvc,string cvv2Data)
		{
			// Charges the selected invoices to the active card on file. The result is carried back
			// in retmessage, either "TRUE - gateway reply" or "FALSE - reason".
			string retmessage="";

			try
			{
				// Only an ApplicationException from the check becomes a FALSE message. Any other
				// exception surfaces as a SOAP fault.
				if (!IsAuthorized("~~")) 
				{
					return "FALSE - error - Unauthorized user";
				}
			}
			catch (ApplicationException ex) 
			{
				string strError = ex.Source + " - " + ex.Message;
				return "FALSE - " + strError;
			}

			if(sLoginUser.Trim().Equals(""))
				sLoginUser="WEB USER";

			this.InitalizeCompDB(sLoginComp); // This has to be the first since it also initialize db,db_Comp, and db_data

			// GetOutstandingInvoicesList is called with this field later in the payment path, so
			// it must be set first.
			_LoginComp = sLoginComp;
			// Company-level queries in the payment path read this static company code, so it must
			// be set before the private payment methods run.
			MelveZo.User.strLoggedInCompanyCode = sLoginComp;
			
			// A blank customer or site becomes 0. Non-numeric text makes Int32.Parse throw
			// FormatException, which reaches the client as a SOAP fault.
			if(cust.Equals(""))
				cust="0";
			if (site.Equals(""))
				site = "0";

			// The int log id returned here is dropped. The caller sees only retmessage.
			PayBalanceWithCCOnFile(Int32.Parse(cust),Int32.Parse(site),alSelectedInvc,ref retmessage,cvv2Data);
			return retmessage;
		}


		/// <summary>
		/// Pay selected Invoices using ACH associated with the Customer Account.
		/// </summary>
		/// <param name="sLoginComp">Company Code [2 characters]</param>
		/// <param name="sLoginUser">User ID [10 characters unpadded]</param>
		/// <param name="cust">Customer Number [10 digits, unpadded]</param>
		/// <param name="site">Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>
		/// <param name="alSelectedInvc">Invoice Numbers to be paid [In an ArrayList]</param>
		/// <returns>Returns Gateway Transaction ID ['0' means failed transaction]</returns>
		[WebMethod(Description="\r\n        <summary>\r\n         Pay selected Invoices using ACH associated with the Customer Account.\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <param name='sLoginUser'>User ID [10 characters unpadded]</param>\r\n        <param name='cust'>Customer Number [10 digits, unpadded]</param>\r\n        <param name='site'>Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>\r\n        <param name='alSelectedInvc'>Invoice Numbers to be paid [In an ArrayList]</param>\r\n        <returns>Returns Gateway Transaction ID ['0' means failed transaction]</returns>")]
		[SoapHeader("token", Direction = SoapHeaderDirection.In)]
		public string PayByAchOnFile(string sLoginComp, string sLoginUser, string cust, string site,ArrayList alSelectedInvc)
		{
			// Charges the selected invoices to the active ACH account on file, reporting the
			// result through retmessage just like the card method.
			string retmessage="";

			try
			{
				if (!IsAuthorized("~~")) 
				{
					return "FALSE - error - Unauthorized user";
				}
			}
			catch (ApplicationException ex) 
			{
				string strError = ex.Source + " - " + ex.Message;
				return "FALSE - " + strError;
			}

			if(sLoginUser.Trim().Equals(""))
				sLoginUser="WEB USER";

			this.InitalizeCompDB(sLoginComp); // This has to be the first since it also initialize db,db_Comp, and db_data

			_LoginComp = sLoginComp;
			MelveZo.User.strLoggedInCompanyCode = sLoginComp;
			
			if(cust.Equals(""))
				cust="0";
			if (site.Equals(""))
				site = "0";

			// The int log id returned here is dropped. The caller sees only retmessage.
			PayBalanceWithAchOnFile(Int32.Parse(cust),Int32.Parse(site),alSelectedInvc,ref retmessage);
			return retmessage;
		}

		/// <summary>
		/// Gets active ACH information associated with the Customer Account.
		/// </summary>
		/// <param name="sLoginComp">Company Code [2 characters]</param>
		/// <param name="sLoginUser">User ID [10 characters unpadded]</param>
		/// <param name="cust">Customer Number [10 digits, unpadded]</param>
		/// <param name="site">Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>
		/// <returns>Returns ACH list with the following fields:
		/// <list type="table"><listheader><term>Field Name</term><description>Description</description></listheader>
		/// <item><term>CC02_BANKN</term><description>Bank Number</description></item>
		/// <item><term>CC02_NUMBER</term><description>Card Number</description></item>
		/// <item><term>CC02_TOKEN</term><description>Card Token</description></item>
		/// </list>
		/// </returns>
		[WebMethod(Description="\r\n        <summary>\r\n         Gets active ACH information associated with the Customer Account.\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <param name='sLoginUser'>User ID [10 characters unpadded]</param>\r\n        <param name='cust'>Customer Number [10 digits, unpadded]</param>\r\n        <param name='site'>Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>\r\n        <returns>Returns ACH list with the following fields:\r\n        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>\r\n        <item><term>CC02_BANKN</term><description>Bank Number</description></item>\r\n        <item><term>CC02_NUMBER</term><description>Card Number</description></item>\r\n        <item><term>CC02_TOKEN</term><description>Card Token</description></item>\r\n        </list>\r\n        </returns>")]
		[SoapHeader("token", Direction = SoapHeaderDirection.In)]
		public DataTable GetACHInfo(string sLoginComp, string sLoginUser, string cust, string site)
		{
			// Returns the active ACH ('PP') accounts of a customer, or null when not authorized.
			// Bad input raises client SOAP faults instead of returning null.
			if (!IsAuthorized("~~")) 
			{
				return null;
			}

			this.InitalizeCompDB(sLoginComp);

			if(string.IsNullOrWhiteSpace(cust))
			{
				throw new SoapException("Customer is required", SoapException.ClientFaultCode);
			}

			int custNumber;
			// Both numbers are parsed before being embedded, so only integers reach the SQL text.
			if (!int.TryParse(cust, out custNumber))
			{
				throw new SoapException("Invalid customer.", SoapException.ClientFaultCode);
			}

			var sql = "SELECT CC02_BANKN, CC02_NUMBER, CC02_TOKEN FROM CC02 \r\n"; 
			sql += "WHERE CC02_ACTIVE = 1 AND CC02_TYPE='PP' AND CC02_NUMBER IS NOT NULL ";
			// A blank site or "0" means consolidated and matches only rows whose CC02_SITE is
			// NULL.
			if(string.IsNullOrWhiteSpace(site) || site.Equals("0"))
			{
				sql += " AND CC02_CUST = " + custNumber + " AND CC02_SITE IS NULL";
			}
			else
			{
				int siteNumber;
				if (!int.TryParse(site, out siteNumber))
				{
					throw new SoapException("Invalid site.", SoapException.ClientFaultCode);
				}
				sql += " AND CC02_CUST=" + custNumber + " AND CC02_SITE=" + siteNumber;
			}

			var Creditinfor = db_Company.GetDataView(sql, "cc02").Table;
			foreach (DataRow dr in Creditinfor.Rows)
			{
				// NUL characters are stripped from the decoded number and token before they are
				// returned.
				dr["CC02_NUMBER"] = TxObjects.Cryptography.CreditCard.DecodeCardNumber(dr["CC02_NUMBER"].ToString()).Replace("\x00", "");
				dr["CC02_TOKEN"] = TxObjects.Cryptography.CreditCard.DecodeCardNumber(dr["CC02_TOKEN"].ToString()).Replace("\x00", "");
			}
			return Creditinfor;
		}

		/// <summary>
		/// Pay selected Invoices using the current Credit Card associated with the Customer Account.
		/// </summary>
		/// <param name="sLoginComp">Company Code [2 characters]</param>
		/// <param name="sLoginUser">User ID [10 characters unpadded]</param>
		/// <param name="cust">Customer Number [10 digits, unpadded]</param>
		/// <param name="site">Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>
		/// <param name="strSelectedInvc">Invoice Numbers to be paid [In a string]</param>
		/// <param name="cvv2Data">CVV2 Number [The CVV2 Number is not stored]</param>
		/// <returns>Returns Gateway Transaction ID ['0' means failed transaction]</returns>
		[WebMethod(Description="\r\n        <summary>\r\n         Pay selected Invoices using the current Credit Card associated with the Customer Account.\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <param name='sLoginUser'>User ID [10 characters unpadded]</param>\r\n        <param name='cust'>Customer Number [10 digits, unpadded]</param>\r\n        <param name='site'>Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>\r\n        <param name='strSelectedInvc'>Invoice Numbers to be paid [In a string]</param>\r\n        <param name='cvv2Data'>CVV2 Number [The CVV2 Number is not stored]</param>\r\n        <returns>Returns Gateway Transaction ID ['0' means failed transaction]</returns>")]
		[SoapHeader("token", Direction = SoapHeaderDirection.In)]
		public string PayByCreditCardOnFileByInvoiceString(string sLoginComp, string sLoginUser, string cust, string site,string strSelectedInvc,string cvv2Data)
		{
			// The invoice string uses '|' between rows and ';' between columns, and is handled
			// exactly as the ArrayList overload.
			ArrayList alSelectedInvoice = ConvertStringToArrayList(strSelectedInvc,'|',';');
			return this.PayByCreditCardOnFile(sLoginComp,sLoginUser,cust,site,alSelectedInvoice,cvv2Data);

		}

		/// <summary>
		/// Pay selected Invoices using the current ACH Card associated with the Customer Account.
		/// </summary>
		/// <param name="sLoginComp">Company Code [2 characters]</param>
		/// <param name="sLoginUser">User ID [10 characters unpadded]</param>
		/// <param name="cust">Customer Number [10 digits, unpadded]</param>
		/// <param name="site">Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>
		/// <param name="strSelectedInvc">Invoice Numbers to be paid [In a string]</param>
		/// <returns>Returns Gateway Transaction ID ['0' means failed transaction]</returns>
		[WebMethod(Description="\r\n        <summary>\r\n         Pay selected Invoices using the current ACH Card associated with the Customer Account.\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <param name='sLoginUser'>User ID [10 characters unpadded]</param>\r\n        <param name='cust'>Customer Number [10 digits, unpadded]</param>\r\n        <param name='site'>Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>\r\n        <param name='strSelectedInvc'>Invoice Numbers to be paid [In a string]</param>\r\n        <returns>Returns Gateway Transaction ID ['0' means failed transaction]</returns>")]
		[SoapHeader("token", Direction = SoapHeaderDirection.In)]
		public string PayByAchOnFileByInvoiceString(string sLoginComp, string sLoginUser, string cust, string site,string strSelectedInvc)
		{
			ArrayList alSelectedInvoice = ConvertStringToArrayList(strSelectedInvc,'|',';');
			return this.PayByAchOnFile(sLoginComp,sLoginUser,cust,site,alSelectedInvoice);

		}

		/// <summary>
		/// Pay selected Invoices using the provided Credit Card information.
		/// </summary>
		/// <param name="sLoginComp">Company Code [2 characters]</param>
		/// <param name="sLoginUser">User ID [10 characters unpadded]</param>
		/// <param name="cust">Customer Number [10 digits, unpadded]</param>
		/// <param name="site">Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>
		/// <param name="cardType">Credit Card Types defined in Code Maintenance</param>
		/// <param name="cardNumber">Credit Card Number [16 digits]</param>
		/// <param name="expirationMonth">Credit Card Expiration Month [2 digits]</param>
		/// <param name="expirationYear">Credit Card Expiration Year [2 digits]</param>
		/// <param name="cvv2Data">CVV2 Number [The CVV2 Number is not stored]</param>
		/// <param name="chargeType">Charge Type ['V' = Variable Recurring, 'F' = Fixed Recurring, 'S' = Single Charge]</param>
		/// <param name="firstName">First Name of Card Holder</param>
		/// <param name="lastName">Last Name of Card Holder</param>
		/// <param name="address">Address of Card Holder</param>
		/// <param name="city">City of Card Holder</param>
		/// <param name="stateProv">State or Province of Card Holder</param>
		/// <param name="country">Country of Card Holder</param>
		/// <param name="postalCode">Postal or Zip Code of Card Holder</param>
		/// <param name="phoneNumber">Phone Number of Card Holder</param>
		/// <param name="email">Email of Card Holder</param>
		/// <param name="bActive">Active flag ['True'= Overwrite Existing Card (or Save As New Card if none), 'False'= Save As Historic Card]</param>
		/// <param name="alSelectedInvc">Invoice Numbers to be paid [In an ArrayList]</param>
		/// <returns>Return Message ['TRUE - xxx' means the successful transaction ,
		///                          'FALSE - xxx' means the failed transaction followed by reason/gateway resonse]</returns>
		[WebMethod(Description="\r\n        <summary>\r\n         Pay selected Invoices using the provided Credit Card information.\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <param name='sLoginUser'>User ID [10 characters unpadded]</param>\r\n        <param name='cust'>Customer Number [10 digits, unpadded]</param>\r\n        <param name='site'>Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>\r\n        <param name='cardType'>Credit Card Types defined in Code Maintenance</param>\r\n        <param name='cardNumber'>Credit Card Number [16 digits]</param>\r\n        <param name='expirationMonth'>Credit Card Expiration Month [2 digits]</param>\r\n        <param name='expirationYear'>Credit Card Expiration Year [2 digits]</param>\r\n        <param name='cvv2Data'>CVV2 Number [The CVV2 Number is not stored]</param>\r\n        <param name='chargeType'>Charge Type ['V' = Variable Recurring, 'F' = Fixed Recurring, 'S' = Single Charge]</param>\r\n        <param name='firstName'>First Name of Card Holder</param>\r\n        <param name='lastName'>Last Name of Card Holder</param>\r\n        <param name='address'>Address of Card Holder</param>\r\n        <param name='city'>City of Card Holder</param>\r\n        <param name='stateProv'>State or Province of Card Holder</param>\r\n        <param name='country'>Country of Card Holder</param>\r\n        <param name='postalCode'>Postal or Zip Code of Card Holder</param>\r\n        <param name='phoneNumber'>Phone Number of Card Holder</param>\r\n        <param name='email'>Email of Card Holder</param>\r\n        <param name='bActive'>Active flag ['True'= Overwrite Existing Card (or Save As New Card if none), 'False'= Save As Historic Card]</param>\r\n        <param name='alSelectedInvc'>Invoice Numbers to be paid [In an ArrayList]</param>\r\n        <returns>Return Message ['TRUE - xxx' means the successful transaction ,\r\n                                 'FALSE - xxx' means the failed transaction followed by reason/gateway resonse]</returns>")]
		[SoapHeader("token", Direction = SoapHeaderDirection.In)]
		public string PayByNewCreditCard(string sLoginComp, string sLoginUser, string cust, string site,string cardType,string cardNumber,string expirationMonth,string expirationYear,string cvv2Data,string chargeType
			,string firstName,string lastName,string address,string city,string stateProv,string country,string postalCode,string phoneNumber,string email, bool bActive,ArrayList alSelectedInvc)
		{
			// Saves the given card and then charges the selected invoices to it. A failure at
			// either step returns "FALSE - reason".
			string retmessage="";

			try
			{
				if (!IsAuthorized("~~")) 
				{
					retmessage = "No web service permission";
					return "FALSE - " + retmessage;
				}
			}
			catch (ApplicationException ex) 
			{
				retmessage = ex.Source + " - " + ex.Message;
				return "FALSE - " + retmessage;
			}

			if(sLoginUser.Trim().Equals(""))
				sLoginUser="WEB USER";

			this.InitalizeCompDB(sLoginComp); // This has to be the first since it also initialize db,db_Comp, and db_data

			_LoginComp = sLoginComp;
			MelveZo.User.strLoggedInCompanyCode = sLoginComp;

			if(cust.Equals(""))
				cust="0";
			if (site.Equals(""))
				site = "0";

			// The format check needs the company database (CCCODES and the system setting), so it
			// must stay after InitalizeCompDB.
			if (!ValidateCreditCardNumberFormat(cardType, cardNumber))
			{
				return "FALSE - The credit card number does not match the card type. Please revise.";
			}

			// Create and fill the TxCreditCardInfo object with all of the appropriate data
			TxObjects.TxCreditCardInfo info = TxCreditCardInfo.CreateNewCreditCardInfo(Int32.Parse(cust),Int32.Parse(site),cardType,cardNumber,expirationMonth,expirationYear,cvv2Data,chargeType);
			info.Active = bActive;

			// Load the properties that we have in the TxCreditCardInfo object
			info.CVV2Data=cvv2Data;
			info.Address=address;
			info.City=city;
			info.Email=email;
			// A blank country defaults to "USA". A blank state below defaults to "AL".
			info.Country = (string.IsNullOrWhiteSpace(country) ? "USA" : country);
			info.FirstName=firstName;
			info.LastName=lastName;
			info.PhoneNumber=phoneNumber;
			info.ZipPostalCode=postalCode;
			info.StateProvince = (string.IsNullOrWhiteSpace(stateProv) ? "AL" : stateProv);


			//Save Credit Payment Information
			bool bSaved = info.SaveCreditCardInfo(ref retmessage);
			// The card is saved before any charge. A failed save returns without contacting the
			// gateway.
			if (!bSaved) 
			{
				return "FALSE - " + retmessage;
			}

			// The saved card object itself is charged, so the active flag and billing fields set
			// above go to the gateway.
			PayBalanceWithCCAuthorization(info,ref retmessage,alSelectedInvc,Int32.Parse(cust),Int32.Parse(site));

			return retmessage;
		}

		/// <summary>
		/// Pay selected Invoices using the provided ACH information.
		/// </summary>
		/// <param name="sLoginComp">Company Code [2 characters]</param>
		/// <param name="sLoginUser">User ID [10 characters unpadded]</param>
		/// <param name="cust">Customer Number [10 digits, unpadded]</param>
		/// <param name="site">Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>
		/// <param name="chargeType">Charge Type ['V' = Variable Recurring, 'F' = Fixed Recurring, 'S' = Single Charge]</param>
		/// <param name="firstName">First Name of Card Holder</param>
		/// <param name="lastName">Last Name of Card Holder</param>
		/// <param name="address">Address of Card Holder</param>
		/// <param name="city">City of Card Holder</param>
		/// <param name="stateProv">State or Province of Card Holder</param>
		/// <param name="country">Country of Card Holder</param>
		/// <param name="postalCode">Postal or Zip Code of Card Holder</param>
		/// <param name="phoneNumber">Phone Number of Card Holder</param>
		/// <param name="email">Email of Card Holder</param>
		/// <param name="bActive">Active flag ['True'= Overwrite Existing Card (or Save As New Card if none), 'False'= Save As Historic Card]</param>
		/// <param name="alSelectedInvc">Invoice Numbers to be paid [In an ArrayList]</param>
		/// <param name="accountNumber">Card Number</param>
		/// <param name="bankName">Bank Name</param>
		/// <param name="accountType">Bank Account Type [0 = Checking, 1 = Saving]</param>
		/// <param name="routingNumber">Banking Route Number</param>
		/// <param name="birthDate">Date of Birth</param>
		/// <param name="driversLicense">License Number</param>
		/// <param name="driverStateProv">License State</param>
		/// <returns>Return Message ['TRUE - xxx' means the successful transaction ,
		///                          'FALSE - xxx' means the failed transaction followed by reason/gateway resonse]</returns>
		[WebMethod(Description="\r\n        <summary>\r\n         Pay selected Invoices using the provided ACH information.\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <param name='sLoginUser'>User ID [10 characters unpadded]</param>\r\n        <param name='cust'>Customer Number [10 digits, unpadded]</param>\r\n        <param name='site'>Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>\r\n        <param name='chargeType'>Charge Type ['V' = Variable Recurring, 'F' = Fixed Recurring, 'S' = Single Charge]</param>\r\n        <param name='firstName'>First Name of Card Holder</param>\r\n        <param name='lastName'>Last Name of Card Holder</param>\r\n        <param name='address'>Address of Card Holder</param>\r\n        <param name='city'>City of Card Holder</param>\r\n        <param name='stateProv'>State or Province of Card Holder</param>\r\n        <param name='country'>Country of Card Holder</param>\r\n        <param name='postalCode'>Postal or Zip Code of Card Holder</param>\r\n        <param name='phoneNumber'>Phone Number of Card Holder</param>\r\n        <param name='email'>Email of Card Holder</param>\r\n        <param name='bActive'>Active flag ['True'= Overwrite Existing Card (or Save As New Card if none), 'False'= Save As Historic Card]</param>\r\n        <param name='alSelectedInvc'>Invoice Numbers to be paid [In an ArrayList]</param>\r\n        <param name='accountNumber'>Card Number</param>\r\n        <param name='bankName'>Bank Name</param>\r\n        <param name='accountType'>Bank Account Type [0 = Checking, 1 = Saving]</param>\r\n        <param name='routingNumber'>Banking Route Number</param>\r\n        <param name='birthDate'>Date of Birth</param>\r\n        <param name='driversLicense'>License Number</param>\r\n        <param name='driverStateProv'>License State</param>\r\n        <returns>Return Message ['TRUE - xxx' means the successful transaction ,\r\n                                 'FALSE - xxx' means the failed transaction followed by reason/gateway resonse]</returns>")]
		[SoapHeader("token", Direction = SoapHeaderDirection.In)]
		public string PayByNewAch(string sLoginComp, string sLoginUser, string cust, string site,string chargeType
			,string firstName,string lastName,string address,string city,string stateProv,string country,string postalCode,string phoneNumber,string email, bool bActive,ArrayList alSelectedInvc
			,string accountNumber, string bankName, string accountType, string routingNumber, string birthDate, string driversLicense, string driverStateProv)
		{
			// Saves the given bank account and then debits the selected invoices from it,
			// returning "TRUE - reply" or "FALSE - reason".
			string retmessage="";

			try
			{
				if (!IsAuthorized("~~")) 
				{
					retmessage = "No web service permission";
					return "FALSE - " + retmessage;
				}
			}
			catch (ApplicationException ex) 
			{
				retmessage = ex.Source + " - " + ex.Message;
				return "FALSE - " + retmessage;
			}

			// Only "0" or "1" is accepted. Anything else throws a client SOAP fault before the
			// company database is touched.
			if (!accountType.Equals("1") && !accountType.Equals("0"))
			{
				throw new SoapException("Invalid Account Type.", SoapException.ClientFaultCode);
			}

			if(sLoginUser.Trim().Equals(""))
				sLoginUser="WEB USER";

			this.InitalizeCompDB(sLoginComp); // This has to be the first since it also initialize db,db_Comp, and db_data

			_LoginComp = sLoginComp;
			MelveZo.User.strLoggedInCompanyCode = sLoginComp;

			if(cust.Equals(""))
				cust="0";
			if (site.Equals(""))
				site = "0";


			// Create and fill the TxCreditCardInfo object with all of the appropriate data
			TxObjects.TxCreditCardInfo info = TxCreditCardInfo.CreateNewDebitCardInfo(Int32.Parse(cust),Int32.Parse(site),accountNumber,bankName,routingNumber,"",accountType,true);

			// Load the properties that we have in the TxCreditCardInfo object
			info.Address = address;
			info.CardNumber = accountNumber;
			info.City = city;
			info.Email = email;
			info.FirstName=firstName;
			info.LastName=lastName;
			info.PhoneNumber=phoneNumber;
			info.ZipPostalCode=postalCode;
			info.BankAccountType=accountType;
			// The account name is built as "Last, First", for example "Smith, Ann". When both
			// names are blank the result ", " is cleared below.
			info.BankAccountName= lastName + ", " + firstName;
			
			//Account Name for Db must only be 50 characters or less
			if(info.BankAccountName == ", ")
			    info.BankAccountName = "";
			// The stored name is limited to 50 characters. A 60-character name keeps its first 50.
			if(info.BankAccountName.Length >50)
                info.BankAccountName = info.BankAccountName.Remove(50);

			info.BankName=bankName;
			info.BankRoutingNumber=routingNumber;
			info.DateOfBirth=birthDate;
			info.DriverLicense=driversLicense;
			// A blank license state or a blank address state defaults to "AL", and a blank country
			// to "USA".
			info.DriverProvince = (string.IsNullOrWhiteSpace(driverStateProv) ? "AL" : driverStateProv);
			info.StateProvince = (string.IsNullOrWhiteSpace(stateProv) ? "AL" : stateProv);
			info.Country = (string.IsNullOrWhiteSpace(country) ? "USA" : country);

			info.ChargeType = chargeType;
			info.Active = bActive;

			//Save New Account Information
			bool bSaved = info.SaveDebitCardInfo(ref retmessage);
			// The account is saved before any debit. A failed save returns without contacting the
			// gateway.
			if (!bSaved) 
			{
				return "FALSE - " + retmessage;
			}

			PayBalanceWithAchAuthorization(info,ref retmessage,alSelectedInvc,Int32.Parse(cust),Int32.Parse(site));

			return retmessage;
		}

		/// <summary>
		/// Pay selected Invoices using the provided Credit Card information.
		/// </summary>
		/// <param name="sLoginComp">Company Code [2 characters]</param>
		/// <param name="sLoginUser">User ID [10 characters unpadded]</param>
		/// <param name="cust">Customer Number [10 digits, unpadded]</param>
		/// <param name="site">Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>
		/// <param name="cardType">Credit Card Types defined in Code Maintenance</param>
		/// <param name="cardNumber">Credit Card Number [16 digits]</param>
		/// <param name="expirationMonth">Credit Card Expiration Month [2 digits]</param>
		/// <param name="expirationYear">Credit Card Expiration Year [2 digits]</param>
		/// <param name="cvv2Data">CVV2 Number [The CVV2 Number is not stored]</param>
		/// <param name="chargeType">Charge Type ['V' = Variable Recurring, 'F' = Fixed Recurring, 'S' = Single Charge]</param>
		/// <param name="firstName">First Name of Card Holder</param>
		/// <param name="lastName">Last Name of Card Holder</param>
		/// <param name="address">Address of Card Holder</param>
		/// <param name="city">City of Card Holder</param>
		/// <param name="stateProv">State or Province of Card Holder</param>
		/// <param name="country">Country of Card Holder</param>
		/// <param name="postalCode">Postal or Zip Code of Card Holder</param>
		/// <param name="phoneNumber">Phone Number of Card Holder</param>
		/// <param name="email">Email of Card Holder</param>
		/// <param name="bActive">Active flag ['True'= Overwrite Existing Card (or Save As New Card if none), 'False'= Save As Historic Card]</param>
		/// <param name="strSelectedInvc">Invoice Numbers to be paid [In a string]</param>
		/// <returns>Return Message ['TRUE - xxx' means the successful transaction ,
		///                          'FALSE - xxx' means the failed transaction followed by reason/gateway resonse]</returns>
		[WebMethod(Description="\r\n        <summary>\r\n         Pay selected Invoices using the provided Credit Card information.\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <param name='sLoginUser'>User ID [10 characters unpadded]</param>\r\n        <param name='cust'>Customer Number [10 digits, unpadded]</param>\r\n        <param name='site'>Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>\r\n        <param name='cardType'>Credit Card Types defined in Code Maintenance</param>\r\n        <param name='cardNumber'>Credit Card Number [16 digits]</param>\r\n        <param name='expirationMonth'>Credit Card Expiration Month [2 digits]</param>\r\n        <param name='expirationYear'>Credit Card Expiration Year [2 digits]</param>\r\n        <param name='cvv2Data'>CVV2 Number [The CVV2 Number is not stored]</param>\r\n        <param name='chargeType'>Charge Type ['V' = Variable Recurring, 'F' = Fixed Recurring, 'S' = Single Charge]</param>\r\n        <param name='firstName'>First Name of Card Holder</param>\r\n        <param name='lastName'>Last Name of Card Holder</param>\r\n        <param name='address'>Address of Card Holder</param>\r\n        <param name='city'>City of Card Holder</param>\r\n        <param name='stateProv'>State or Province of Card Holder</param>\r\n        <param name='country'>Country of Card Holder</param>\r\n        <param name='postalCode'>Postal or Zip Code of Card Holder</param>\r\n        <param name='phoneNumber'>Phone Number of Card Holder</param>\r\n        <param name='email'>Email of Card Holder</param>\r\n        <param name='bActive'>Active flag ['True'= Overwrite Existing Card (or Save As New Card if none), 'False'= Save As Historic Card]</param>\r\n        <param name='strSelectedInvc'>Invoice Numbers to be paid [In a string]</param>\r\n        <returns>Return Message ['TRUE - xxx' means the successful transaction ,\r\n                                 'FALSE - xxx' means the failed transaction followed by reason/gateway resonse]</returns>")]
		[SoapHeader("token", Direction = SoapHeaderDirection.In)]
		public string PayByNewCreditCardByInvoiceString(string sLoginComp, string sLoginUser, string cust, string site,string cardType,string cardNumber,string expirationMonth,string expirationYear,string cvv2Data,string chargeType
			,string firstName,string lastName,string address,string city,string stateProv,string country,string postalCode,string phoneNumber,string email, bool bActive,string strSelectedInvc)
		{
			// The invoice string is split on '|' and ';' and passed to the ArrayList overload
			// unchanged.
			ArrayList alSelectedInvoice = ConvertStringToArrayList(strSelectedInvc,'|',';');
			return this.PayByNewCreditCard(sLoginComp,sLoginUser,cust,site,cardType,cardNumber,expirationMonth,expirationYear,cvv2Data,chargeType
				,firstName,lastName,address,city,stateProv,country,postalCode,phoneNumber,email,bActive,alSelectedInvoice);

		}

		/// <summary>
		/// Get global payment convenience fee
		/// </summary>
		/// <param name="sLoginComp">Company Code [2 characters]</param>
		/// <param name="token">Card Token</param>		
		/// <param name="amount">Payment Amount</param>
		/// <returns>True or False</returns>
		[WebMethod(Description="\r\n        <summary>\r\n         Get global payment convenience fee\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <param name='token'>Card Token</param>\r\n        <param name='amount'>Payment Amount</param>\r\n        <returns>True or False</returns>")]
		[SoapHeader("token", Direction = SoapHeaderDirection.In)]
		public decimal GetConvenienceFee(string sLoginComp, string token, decimal amount)
		{
			// -1 marks an unauthorized call, so it can be told apart from a zero fee.
			if (!IsAuthorized("~~")) 
			{
				return -1;
			}

			this.InitalizeCompDB(sLoginComp);
			var glob = new TxGlobalPayment();
			// .Result blocks until the gateway answers. A failure arrives as an AggregateException
			// and the client sees a SOAP fault.
			var fee = glob.GetConvenienceFeeAsync(token, amount).Result;

			return fee;
		}

		/// <summary>
		/// Gets the global payment page URL for adding a new ACH account
		/// </summary>
		/// <param name="sLoginComp">Company Code [2 characters]</param>
		/// <param name="returnUrl">URL to return to after the account is added</param>
		/// <returns>Global payment page URL</returns>
		[WebMethod(Description="\r\n        <summary>\r\n         Post payment to selected Invoices\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <param name='companyReference'>External Company Reference [10 characters]</param>\r\n        <param name='cust'>Customer Number [int]</param>\r\n        <param name='invoiceNumber'>Invoice Number to be paid</param>        \r\n        <param name='amount'>Payment Amount</param>\r\n        <param name='paymentType'>Payment Type Codes defined in Code Maintenance</param>\r\n        <param name='paymentDate'>Payment Date</param>\r\n        <returns>True or False</returns>")]
		[SoapHeader("token", Direction = SoapHeaderDirection.In)]
		public string AddNewACHGlobalPayment(string sLoginComp, string returnUrl)
		{
			if (!IsAuthorized("~~"))
			{
				return null;
			}

			this.InitalizeCompDB(sLoginComp);
			var glob = new TxGlobalPayment();			
			// Only bank payment methods are offered on the hosted page.
			var methods = new HashSet<PaymentMethod>(new PaymentMethod[] {
				PaymentMethod.EFT,
				PaymentMethod.ACH,
				PaymentMethod.CHECKING
			});
			// .Result blocks the request thread until the hosted-page URL is returned.
			return glob.GetNewCardUrl(returnUrl, methods).Result;
		}

		/// <summary>
		/// Gets the global payment page URL for adding a new credit card
		/// </summary>
		/// <param name="sLoginComp">Company Code [2 characters]</param>
		/// <param name="returnUrl">URL to return to after the card is added</param>
		/// <returns>Global payment page URL</returns>
		[WebMethod(Description="\r\n        <summary>\r\n         Post payment to selected Invoices\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <param name='companyReference'>External Company Reference [10 characters]</param>\r\n        <param name='cust'>Customer Number [int]</param>\r\n        <param name='invoiceNumber'>Invoice Number to be paid</param>        \r\n        <param name='amount'>Payment Amount</param>\r\n        <param name='paymentType'>Payment Type Codes defined in Code Maintenance</param>\r\n        <param name='paymentDate'>Payment Date</param>\r\n        <returns>True or False</returns>")]
		[SoapHeader("token", Direction = SoapHeaderDirection.In)]
		public string AddNewCreditCardGlobalPayment(string sLoginComp, string returnUrl)
		{
			if (!IsAuthorized("~~"))
			{
				return null;
			}

			this.InitalizeCompDB(sLoginComp);
			var glob = new TxGlobalPayment();
			// Only card payment methods are offered on the hosted page.
			var methods = new HashSet<PaymentMethod>(new PaymentMethod[] {
				PaymentMethod.CREDIT,
				PaymentMethod.VISA,
				PaymentMethod.MASTERCARD,
				PaymentMethod.AMEX
			});
			return glob.GetNewCardUrl(returnUrl, methods).Result;
		}

		/// <summary>
		/// Pay selected Invoices using the provided Credit Card information.
		/// </summary>
		/// <param name="sLoginComp">Company Code [2 characters]</param>
		/// <param name="sLoginUser">User ID [10 characters unpadded]</param>
		/// <param name="cust">Customer Number [10 digits, unpadded]</param>
		/// <param name="site">Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>
		/// <param name="cardType">Credit Card Types defined in Code Maintenance</param>
		/// <param name="cardNumber">Credit Card Number [16 digits]</param>
		/// <param name="expirationMonth">Credit Card Expiration Month [2 digits]</param>
		/// <param name="expirationYear">Credit Card Expiration Year [2 digits]</param>
		/// <param name="chargeType">Charge Type ['V' = Variable Recurring, 'F' = Fixed Recurring, 'S' = Single Charge]</param>
		/// <param name="bActive">Active flag ['True'= Overwrite Existing Card (or Save As New Card if none), 'False'= Save As Historic Card]</param>
		/// <param name="alSelectedInvc">Invoice Numbers to be paid [In an ArrayList]</param>
		/// <param name="token">Card Token</param>
		/// <returns>Return Message ['TRUE - xxx' means the successful transaction ,
		///                          'FALSE - xxx' means the failed transaction followed by reason/gateway resonse]</returns>
		[WebMethod(Description="\r\n        <summary>\r\n         Pay selected Invoices using the provided Credit Card information.\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <param name='sLoginUser'>User ID [10 characters unpadded]</param>\r\n        <param name='cust'>Customer Number [10 digits, unpadded]</param>\r\n        <param name='site'>Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>\r\n        <param name='cardType'>Credit Card Types defined in Code Maintenance</param>\r\n        <param name='cardNumber'>Credit Card Number [16 digits]</param>\r\n        <param name='expirationMonth'>Credit Card Expiration Month [2 digits]</param>\r\n        <param name='expirationYear'>Credit Card Expiration Year [2 digits]</param>\r\n        <param name='cvv2Data'>CVV2 Number [The CVV2 Number is not stored]</param>\r\n        <param name='chargeType'>Charge Type ['V' = Variable Recurring, 'F' = Fixed Recurring, 'S' = Single Charge]</param>\r\n        <param name='firstName'>First Name of Card Holder</param>\r\n        <param name='lastName'>Last Name of Card Holder</param>\r\n        <param name='address'>Address of Card Holder</param>\r\n        <param name='city'>City of Card Holder</param>\r\n        <param name='stateProv'>State or Province of Card Holder</param>\r\n        <param name='country'>Country of Card Holder</param>\r\n        <param name='postalCode'>Postal or Zip Code of Card Holder</param>\r\n        <param name='phoneNumber'>Phone Number of Card Holder</param>\r\n        <param name='email'>Email of Card Holder</param>\r\n        <param name='bActive'>Active flag ['True'= Overwrite Existing Card (or Save As New Card if none), 'False'= Save As Historic Card]</param>\r\n        <param name='alSelectedInvc'>Invoice Numbers to be paid [In an ArrayList]</param>\r\n        <returns>Return Message ['TRUE - xxx' means the successful transaction ,\r\n                                 'FALSE - xxx' means the failed transaction followed by reason/gateway resonse]</returns>")]
		[SoapHeader("token", Direction = SoapHeaderDirection.In)]
		public string PayByNewCreditCardToken(string sLoginComp, string sLoginUser, string cust, string site,string cardType,string cardNumber,string expirationMonth,string expirationYear,string chargeType
			,bool bActive,ArrayList alSelectedInvc, string token)
		{
			// Saves a card known only by its gateway token and then charges the selected invoices.
			// No CVV2 or billing fields are taken.
			string retmessage="";

			try
			{
				if (!IsAuthorized("~~")) 
				{
					retmessage = "No web service permission";
					return "FALSE - " + retmessage;
				}
			}
			catch (ApplicationException ex) 
			{
				retmessage = ex.Source + " - " + ex.Message;
				return "FALSE - " + retmessage;
			}

			if(sLoginUser.Trim().Equals(""))
				sLoginUser="WEB USER";

			this.InitalizeCompDB(sLoginComp); // This has to be the first since it also initialize db,db_Comp, and db_data

			_LoginComp = sLoginComp;
			MelveZo.User.strLoggedInCompanyCode = sLoginComp;

			if(cust.Equals(""))
				cust="0";
			if (site.Equals(""))
				site = "0";

			// Create and fill the TxCreditCardInfo object with all of the appropriate data
			TxObjects.TxCreditCardInfo info = TxCreditCardInfo.CreateNewCreditCardInfoToken(Int32.Parse(cust),Int32.Parse(site),cardType,cardNumber.PadLeft(16,'*'),expirationMonth.PadLeft(2,'0'),expirationYear,chargeType,token);
			// The card number above was left-padded to 16 with '*', so "1111" is stored as
			// "************1111". The month was padded to two digits, so "3" becomes "03". Because
			// of the '*' padding the number could not pass the all-digits test in
			// ValidateCreditCardNumberFormat, and no format check runs on this path.
			info.Active = bActive;

			//Save Credit Payment Information
			bool bSaved = info.SaveCreditCardInfo(ref retmessage);
			if (!bSaved) 
			{
				return "FALSE - " + retmessage;
			}

			PayBalanceWithCCAuthorization(info,ref retmessage,alSelectedInvc,Int32.Parse(cust),Int32.Parse(site));

			return retmessage;
		}

		/// <summary>
		/// Pay selected Invoices using the provided ACH information.
		/// </summary>
		/// <param name="sLoginComp">Company Code [2 characters]</param>
		/// <param name="sLoginUser">User ID [10 characters unpadded]</param>
		/// <param name="cust">Customer Number [10 digits, unpadded]</param>
		/// <param name="site">Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>
		/// <param name="chargeType">Charge Type ['V' = Variable Recurring, 'F' = Fixed Recurring, 'S' = Single Charge]</param>
		/// <param name="bActive">Active flag ['True'= Overwrite Existing Card (or Save As New Card if none), 'False'= Save As Historic Card]</param>
		/// <param name="alSelectedInvc">Invoice Numbers to be paid [In an ArrayList]</param>
		/// <param name="accountNumber">Card Number</param>
		/// <param name="accountType">Bank Account Type [0 = Checking, 1 = Saving]</param>
		/// <param name="token">Card Token</param>
		/// <returns>Return Message ['TRUE - xxx' means the successful transaction ,
		///                          'FALSE - xxx' means the failed transaction followed by reason/gateway resonse]</returns>
		[WebMethod(Description="\r\n        <summary>\r\n         Pay selected Invoices using the provided ACH information.\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <param name='sLoginUser'>User ID [10 characters unpadded]</param>\r\n        <param name='cust'>Customer Number [10 digits, unpadded]</param>\r\n        <param name='site'>Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>\r\n        <param name='chargeType'>Charge Type ['V' = Variable Recurring, 'F' = Fixed Recurring, 'S' = Single Charge]</param>\r\n        <param name='firstName'>First Name of Card Holder</param>\r\n        <param name='lastName'>Last Name of Card Holder</param>\r\n        <param name='address'>Address of Card Holder</param>\r\n        <param name='city'>City of Card Holder</param>\r\n        <param name='stateProv'>State or Province of Card Holder</param>\r\n        <param name='country'>Country of Card Holder</param>\r\n        <param name='postalCode'>Postal or Zip Code of Card Holder</param>\r\n        <param name='phoneNumber'>Phone Number of Card Holder</param>\r\n        <param name='email'>Email of Card Holder</param>\r\n        <param name='bActive'>Active flag ['True'= Overwrite Existing Card (or Save As New Card if none), 'False'= Save As Historic Card]</param>\r\n        <param name='alSelectedInvc'>Invoice Numbers to be paid [In an ArrayList]</param>\r\n        <param name='accountNumber'>Card Number</param>\r\n        <param name='bankName'>Bank Name</param>\r\n        <param name='accountType'>Bank Account Type [0 = Checking, 1 = Saving]</param>\r\n        <param name='routingNumber'>Banking Route Number</param>\r\n        <param name='birthDate'>Date of Birth</param>\r\n        <param name='driversLicense'>License Number</param>\r\n        <param name='driverStateProv'>License State</param>\r\n        <returns>Return Message ['TRUE - xxx' means the successful transaction ,\r\n                                 'FALSE - xxx' means the failed transaction followed by reason/gateway resonse]</returns>")]
		[SoapHeader("token", Direction = SoapHeaderDirection.In)]
		public string PayByNewAchToken(string sLoginComp, string sLoginUser, string cust, string site, string chargeType,
            bool bActive,ArrayList alSelectedInvc,
			string accountNumber, string accountType, string token)
		{
			// Saves a bank account known only by its gateway token and then debits the selected
			// invoices.
			string retmessage="";

			try
			{
				if (!IsAuthorized("~~")) 
				{
					retmessage = "No web service permission";
					return "FALSE - " + retmessage;
				}
			}
			catch (ApplicationException ex) 
			{
				retmessage = ex.Source + " - " + ex.Message;
				return "FALSE - " + retmessage;
			}

			// Only "0" or "1" is accepted. Anything else throws a client SOAP fault before the
			// company database is touched.
			if (!accountType.Equals("1") && !accountType.Equals("0"))
			{
				throw new SoapException("Invalid Account Type.", SoapException.ClientFaultCode);
			}

			if(sLoginUser.Trim().Equals(""))
				sLoginUser="WEB USER";

			this.InitalizeCompDB(sLoginComp); // This has to be the first since it also initialize db,db_Comp, and db_data

			_LoginComp = sLoginComp;
			MelveZo.User.strLoggedInCompanyCode = sLoginComp;

			if(cust.Equals(""))
				cust="0";
            if (site.Equals(""))
                site = "0";


			// Create and fill the TxCreditCardInfo object with all of the appropriate data
			TxObjects.TxCreditCardInfo info = TxCreditCardInfo.CreateNewDebitCardInfoToken(Int32.Parse(cust), Int32.Parse(site), accountNumber.PadLeft(10, '*'), accountType, true, token);
            // Padding to ten characters with '*' turns "6789" into "******6789". That keeps the
            // last-four Substring in the payment memo in range for short account numbers.
            info.CardNumber = accountNumber.PadLeft(10, '*');
			info.BankAccountType=accountType;

			info.ChargeType = chargeType;
			info.Active = bActive;

			//Save New Account Information
			bool bSaved = info.SaveDebitCardInfo(ref retmessage);
			if (!bSaved) 
			{
				return "FALSE - " + retmessage;
			}

			PayBalanceWithAchAuthorization(info,ref retmessage,alSelectedInvc,Int32.Parse(cust),Int32.Parse(site));

			return retmessage;
		}

		/// <summary>
		/// Determines whether the company's merchant uses the global payment gateway
		/// </summary>
		/// <param name="sLoginComp">Company Code [2 characters]</param>
		/// <returns>True if the global payment gateway is used</returns>
		[WebMethod(Description="\r\n        <summary>\r\n         Post payment to selected Invoices\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <param name='companyReference'>External Company Reference [10 characters]</param>\r\n        <param name='cust'>Customer Number [int]</param>\r\n        <param name='invoiceNumber'>Invoice Number to be paid</param>        \r\n        <param name='amount'>Payment Amount</param>\r\n        <param name='paymentType'>Payment Type Codes defined in Code Maintenance</param>\r\n        <param name='paymentDate'>Payment Date</param>\r\n        <returns>True or False</returns>")]
		[SoapHeader("token", Direction = SoapHeaderDirection.In)]
		public bool IsGlobalPayment(string sLoginComp)
		{
			if (!IsAuthorized("~~"))
			{
				return false;
			}

			this.InitalizeCompDB(sLoginComp);
			var company = new TxCompany(true, true);
			// True only when a MERCHANT row with the company's MerchantId carries gateway 9999.
			// Any other count, including 0, gives false.
			var isGlobal = (int)db_Data.ExcuteScalar("select COUNT(*) from MERCHANT WHERE MERCHANT_ID = " + company.MerchantId + " and MERCHANT_GTW = 9999") > 0;

			return isGlobal;
		}

		private bool ValidateCreditCardNumberFormat(string type, string number)
		{
			bool bReturn = false;

			// trim the type and revert to uppercase
			string sType = type.ToUpper().Trim();

			string sCardType = "";
			string sCardNumber = number;

			//	Purpose - Credit Card FieldVerification and Notification
			//	- account setting 'Validate Credit card number' has been made a system level setting
			if (!MelveZo.User.UseCreditCardFormatVerification)
			{
				// When the system-level setting is off, every number is accepted, including
				// non-digits.
				return true;
			}


			// Any non-digit, such as a space, a dash or '*', fails the check before the card type
			// is looked up.
			if (!MelveZo.CommonUtility.IsAllDigits(sCardNumber))
				return bReturn;

			// retrieve all the card types
			string strQuery = "SELECT * FROM CCCODES WHERE CCCODES_TYPE = 'C' AND CCCODES_CODE='" + sType.Replace("'", "''") + "'";
			// The code is uppercased, trimmed and quote-doubled before use. A code with no CCCODES
			// row of type 'C' fails the check instead of passing it.
			DataView dvCodes = db_Data.GetDataView(strQuery, "CCCODES");
			if (dvCodes.Count > 0) 
			{
				sCardType = dvCodes[0]["CCCODES_DESC"].ToString().ToUpper().Trim();
			}
			else
				return false; // no card type defined, then nothing to validate against

			// Branches match on words inside the type description, and the first match wins. A
			// description that contains both "AMEX" and "VISA" gets the American Express rules.
			if (sCardType.Contains("AMERICAN EXPRESS") || sCardType.Contains("AMEX"))
			{
				bReturn = ((sCardNumber.StartsWith("34") || sCardNumber.StartsWith("37")) && (sCardNumber.Length == 15));
			}
			else if (sCardType.Contains("DINERS CLUB"))
			{
				// Diners Club numbers are 14 digits starting 300–305 or 36. The same branch
				// accepts 16-digit numbers starting 54, which are labeled Carte Blanche.
				bReturn = (((sCardNumber.StartsWith("300") || sCardNumber.StartsWith("301") ||
					sCardNumber.StartsWith("302") || sCardNumber.StartsWith("303") ||
					sCardNumber.StartsWith("304") || sCardNumber.StartsWith("305") ||sCardNumber.StartsWith("36")) 
					&& (sCardNumber.Length == 14)) || /* Diners Club */
					(sCardNumber.StartsWith("54") && (sCardNumber.Length == 16))); /* Carte Blanche */
			}
			else if (sCardType.Contains("DISCOVER"))
			{
				int i = -1;
				// i stays -1 for numbers of six digits or fewer. The length-16 rule rejects those
				// anyway.
				if (sCardNumber.Length > 6)
					i = int.Parse(sCardNumber.Substring(0,6));

				// Example: "6221260000000000" starts with 622126, inside 622126–622925, and has 16
				// digits, so it passes.
				bReturn = ((sCardNumber.StartsWith("6011") || sCardNumber.StartsWith("644") ||
					sCardNumber.StartsWith("645") || sCardNumber.StartsWith("646") ||
					sCardNumber.StartsWith("647") || sCardNumber.StartsWith("648") ||
					sCardNumber.StartsWith("649") ||sCardNumber.StartsWith("65") ||
					((i >= 622126) && (i <= 622925))) && (sCardNumber.Length == 16)); /* Discover Note - only the first 6 digits are validated */
			}
			else if (sCardType.Contains("JCB"))
			{
				int i = -1;
				if (sCardNumber.Length > 4)
					i = int.Parse(sCardNumber.Substring(0,4));

				// The first four digits must fall in 3528–3589 and the length must be 16. Example:
				// 3530 followed by 12 more digits passes.
				bReturn = (((i >= 3528) && (i <= 3589)) && (sCardNumber.Length == 16)); /* JCB */
			} 
			else if (sCardType.Contains("MASTERCARD"))
			{
				// Any number starting 51–55 or 22–27 with 16 to 19 digits passes. Example:
				// "2221000000000009" passes.
				bReturn = ((sCardNumber.StartsWith("51") || sCardNumber.StartsWith("52") ||
					sCardNumber.StartsWith("53") ||sCardNumber.StartsWith("54") ||
					sCardNumber.StartsWith("55") || sCardNumber.StartsWith("22") ||
					sCardNumber.StartsWith("23") || sCardNumber.StartsWith("24") ||
					sCardNumber.StartsWith("25") ||sCardNumber.StartsWith("26") ||
					sCardNumber.StartsWith("27")) &&
					(((sCardNumber.Length >= 16) && (sCardNumber.Length <= 19)))); /* Mastercard */
			}
			else if (sCardType.Contains("VISA") || sCardType.Contains("DELTA"))
			{
				// 13 to 16 digits starting with 4. A description containing "DELTA" gets the same
				// rule.
				bReturn = (sCardNumber.StartsWith("4") && (sCardNumber.Length >= 13) &&
					(sCardNumber.Length <= 16)); /* Visa, Visa - Delta, Visa - Electron */
			}
				// For custom payment methods that we don't have validation for
			else 
			{
				// A description that contains none of the words above, including other spellings
				// such as "MASTER CARD", is accepted without checks.
				bReturn= true; 
			}
			return bReturn;
		}

		private int PayBalanceWithCCOnFile(int cust,int site,ArrayList alSelectedInvc,ref string retmessage,string cvv2Data)
		{
			TxObjects.TxCreditCardInfo info=null;
			// Only an active card whose type is a CCCODES type 'C', with a non-empty number,
			// qualifies. It may belong to the requested site or be consolidated (site NULL).
			if (db_Company.GetRecordCount("CC02 join MELTEREN_DATA.dbo.CCCODES on CCCODES_CODE = CC02_TYPE WHERE CC02_ACTIVE = 1 AND CCCODES_TYPE = 'C' AND ISNULL(cc02_number,'') <> '' AND CC02_CUST = " + cust.ToString() + " AND (CC02_SITE = " + site.ToString() + " OR CC02_SITE IS NULL)") > 0) 
			{
				info = TxCreditCardInfo.LoadCreditCardInfo(cust,site);
				// The CVV2 is not on file, so the value supplied with this request is attached to
				// the loaded card.
				info.CVV2Data = cvv2Data;
			}
			else
			{
				retmessage = "FALSE - error - No credit card information available!";
				return 0;
			
			}

			return this.PayBalanceWithCCAuthorization(info,ref retmessage,alSelectedInvc,cust,site);
		}

		private int PayBalanceWithAchOnFile(int cust,int site,ArrayList alSelectedInvc,ref string retmessage)
		{
			TxObjects.TxCreditCardInfo info=null;
			// Same test as the card path, except that the account's type must be a CCCODES type
			// 'P'.
			if (db_Company.GetRecordCount("CC02 join MELTEREN_DATA.dbo.CCCODES on CCCODES_CODE = CC02_TYPE WHERE CC02_ACTIVE = 1 AND CCCODES_TYPE = 'P' AND ISNULL(cc02_number,'') <> '' AND CC02_CUST = " + cust + " AND (CC02_SITE = " + site + " OR CC02_SITE IS NULL)") > 0) 
			{
				info = TxCreditCardInfo.LoadCreditCardInfo(cust,site);
			}
			else
			{
				retmessage = "FALSE - error - No ACH information available!";
				return 0;
			
			}

			return this.PayBalanceWithAchAuthorization(info,ref retmessage,alSelectedInvc,cust,site);
		}
		private int PayBalanceWithAchAuthorization(TxObjects.TxCreditCardInfo info,ref string retmessage,ArrayList alSelectedInvc,int cust,int site)
		{
			bool sAdjRefNumber = false;
			decimal dAdjAmount=0.00M;
			string selectedInvoices="";
			string notFoundInvoices="";
			// Each selection row is an ArrayList. row[0] is the invoice number, or "O A" for on
			// account, row[1] is the amount and row[5] is the fee. Rows built by
			// ConvertStringToArrayList need at least six columns.
			foreach(ArrayList row in alSelectedInvc)
			{
				selectedInvoices+="'"+row[0].ToString().Trim().Replace("'","''")+"',";
				if(row[0].ToString().Trim() != "O A")
				{
					// The invoice must exist for exactly this customer and site. A consolidated
					// invoice is found only when site is 0.
					if(int.Parse(db_Company.ExcuteScalar("select count(*) from dm01 where DM01_INVC = '"+row[0].ToString().Trim().Replace("'","''")+"' and dm01_cust = "+cust+" and dm01_site = "+site).ToString())==0)
					{
						notFoundInvoices+="'"+row[0].ToString().Trim()+"',";
					}
				}
			}
			// All missing numbers are reported together. Example: "'1001','1002'".
			if(notFoundInvoices!="")
			{
				notFoundInvoices=notFoundInvoices.Substring(0,notFoundInvoices.Length-1);
				retmessage = "FALSE - error - Can not find invoice "+notFoundInvoices+", please review it.";
				return 0;
			}

			// The selection must hold at least one row. With none, selectedInvoices is empty and
			// Substring(0, -1) throws ArgumentOutOfRangeException.
			selectedInvoices=selectedInvoices.Substring(0,selectedInvoices.Length-1);
			string sqlChckInvcTotal=@"
	SELECT DM01_INVC, IsNull( IsNull(DM01_AMOUNT,0.00) + IsNull(P_TOTALA,0.00) - IsNull(P_TOTALP,0.00),0.00) AS INVTOTAL 
	FROM (select * from dm01 where DM01_INVC in ("+selectedInvoices+") and dm01_cust = "+cust+" and dm01_site = "+site+@" ) I 
	LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALA FROM dm01p  WHERE DM01P_TYPE = 'A' GROUP BY DM01P_LINK) P ON (I.DM01_ID=P.DM01P_LINK) 
	LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALP FROM dm01p  WHERE DM01P_TYPE = 'P' GROUP BY DM01P_LINK) Q ON (I.DM01_ID=Q.DM01P_LINK) ";
				
			DataSet dsChckInvcTotal = db_Company.GetDataSet(sqlChckInvcTotal);
			DataView dvChkInvcTotal = dsChckInvcTotal. Tables[0].DefaultView;
			foreach (DataRowView rowChkInvcTotal in dvChkInvcTotal)
			{
				// INVTOTAL = DM01_AMOUNT + 'A' adjustments - 'P' payments. Any selected invoice at
				// or below zero aborts the whole payment before the gateway is called.
				if( (decimal)rowChkInvcTotal["INVTOTAL"] <= 0.00M  && rowChkInvcTotal["DM01_INVC"].ToString().Trim() != "O A")
				{
					retmessage = "FALSE - error - Invoice "+rowChkInvcTotal["DM01_INVC"].ToString()+" has been paid in Full, please review it.";
					return 0;
				}
			}

			TxObjects.TxPETT pett = new TxPETT();
			// The period is taken from today's date. Without an open period nothing is charged.
			int iAccountingPeriodID = pett.GetOpenPeriodId(System.DateTime.Today);
			string sAccountingPeriodID = "";
			if (iAccountingPeriodID !=0 )
			{
				sAccountingPeriodID = iAccountingPeriodID.ToString();
			}
			else
			{
				retmessage = "FALSE - error - A current accounting period is required!";
				return 0;
			}

			int cclogid = 0;
			//Get Payment Method
			DataView dvCC21 = db_Company.GetDataView("SELECT * FROM CD21", "CD21");
			// Find below searches on the sort key, so this sort must stay CD21_CODE.
			dvCC21.Sort = "CD21_CODE";

			// Call the PayBalance Method on MelteRen Enterprise Class TxCheck
			TxCheck objTxCheck = null;
			try
			{
				// A failure to build the gateway object is turned into a FALSE message, so the
				// caller gets text instead of a SOAP fault.
				objTxCheck=new TxObjects.CreditCardProcessing.TxCheck();
			}
			catch (Exception ex)
			{
				retmessage = "FALSE - error - Loading IBizPay.dll - Details "+ex.Source+ " " + ex.Message;
				return 0;
			}
			// Find returns -1 when the card type has no CD21 row. That path ends with the "not
			// associated with a payment type" message and no charge.
			int iPaymentMethodRecNum = dvCC21.Find(info.CardType);
			string sPaymentMethod = "";
			string sMemo="";
			string sGateResp ="";
			string Adjcode="";
			string Adjreason="";
			// On the global payment gateway the fee from row[5] is added to each charged amount.
			// ACH never gets a rate-based fee.
			bool bccfee=(new TxObjects.TxCompany(true,true)).GatewayId==(int)TxGateWay.GlobalPayment;
			// In the ACH path only the GL account and adjustment reason are read from this query.
			// They label the row[5] fee adjustments.
			DataView dvCCProcFeeData = db_Company.GetDataView(@"
                SELECT isnull(cm04_applyccprocfee,CM03_APPLYCCPROCFEE) as ccprocfee,cm04_applyccprocfee,isnull(SY03_CCPROCFEERATE,0.00) as SY03_CCPROCFEERATE, 
                    sy03_ccprocfeeglaccount,sy03_ccprocfeeadjreason
                FROM CM03 
                LEFT OUTER JOIN MELTEREN_DATA.DBO.SY03 ON SY03_CODE='" + MelveZo.User.strLoggedInCompanyCode + @"'
                left outer join (select cm04_cust,cm04_site,cm04_applyccprocfee from cm04 where cm04_cust=" + cust.ToString() + " and cm04_site=" + site + ")cm04 on cm04_cust=cm03_cust\r\n                WHERE CM03_CUST=" + cust,"x");

			if(dvCCProcFeeData.Count>0)
			{
				Adjcode=dvCCProcFeeData[0]["sy03_ccprocfeeglaccount"].ToString();
				Adjreason=dvCCProcFeeData[0]["sy03_ccprocfeeadjreason"].ToString();
			}
            
			if (iPaymentMethodRecNum >=0)
			{
				List<TxObjects.CreditCardProcessing.TxCheck.Invoice> infrs = new List<TxObjects.CreditCardProcessing.TxCheck.Invoice>();
				JalreRa.PostPayments.CashLogBase objCashLogBase=new JalreRa.PostPayments.CashLogBase();
				foreach(ArrayList row in alSelectedInvc)
				{
					// An O A row is charged but not matched to any invoice. Its amount is posted
					// on account through SaveOnAccountWS after the cash posting.
					if (row[0].ToString().Trim() == "O A")
					{
						sAdjRefNumber = true;
						dAdjAmount =decimal.Parse(row[1].ToString());
                        if (bccfee)
                            dAdjAmount += decimal.Parse(row[5].ToString());                    
						// The on-account entry goes to the gateway under the fixed padded name " O
						// A      ". Every check for it elsewhere trims first and compares against
						// "O A".
						infrs.Add(new TxCheck.Invoice(" O A      ", dAdjAmount,decimal.Parse(row[5].ToString())));
					}
					else
					{
						var amt = decimal.Parse(row[1].ToString());
                        if (bccfee)
                            amt += decimal.Parse(row[5].ToString());                        
						infrs.Add(new TxCheck.Invoice(row[0].ToString(), amt, decimal.Parse(row[5].ToString())));
					}
				}
				
				sPaymentMethod = dvCC21[iPaymentMethodRecNum]["CD21_PMT"].ToString();
				sMemo = "";
				sGateResp = "";
				DataTable dtAdjX = null;
			
				//Get Dataview From selected invoice

				dtAdjX = GetOutstandingInvoicesList(_LoginComp,info.Customer.ToString(),info.Site.ToString(),"","");
				// The table holds every outstanding invoice of the customer. Unselected ones stay
				// in it with APPLIED at 0.00.
				foreach(DataRow row in dtAdjX.Rows)
				{
					foreach(ArrayList row2 in alSelectedInvc)
					{
						// The comparison is exact and untrimmed, so the caller's invoice number
						// must match DM01_INVC character for character. A number listed twice adds
						// both amounts into APPLIED, plus both fees on the global gateway.
						if(row["dm01_invc"].ToString() == row2[0].ToString() && row2[0].ToString().Trim() != "O A")
						{
							// On the global gateway the row[5] fee is added to APPLIED, so the
							// posted amount equals the charged amount.
							row["APPLIED"] = decimal.Parse(row["APPLIED"].ToString())+decimal.Parse(row2[1].ToString())+(bccfee ? decimal.Parse(row2[5].ToString()) : 0.00M);
						}
					}
				}
				// The edits are committed so that every row reaches SaveCashWS in the Unchanged
				// state.
				dtAdjX.AcceptChanges();
				
				// The gateway debit runs before anything is posted. From here on retmessage
				// already reads TRUE, and it stays TRUE even if posting below fails. That case
				// shows up only as the OPERROR row and the notification mail, never in the return
				// value.
				if (objTxCheck.Authorize(info, infrs,"", ref sMemo))
				{
					sGateResp = sMemo;
					// The memo masks the account down to its last four characters and caps at 40.
					// Example: twelve '*', four digits and ':' use 17 characters, leaving 23 for
					// the gateway reply. CardNumber must be at least four characters, otherwise
					// Substring throws.
					sMemo = "************" + info.CardNumber.Substring(info.CardNumber.Length - 4, 4) + ":" + sMemo.Replace("TransactionID: ","");
					if(sMemo.Length > 40)
						sMemo = sMemo.Substring(0,40);
					retmessage = "TRUE - " + sGateResp;
				


					////Call the Paycashlog method in cashPostingbase
					//					0				CHK#	- Check number
					//					1				MEMO	- Comment
					//					2				REFR	- Reference
	                
					bool bSaveCashlog =false;
					// Any exception from cash posting, adjustments or on-account posting counts as
					// a failed post and triggers the notification below.
					try
					{
						bSaveCashlog = objCashLogBase.SaveCashWS("R", dtAdjX, System.DateTime.Today, sPaymentMethod, sMemo, 0.00M,sAccountingPeriodID) >0;
						DataTable dtAdj = new DataTable("adj");
						dtAdj.Columns.Add(new DataColumn("REFR",typeof(string)));
						dtAdj.Columns.Add(new DataColumn("GLNU",typeof(string)));
						dtAdj.Columns.Add(new DataColumn("DM01_ID",typeof(Int32)));
						dtAdj.Columns.Add(new DataColumn("DM01_CUST",typeof(Int32)));
						dtAdj.Columns.Add(new DataColumn("DM01_SITE",typeof(Int32)));
						dtAdj.Columns.Add(new DataColumn("DM01_INVC",typeof(string)));
						dtAdj.Columns.Add(new DataColumn("APPLIED",typeof(decimal)));
	                    
						decimal totalcharge=0.00M;
						foreach(TxCheck.Invoice objInvoice in infrs)
						{
							totalcharge+=objInvoice.Fee;
						}
	                    		
						// Fees come only from row[5], which is filled when the caller passes one.
						// The total is summed first so that no adjustment table work happens when
						// every fee is zero.
						if(totalcharge > 0)                    
						{
							foreach(DataRow drInvoice in dtAdjX.Rows)
	                			
							{
								TxCheck.Invoice[] objInvoice;
								// The gateway invoice number is compared untrimmed with DM01_INVC,
								// ignoring case. Only the first match supplies the fee, so an
								// invoice selected twice books its fee once here even though it
								// was charged twice.
								objInvoice=infrs.Where(invoice => invoice.invoice.Equals(drInvoice["DM01_INVC"].ToString(),System.StringComparison.OrdinalIgnoreCase)).ToArray();
								if(objInvoice.Length>0)
								{
									TxCheck.Invoice inv=objInvoice.First();
									if(inv.Fee!=0)
									{
										DataRow drinv=dtAdj.NewRow();
										// The reference shows the fee formatted as currency in the
										// current culture, for example "$2.95 Credit Card
										// Processing Fee".
										drinv["REFR"]=inv.Fee.ToString("C")+" Credit Card Processing Fee";
										drinv["GLNU"]=Adjcode;
										drinv["DM01_ID"]=Convert.ToInt32(drInvoice["DM01_ID"]);
										drinv["dm01_cust"] = cust;
										drinv["dm01_site"] = site; 
										drinv["dm01_invc"]=drInvoice["DM01_INVC"].ToString();
										drinv["applied"]=inv.Fee;
										dtAdj.Rows.Add(drinv);

									}								
								}
							}
						}    
						if (dtAdj.Rows.Count > 0)
						{
							// The fee adjustments use the reason and GL account read from the fee
							// settings above.
							SaveAdjustments(dtAdj,Adjreason,System.DateTime.Today,sAccountingPeriodID); 
						}
	  
	  
						

						if (sAdjRefNumber)
						{
							bSaveCashlog = objCashLogBase.SaveOnAccountWS("R",info.Customer,info.Site,System.DateTime.Today,sPaymentMethod,sMemo, dAdjAmount,sAccountingPeriodID) >0;
						}
					}
					catch (Exception)
					{
						bSaveCashlog = false;
					}
					
					//Send the Erroring Transaction via email, so the CSR can log into the system to add the transaction
					if (!bSaveCashlog)
					{
						// The OPERROR row is keyed by the gateway log id and lists every amount
						// that went unrecorded. Any exception in this block is only written to the
						// error log, and the caller still receives TRUE.
						try
						{
							//Get User Email from OP Table
							string sgetEmail=@"Select top 1 OPACCOUNT_EMAIL from OPAccount
                                inner join OPACCESS on OPACCESS.OPACCESS_LINK=OPAccount.OPACCOUNT_ID
                                where OPACCESS_CUST="+ cust + " and OPACCESS_SITE=" + site + @" and 
                                OPACCESS_COMP='"+MelveZo.User.strLoggedInCompanyCode+@"' 
                                order by OPACCESS_ACTIVEDTE DESC";
						
							string Email=db_Data.ExcuteScalar(sgetEmail).ToString();

							//Looging the Error Transaction in the Database
							string msql= "insert into OPERROR (OPERROR_CCLOGID,OPERROR_USEREMAIL,OPERROR_SUBMITTIME) values("+objTxCheck.LogID+",'"+Email.Replace("'","''")+"',GETDATE())";
							db_Company.ExecuteSqlNonQuery(msql);

							StringBuilder strBuilder = new StringBuilder();
							foreach(DataRow drv in dtAdjX.Rows)
							{
								strBuilder.AppendLine(string.Format("{0}: {1:C}",drv["DM01_INVC"],decimal.Parse(drv["APPLIED"].ToString())));
							}
							string sSubject = string.Format("Payment processed but failed to post in Melteren - ({0}-{1})",cust,site);
							string sBody = string.Format(@"The following transaction failed to post to Melteren: 
                                    Company Code: {0}
                                    Customer: {1}
                                    Site: {2}
                                    {3} 

                                    The following invoice transactions were not recorded in Melteren: 

                                    {4}"
								,MelveZo.User.strLoggedInCompanyCode, cust, site, sGateResp,strBuilder);

							DataView dvMailGroup = db_Data.GetDataView("select MAILGROUPS_ID, MAILGROUPS_NAME from mailgroups where MAILGROUPS_OPERRORNOTIFY = 1", "Group");
							DataView dvMailUser = db_Data.GetDataView("select USER_CODE, ISNULL(USER_LNAME,'') + ', ' + ISNULL(USER_FNAME,'') as [USER_NAME] from MELTEREN_DATA.DBO.[user] where USER_OPERRORNOTIFY = 1", "Group");


							// Groups appear as "[Name]" and users as "Last, First", all joined
							// with "; ".
							string recipients = String.Join("; ", dvMailGroup.Cast<System.Data.DataRowView>().Select(dataRow => "[" + dataRow["MAILGROUPS_NAME"] + "]").Concat(dvMailUser.Cast<System.Data.DataRowView>().Select(dataRow => dataRow["USER_NAME"].ToString())).ToArray());

							TxMailMessage email = new TxMailMessage(sBody, sSubject) { SendEmail = false, RecipientList = recipients };

							foreach (DataRowView mailGroup in dvMailGroup)
							{
								email.SendToGroup((int)mailGroup["MAILGROUPS_ID"]);
							}
							foreach (DataRowView emailUser in dvMailUser)
							{
								email.SendToUser(emailUser["USER_CODE"].ToString());
							}
							string sSql = "UPDATE OPERROR SET " +
								"OPERROR_USERSNOTIFIED = ?, " +
								"OPERROR_NOTIFICATIONTIME = GETDATE() WHERE OPERROR_CCLOGID = ?";
							db_Company.ExecuteSqlNonQuery(sSql, recipients, objTxCheck.LogID);

						}
						catch (Exception ex)
						{
							MelveZo.ErrorLogging.ErrorLogger objError = new ErrorLogger(ex);
							objError.Write("Web portal payment failure notification.");
						}
					}

				}
				else
				{
					retmessage = "FALSE - error - " + objTxCheck.ErrorMessage;
					return 0;
				}

				// One event per selected row, O A included. The event is written once the charge
				// succeeded, whether posting worked or not. Site 0 is logged as -1.
				foreach(ArrayList row in alSelectedInvc)
				{
				//Log the transaction event in Event Log table
				TxLog.WriteEventLog(TxLog.LogTypes.PaymentApplied, "Invoice '" + row[0].ToString() + "' has been paid on " + DateTime.Now.ToString(), cust, site==0? -1: site,-1,-1, "web_user"); }
			
				// A non-zero gateway log id marks success. Every earlier exit returns 0.
				cclogid= objTxCheck.LogID;
			}
			else
			{
				retmessage = "FALSE - error - card type is not associated with a payment type!";
				return 0;
			}

			return cclogid;
		}	
        
		private int PayBalanceWithCCAuthorization(TxObjects.TxCreditCardInfo info,ref string retmessage,ArrayList alSelectedInvc,int cust,int site)
		{

			bool sAdjRefNumber = false;
			decimal dAdjAmount=0.00M;
			string selectedInvoices="";
			string notFoundInvoices="";
			// Each selection row is an ArrayList. row[0] is the invoice number, or "O A" for on
			// account, row[1] is the amount and row[5] is the fee. Rows built by
			// ConvertStringToArrayList need at least six columns.
			foreach(ArrayList row in alSelectedInvc)
			{
				selectedInvoices+="'"+row[0].ToString().Trim().Replace("'","''")+"',";
				if(row[0].ToString().Trim() != "O A")
				{
					// The invoice must exist for exactly this customer and site. A consolidated
					// invoice is found only when site is 0.
					if(int.Parse(db_Company.ExcuteScalar("select count(*) from dm01 where DM01_INVC ='"+row[0].ToString().Trim().Replace("'","''")+"' and dm01_cust = "+cust+" and dm01_site = "+site).ToString())==0)
					{
						notFoundInvoices+="'"+row[0].ToString().Trim()+"',";
					}
				}
			}
			// All missing numbers are reported together. Example: "'1001','1002'".
			if(notFoundInvoices!="")
			{
				notFoundInvoices=notFoundInvoices.Substring(0,notFoundInvoices.Length-1);
				retmessage = "FALSE - error - Can not find invoice "+notFoundInvoices+", please review it.";
				return 0;
			}

			// The selection must hold at least one row. With none, selectedInvoices is empty and
			// Substring(0, -1) throws ArgumentOutOfRangeException.
			selectedInvoices=selectedInvoices.Substring(0,selectedInvoices.Length-1);
			string sqlChckInvcTotal=@"
	SELECT DM01_INVC, IsNull( IsNull(DM01_AMOUNT,0.00) + IsNull(P_TOTALA,0.00) - IsNull(P_TOTALP,0.00),0.00) AS INVTOTAL 
	FROM (select * from dm01 where DM01_INVC in ("+selectedInvoices+") and dm01_cust = "+cust+" and dm01_site = "+site+@" ) I 
	LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALA FROM dm01p  WHERE DM01P_TYPE = 'A' GROUP BY DM01P_LINK) P ON (I.DM01_ID=P.DM01P_LINK) 
	LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALP FROM dm01p  WHERE DM01P_TYPE = 'P' GROUP BY DM01P_LINK) Q ON (I.DM01_ID=Q.DM01P_LINK) ";	
			DataSet dsChckInvcTotal = db_Company.GetDataSet(sqlChckInvcTotal);
			DataView dvChkInvcTotal = dsChckInvcTotal. Tables[0].DefaultView;
			foreach (DataRowView rowChkInvcTotal in dvChkInvcTotal)
			{
				// INVTOTAL = DM01_AMOUNT + 'A' adjustments - 'P' payments. Any selected invoice at
				// or below zero aborts the whole payment before the gateway is called.
				if( (decimal)rowChkInvcTotal["INVTOTAL"] <= 0.00M  && rowChkInvcTotal["DM01_INVC"].ToString().Trim() != "O A")
				{
					retmessage = "FALSE - error - Invoice "+rowChkInvcTotal["DM01_INVC"].ToString()+" has been paid in Full, please review it.";
					return 0;
				}
			}

			TxPETT pett = new TxPETT();
			// The period is taken from today's date. Without an open period nothing is charged.
			int iAccountingPeriodID = pett.GetOpenPeriodId(System.DateTime.Today);
			string sAccountingPeriodID = "";
			if (iAccountingPeriodID !=0 )
			{
				sAccountingPeriodID = iAccountingPeriodID.ToString();
			}
			else
			{
				retmessage = "FALSE - error - A current accounting period is required!";
				return 0;
			}

			int cclogid = 0;
			//Get Payment Method
			DataView dvCC21 = db_Company.GetDataView("SELECT * FROM CD21", "CD21");
			// Find below searches on the sort key, so this sort must stay CD21_CODE.
			dvCC21.Sort = "CD21_CODE";

			// Call the PayBalance Method on MelteRen Enterprise Class TxCharge
			TxCharge objTxCharge = null;
			try
			{
				// A failure to build the gateway object is turned into a FALSE message, so the
				// caller gets text instead of a SOAP fault.
				objTxCharge=new TxObjects.CreditCardProcessing.TxCharge();
			}
			catch (Exception ex)
			{
				retmessage = "FALSE - error - Loading IBizPay.dll - Details "+ex.Source+ " " + ex.Message;
				return 0;
			}
			// Find returns -1 when the card type has no CD21 row. That path ends with the "not
			// associated with a payment type" message and no charge.
			int iPaymentMethodRecNum = dvCC21.Find(info.CardType);
			string sPaymentMethod = "";
			string sGateResp = "";
			string sMemo="";
			string Adjcode="";
			string Adjreason="";
			bool applyCCProcFee=false;
			bool bccfee=false;
			decimal ccProcFeeRate=0.00M;
			int sGatewayid=new TxCompany(true,true).GatewayId;
			bccfee=sGatewayid==(int)TxGateWay.GlobalPayment;

			// The site flag overrides the customer flag, and a missing rate reads as 0.00. The GL
			// account and adjustment reason label every fee adjustment written after the charge.
			DataView dvCCProcFeeData = db_Company.GetDataView(@"
                SELECT isnull(cm04_applyccprocfee,CM03_APPLYCCPROCFEE) as ccprocfee,cm04_applyccprocfee,isnull(SY03_CCPROCFEERATE,0.00) as SY03_CCPROCFEERATE, 
                    sy03_ccprocfeeglaccount,sy03_ccprocfeeadjreason
                FROM CM03 
                LEFT OUTER JOIN MELTEREN_DATA.DBO.SY03 ON SY03_CODE='" + MelveZo.User.strLoggedInCompanyCode + @"'
                left outer join (select cm04_cust,cm04_site,cm04_applyccprocfee from cm04 where cm04_cust=" + cust.ToString() + " and cm04_site=" + site + ")cm04 on cm04_cust=cm03_cust\r\n                WHERE CM03_CUST=" + cust,"x");

			// The view is empty only when CM03 has no row for the customer. Then no fee applies
			// and the GL account and adjustment reason stay empty.
			if(dvCCProcFeeData.Count>0)
			{
				// On the global payment gateway the rate-based fee is never computed.
				// applyCCProcFee stays false and the rate stays 0, so the only fee is the one the
				// caller passes in row[5].
				if (!bccfee)
				{
					// ccprocfee is the site flag when set, otherwise the customer flag.
					// Convert.ToBoolean on a DBNull throws InvalidCastException. That happens
					// before the charge, so nothing is authorized in that case.
					applyCCProcFee = Convert.ToBoolean(dvCCProcFeeData[0]["ccprocfee"]);
					ccProcFeeRate = Convert.ToDecimal(dvCCProcFeeData[0]["sy03_ccprocfeerate"]);
				}
				Adjcode=dvCCProcFeeData[0]["sy03_ccprocfeeglaccount"].ToString();
				Adjreason=dvCCProcFeeData[0]["sy03_ccprocfeeadjreason"].ToString();
			}
			
			if (iPaymentMethodRecNum >=0)
			{
				//Put the selected Invoices and calculate the convenience fee if applicable
				List<TxObjects.CreditCardProcessing.TxCharge.Invoice> infrs = new List<TxObjects.CreditCardProcessing.TxCharge.Invoice>();
				JalreRa.PostPayments.CashLogBase objCashLogBase=new JalreRa.PostPayments.CashLogBase();
				foreach(ArrayList row in alSelectedInvc)
				{
					if (row[0].ToString().Trim() == "O A")
					{
						// An O A row is charged but not matched to any invoice. Its amount is
						// posted on account through SaveOnAccountWS after the cash posting.
						sAdjRefNumber = true;
						dAdjAmount =decimal.Parse(row[1].ToString());
						if(bccfee)
							dAdjAmount+=decimal.Parse(row[5].ToString());
						else if (applyCCProcFee && ccProcFeeRate > 0.00M)
						{
							// The rate fee is folded into the charged amount and rounded to cents
							// away from zero. Example: 100.00 at a rate of 3 gives 100.00 * 1.03 =
							// 103.00, and 33.33 at 2.5 gives 34.16325, charged as 34.16.
							dAdjAmount=Math.Round(dAdjAmount*(ccProcFeeRate/100M+1),2,MidpointRounding.AwayFromZero);
							
						}
						// The on-account entry goes to the gateway under the fixed padded name " O
						// A      ". Every check for it elsewhere trims first and compares against
						// "O A".
						infrs.Add(new TxCharge.Invoice(" O A      ", dAdjAmount,decimal.Parse(row[5].ToString())));
					}
					else
					{
						var amt = decimal.Parse(row[1].ToString());
						if(bccfee)
							amt+=decimal.Parse(row[5].ToString());
						else if (applyCCProcFee && ccProcFeeRate > 0.00M)
						{
							// Same gross-up as the O A row: amount * (rate/100 + 1), rounded to
							// cents away from zero. With a rate of 3, 250.00 is charged as 257.50.
							amt=Math.Round(amt*(ccProcFeeRate/100M+1),2,MidpointRounding.AwayFromZero);
							
						}


						infrs.Add(new TxCharge.Invoice(row[0].ToString(), amt,decimal.Parse(row[5].ToString())));

					}
				}
				sPaymentMethod = dvCC21[iPaymentMethodRecNum]["CD21_PMT"].ToString();
				sGateResp = "";
				DataTable dtAdjX = null;
			
				//Get Dataview From selected invoice

				dtAdjX = GetOutstandingInvoicesList(_LoginComp,info.Customer.ToString(),info.Site.ToString(),"","");
				// The table holds every outstanding invoice of the customer. Unselected ones stay
				// in it with APPLIED at 0.00.
				foreach(DataRow row in dtAdjX.Rows)
				{
					foreach(ArrayList row2 in alSelectedInvc)
					{
						// The comparison is exact and untrimmed, so the caller's invoice number
						// must match DM01_INVC character for character. A number listed twice adds
						// both amounts into APPLIED.
						if(row["dm01_invc"].ToString() == row2[0].ToString() && row2[0].ToString().Trim() != "O A")
						{
							decimal amt=decimal.Parse(row2[1].ToString());
							if(!bccfee)
							{
								if(applyCCProcFee && ccProcFeeRate>0.00M)
								{
									// ccFee holds the fee alone, rounded on its own. When row[1]
									// has at most two decimals, the rounded total on the next line
									// always equals amt plus this fee. Example: 33.33 at 2.5 gives
									// fee 0.83 and total 34.16.
									row["ccFee"]=Math.Round(amt*(ccProcFeeRate/100M),2,MidpointRounding.AwayFromZero);
									amt=Math.Round(amt*(ccProcFeeRate/100M+1),2,MidpointRounding.AwayFromZero);
								}
							}
							else
							{ 
								amt+=decimal.Parse(row2[5].ToString());
							}

							// APPLIED starts at 0.00 because the list was fetched with no invoice
							// number. It ends as the charged amount including any fee. Example:
							// 100.00 at a rate of 3 gives 103.00.
							row["APPLIED"] = decimal.Parse(row["APPLIED"].ToString())+amt;
							
						}
					}
				}
				// The edits are committed so that every row reaches SaveCashWS in the Unchanged
				// state.
				dtAdjX.AcceptChanges();
				
				// The gateway charge runs before anything is posted. From here on retmessage
				// already reads TRUE, and it stays TRUE even if posting below fails. That case
				// shows up only as the OPERROR row and the notification mail, never in the return
				// value.
				if (objTxCharge.Authorize(info, infrs,"", ref sMemo))
				{
					sGateResp = sMemo;
					// The memo masks the account down to its last four characters and caps at 40.
					// Example: twelve '*', four digits and ':' use 17 characters, leaving 23 for
					// the gateway reply. CardNumber must be at least four characters, otherwise
					// Substring throws.
					sMemo = "************" + info.CardNumber.Substring(info.CardNumber.Length - 4, 4) + ":" + sMemo.Replace("TransactionID: ","");
					if(sMemo.Length > 40)
						sMemo = sMemo.Substring(0,40);
					retmessage = "TRUE - " + sGateResp;

					////Call the Paycashlog method in cashPostingbase
					//					0				CHK#	- Check number
					//					1				MEMO	- Comment
					//					2				REFR	- Reference
	                
					bool bSaveCashlog =false;
					// Any exception from cash posting, adjustments or on-account posting counts as
					// a failed post and triggers the notification below.
					try
					{
						bSaveCashlog = objCashLogBase.SaveCashWS("R", dtAdjX, System.DateTime.Today, sPaymentMethod, sMemo, 0.00M,sAccountingPeriodID) >0;
						DataTable dtAdj = new DataTable("adj");
						dtAdj.Columns.Add(new DataColumn("REFR",typeof(string)));
						dtAdj.Columns.Add(new DataColumn("GLNU",typeof(string)));
						dtAdj.Columns.Add(new DataColumn("DM01_ID",typeof(Int32)));
						dtAdj.Columns.Add(new DataColumn("DM01_CUST",typeof(Int32)));
						dtAdj.Columns.Add(new DataColumn("DM01_SITE",typeof(Int32)));
						dtAdj.Columns.Add(new DataColumn("DM01_INVC",typeof(string)));
						dtAdj.Columns.Add(new DataColumn("APPLIED",typeof(decimal)));
	                    
						decimal totalcharge=0.00M;
						foreach(TxCharge.Invoice objInvoice in infrs)
						{
							totalcharge+=objInvoice.Fee;
						}
	                    		
						// Fees the caller passed in row[5] take precedence. Rate-based fee
						// adjustments below are written only when every row[5] fee is zero.
						if(totalcharge > 0)                    
						{
							foreach(DataRow drInvoice in dtAdjX.Rows)
	                			
							{
								TxCharge.Invoice[] objInvoice;
								// The gateway invoice number is compared untrimmed with DM01_INVC,
								// ignoring case. Only the first match supplies the fee, so an
								// invoice selected twice books its fee once here even though it
								// was charged twice.
								objInvoice=infrs.Where(invoice => invoice.invoice.Equals(drInvoice["DM01_INVC"].ToString(),System.StringComparison.OrdinalIgnoreCase)).ToArray();
								if(objInvoice.Length>0)
								{
									TxCharge.Invoice inv=objInvoice.First();
									if(inv.Fee!=0)
									{
										DataRow drinv=dtAdj.NewRow();
										// The reference shows the fee formatted as currency in the
										// current culture, for example "$2.95 Credit Card
										// Processing Fee".
										drinv["REFR"]=inv.Fee.ToString("C")+" Credit Card Processing Fee";
										drinv["GLNU"]=Adjcode;
										drinv["DM01_ID"]=Convert.ToInt32(drInvoice["DM01_ID"]);
										drinv["dm01_cust"] = cust;
										drinv["dm01_site"] = site; 
										drinv["dm01_invc"]=drInvoice["DM01_INVC"].ToString();
										drinv["applied"]=inv.Fee;
										dtAdj.Rows.Add(drinv);

									}								
								}
							}
						}    
						else if (applyCCProcFee && ccProcFeeRate > 0.00M)
						{
							// Rate-based path: each outstanding invoice whose ccFee was set above
							// gets one adjustment. Unselected invoices keep ccFee 0.00 and are
							// skipped.
							foreach(DataRow drInvoice in dtAdjX.Rows)
							
							{
								if (Convert.ToDecimal(drInvoice["ccFee"])!=0)
								{
									DataRow drinv=dtAdj.NewRow();
									// The reference carries the rate as stored, followed by "%
									// Credit Card Processing Fee". The amount is the ccFee
									// computed before the charge.
									drinv["REFR"]=ccProcFeeRate.ToString()+"% Credit Card Processing Fee";
									drinv["GLNU"]=Adjcode;
									drinv["DM01_ID"]=Convert.ToInt32(drInvoice["DM01_ID"]);
									drinv["dm01_cust"] = cust;
									drinv["dm01_site"] = site; 
									drinv["dm01_invc"]=drInvoice["DM01_INVC"].ToString();
									drinv["applied"]=Convert.ToDecimal(drInvoice["ccFee"]);
									dtAdj.Rows.Add(drinv);
								}
							}
						}
						if (dtAdj.Rows.Count > 0)
						{
							// The fee adjustments use the reason and GL account read from the fee
							// settings above.
							SaveAdjustments(dtAdj,Adjreason,System.DateTime.Today,sAccountingPeriodID); 
						}
	  
	  						

						if (sAdjRefNumber)
						{
							bSaveCashlog = objCashLogBase.SaveOnAccountWS("R",info.Customer,info.Site,System.DateTime.Today,sPaymentMethod,sMemo, dAdjAmount,sAccountingPeriodID) >0;
						}
					}
					catch (Exception)
					{
						bSaveCashlog = false;
					}
					
					//Send the Erroring Transaction via email, so the CSR can log into the system to add the transaction
					if (!bSaveCashlog)
					{
						// The OPERROR row is keyed by the gateway log id and lists every amount
						// that went unrecorded. Any exception in this block is only written to the
						// error log, and the caller still receives TRUE.
						try
						{
							//Get User Email from OP Table
							string sgetEmail=@"Select top 1 OPACCOUNT_EMAIL from OPAccount
                                inner join OPACCESS on OPACCESS.OPACCESS_LINK=OPAccount.OPACCOUNT_ID
                                where OPACCESS_CUST="+ cust + " and OPACCESS_SITE=" + site + @" and 
                                OPACCESS_COMP='"+MelveZo.User.strLoggedInCompanyCode+@"' 
                                order by OPACCESS_ACTIVEDTE DESC";
						
							string Email=db_Data.ExcuteScalar(sgetEmail).ToString();

							//Looging the Error Transaction in the Database
							string msql= "insert into OPERROR (OPERROR_CCLOGID,OPERROR_USEREMAIL,OPERROR_SUBMITTIME) values("+objTxCharge.LogID+",'"+Email.Replace("'","''")+"',GETDATE())";
							db_Company.ExecuteSqlNonQuery(msql);

							StringBuilder strBuilder = new StringBuilder();
							foreach(DataRow drv in dtAdjX.Rows)
							{
								strBuilder.AppendLine(string.Format("{0}: {1:C}",drv["DM01_INVC"],decimal.Parse(drv["APPLIED"].ToString())));
							}
							string sSubject = string.Format("Payment processed but failed to post in Melteren - ({0}-{1})",cust,site);
							string sBody = @"The following transaction failed to post to Melteren: 
Company Code: {0}
Customer: {1}
Site: {2}
{3} 

The following invoice transactions were not recorded in Melteren: 

{4}";
							sBody = string.Format(sBody
								,MelveZo.User.strLoggedInCompanyCode, cust, site, sGateResp,strBuilder);

							DataView dvMailGroup = db_Data.GetDataView("select MAILGROUPS_ID, MAILGROUPS_NAME from mailgroups where MAILGROUPS_OPERRORNOTIFY = 1", "Group");
							DataView dvMailUser = db_Data.GetDataView("select USER_CODE, ISNULL(USER_LNAME,'') + ', ' + ISNULL(USER_FNAME,'') as [USER_NAME] from MELTEREN_DATA.DBO.[user] where USER_OPERRORNOTIFY = 1", "Group");


							// Groups appear as "[Name]" and users as "Last, First", all joined
							// with "; ".
							string recipients = String.Join("; ", dvMailGroup.Cast<System.Data.DataRowView>().Select(dataRow => "[" + dataRow["MAILGROUPS_NAME"] + "]").Concat(dvMailUser.Cast<System.Data.DataRowView>().Select(dataRow => dataRow["USER_NAME"].ToString())).ToArray());

							TxMailMessage email = new TxMailMessage(sBody, sSubject) { SendEmail = false, RecipientList = recipients };

							foreach (DataRowView mailGroup in dvMailGroup)
							{
								email.SendToGroup((int)mailGroup["MAILGROUPS_ID"]);
							}
							foreach (DataRowView emailUser in dvMailUser)
							{
								email.SendToUser(emailUser["USER_CODE"].ToString());
							}
							//Truncating since field length should match with the OPERROR_USERSNOTIFIED
							if (recipients.Replace("'", "''").Length > 500)
							{
								recipients = recipients.Substring(0, 500);
							}
							string sSql = "UPDATE OPERROR SET " +
								"OPERROR_USERSNOTIFIED = ?, " +
								"OPERROR_NOTIFICATIONTIME = GETDATE() WHERE OPERROR_CCLOGID = ?";
							db_Company.ExecuteSqlNonQuery(sSql, recipients, objTxCharge.LogID);

						}
						catch (Exception ex)
						{
							MelveZo.ErrorLogging.ErrorLogger objError = new ErrorLogger(ex);
							objError.Write("Web portal payment failure notification.");
						}
					}

				}
				else
				{
					retmessage = "FALSE - error - " + objTxCharge.ErrorMessage;
					return 0;
				}

				// One event per selected row, O A included. The event is written once the charge
				// succeeded, whether posting worked or not. Site 0 is logged as -1.
				foreach(ArrayList row in alSelectedInvc)
				{
				//Log the transaction event in Event Log table
				TxLog.WriteEventLog(TxLog.LogTypes.PaymentApplied, "Invoice '" + row[0].ToString() + "' has been paid on " + DateTime.Now.ToString(), cust, site==0? -1: site,-1,-1, "web_user"); }
			
				// A non-zero gateway log id marks success. Every earlier exit returns 0.
				cclogid= objTxCharge.LogID;
			}
			else
			{
				retmessage = "FALSE - error - Credit card type is not associated with a payment type!";
				return 0;
			}

			return cclogid;
		}	

		private void SaveAdjustments(DataTable dt,string strCode,DateTime dtDate,string sPeriod)
		{
			string sSql = "";
			decimal dAmt = System.Convert.ToDecimal("0.00");
			int iCount = 0;
			string sBatch = "NULL";
			
			string sPeriodID = "";
			string sLogNumber = "";
			string sRecCount = "";

			// A period of "0" is written as an empty period id instead of the number.
			if( sPeriod != "0")
				sPeriodID = sPeriod.Trim();

			// The log number must exist before the inserts below, because every ADJ row embeds it.
			// Calling LogInfo with true opens a new log when the user has none.
			LogInfo(true,ref sLogNumber,ref sRecCount);

			string sGlnu="";

			foreach (DataRow dr in dt.Rows)
			{
				dAmt = System.Convert.ToDecimal(dr["APPLIED"]);
				dr["REFR"] =MelveZo.CommonUtility.CheckSingleQuotation(dr["REFR"].ToString());
				// The GL number is quoted when present and written as SQL NULL when the column is
				// missing or empty.
				sGlnu= dt.Columns.Contains("GLNU") && dr["GLNU"].ToString() != "" ? "'" + dr["GLNU"].ToString() + "'" : "NULL";

				// Rows with an applied amount of exactly zero produce no DM01P or ADJ insert.
				if (dAmt != System.Convert.ToDecimal("0.00"))
				{
					//Insert into DM01P
					sSql += "INSERT INTO DM01P(DM01P_LINK, DM01P_TYPE, DM01P_DATE, DM01P_REFN, DM01P_AMNT, DM01P_ADJR, DM01P_USER, DM01P_RDATE, DM01P_BATCH, DM01P_PERIODCLOSEID, DM01P_GLNU) VALUES (" +
						dr["DM01_ID"].ToString() + ",'A','" + dtDate.ToShortDateString() + "','" + dr["REFR"].ToString() + "'," +
						dAmt.ToString() + ",'" + strCode + "','" + MelveZo.User.strUserId +
						"','" + DateTime.Now.ToString() + "', " + sBatch + ", '" + sPeriodID + "'," + sGlnu + ") ";

					sSql += "INSERT INTO ADJ(ADJ_TERMID, ADJ_LOGNUM, ADJ_CUST, ADJ_SITE, ADJ_REFR, ADJ_DATE, ADJ_INVC, ADJ_AMNT, ADJ_CODE, ADJ_BATCH, ADJ_USERID, ADJ_GLNU) VALUES (NULL," +
						sLogNumber + "," + dr["DM01_CUST"].ToString() + "," + dr["DM01_SITE"].ToString() + ",'" +
						dr["REFR"].ToString() + "','" + dtDate.ToShortDateString() + "','" +
						dr["DM01_INVC"].ToString() + "'," + dr["APPLIED"].ToString() + ",'" +
						strCode + "'," + sBatch + ", '" + MelveZo.User.strUserId + "'," + sGlnu + ") ";
				}
				
				iCount += 1;
				// Statements are batched and flushed after more than 200 rows. Zero-amount rows
				// send nothing but still count. Example: 450 rows flush after rows 201 and 402,
				// and the last 48 go in the final call below.
				if (iCount > 200 && sSql.Length > 0)
				{
					db_Company.ExcuteSqlNonQuery(sSql, 1800);
					sSql = "";
					iCount = 0;
				}
			}
			if (sSql.Length > 0)
			{
				db_Company.ExcuteSqlNonQuery(sSql, 1800);
			}
		}

		public void LogInfo(bool bGetNextLog, ref string strLogNumber, ref string strRecCount)
		{
			// Any existing ADJ row for the current user supplies the log number, so all
			// adjustments by one user share a log until those rows are gone.
			string strSql = "SELECT * FROM ADJ WHERE ADJ_USERID = '" + MelveZo.User.strUserId + "'";
			System.Data.DataSet ds = db_Company.GetDataSet(strSql, "ADJ");
			if (ds.Tables["ADJ"].Rows.Count == 0)
			{
				if (bGetNextLog)
				{
					strLogNumber = TxSystemParameters.GetNextCountFor(TxSystemParameters.SystemParameters.ADJLogNumber).ToString();
					// The INSERT is appended to the SELECT text, so the executed batch runs both.
					// The '~' placeholder row gives this user an ADJ row, so later calls reuse
					// this log number instead of drawing a new one.
					strSql += "INSERT INTO ADJ (ADJ_TERMID, ADJ_REFR, ADJ_LOGNUM, ADJ_USERID) VALUES (NULL,'~'," +
						strLogNumber + ", '" + MelveZo.User.strUserId + "' )";
					db_Company.ExcuteSqlNonQuery(strSql);
					strRecCount = "0";
				}
				else
				{
					strLogNumber = "";
					strRecCount = "";
				}
			}
			else
			{
				strLogNumber = ds.Tables["ADJ"].Rows[0]["ADJ_LOGNUM"].ToString();
				// The count excludes one row, which matches the placeholder inserted when the log
				// was opened. Example: three ADJ rows for the user give "2".
				strRecCount = (ds.Tables["ADJ"].Rows.Count - 1).ToString();
			}

		}

		private int PayBalance(int cust,int site,string invoiceno,int dm01_id,decimal dAmount,ref string retmessage)
		{
			TxObjects.TxCreditCardInfo info=null;

			if (db_Company.GetRecordCount("CC02 WHERE CC02_ACTIVE = 1 AND CC02_NUMBER IS NOT NULL AND CC02_CUST = " + cust + " AND (CC02_SITE = " + site + " OR CC02_SITE IS NULL)") > 0) 
			{
				info = TxCreditCardInfo.LoadCreditCardInfo(cust,site);
			}
			else
			{
				retmessage = "error - No credit card information available!";
				return 0;
			}


			TxObjects.TxPETT pett = new TxPETT();
			int iAccountingPeriodID = pett.GetOpenPeriodId(System.DateTime.Today);
			string sAccountingPeriodID = "";
			if (iAccountingPeriodID !=0 )
			{
				sAccountingPeriodID = iAccountingPeriodID.ToString();
			}
			else
			{
				retmessage = "error - A current accounting period is required!";
				return 0;
			}

			int processid = 0;
			
			//Credit Card Payment Gateway
			if ((info != null) && (info.Type == "C")) 
			{
				DataTable dt = null;
				dt = GetOutstandingInvoicesList(_LoginComp,cust.ToString(),site.ToString(),invoiceno.PadLeft(10,'0'),dAmount.ToString());
							
				DataTable dtAdj = new DataTable("adj");
				dtAdj.Columns.Add(new DataColumn("REFR",typeof(string)));
				dtAdj.Columns.Add(new DataColumn("GLNU",typeof(string)));
				dtAdj.Columns.Add(new DataColumn("DM01_ID",typeof(Int32)));
				dtAdj.Columns.Add(new DataColumn("DM01_CUST",typeof(Int32)));
				dtAdj.Columns.Add(new DataColumn("DM01_SITE",typeof(Int32)));
				dtAdj.Columns.Add(new DataColumn("DM01_INVC",typeof(string)));
				dtAdj.Columns.Add(new DataColumn("APPLIED",typeof(decimal)));
                    
                

				if (invoiceno.Trim()!="O A")
				{
					DataView dvCCProcFeeData=db_Data.GetDataView(@"
                    SELECT CM03_APPLYCCPROCFEE,isnull(SY03_CCPROCFEERATE,0.00) as SY03_CCPROCFEERATE, sy03_ccprocfeeglaccount
                    FROM CM03 
                    LEFT OUTER JOIN MELTEREN_DATA.DBO.SY03 ON SY03_CODE='" + MelveZo.User.strLoggedInCompanyCode + @"'
                    WHERE CM03_CUST=" + cust,"x");
					bool applyCCProcFee=false;
					decimal ccProcFeeRate=0.00M;
					string Adjcode="";
					if(dvCCProcFeeData.Count>0)
					{
						applyCCProcFee=Convert.ToBoolean(dvCCProcFeeData[0]["cm03_applyccprocfee"]);
						ccProcFeeRate=Convert.ToDecimal(dvCCProcFeeData[0]["sy03_ccprocfeerate"]);
						Adjcode=dvCCProcFeeData[0]["sy03_ccprocfeeglaccount"].ToString();
					}
				
					if(applyCCProcFee && ccProcFeeRate > 0.00M)
					{
						if (dAmount>0)
						{
							DataRow drinv=dtAdj.NewRow();
							drinv["REFR"]=ccProcFeeRate.ToString()+"% Credit Card Processing Fee";
							drinv["GLNU"]=Adjcode;
							drinv["DM01_ID"]=dm01_id;
							drinv["dm01_cust"] = cust;
							drinv["dm01_site"] = site; 
							drinv["dm01_invc"]=invoiceno;
							drinv["applied"]=Math.Round((ccProcFeeRate/100M*dAmount),2,MidpointRounding.AwayFromZero);
							dtAdj.Rows.Add(drinv);
						}
						dAmount+=Math.Round((TxCompanySettings.CreditCardProcessingFeeRate/100M*dAmount),2,MidpointRounding.AwayFromZero);
					}
				}



				processid =JalreRa.PostPayments.CreditCard.OnLineProcessing(info,dAmount,sAccountingPeriodID,false,dt,"",dtAdj,0.00M);
				
				

			}
			return processid;
		}			
		#region Support Methods

		/// <summary>
		/// Gets a DataTable listing of invoices with outstanding balance.
		/// </summary>
		/// <param name="cust"></param>
		/// <param name="site"></param>
		/// <param name="invoiceno"></param>
		/// <param name="inv_amt"></param>
		/// <returns></returns>
		private DataTable GetOutstandingInvoicesList(string sLoginComp, string cust, string site, string invoiceno, string dAmount)
		{
			try
			{
				// The same authorization as the public methods runs here too, and this helper
				// returns null when it fails.
				if (!IsAuthorized("~~")) 
				{
					return null;
				}
			}
			catch (ApplicationException ex) 
			{
				string strError = ex.Source + " - " + ex.Message;
				return null;
			}



			this.InitalizeCompDB(sLoginComp);

			int custNumber;
			if (!int.TryParse(cust, out custNumber))
			{
				return null;
			}
			int siteNumber = 0;
			// A blank site parses to nothing and skips the site filter. Non-numeric text returns
			// null before any SQL is built.
			if (!site.Equals("") && !int.TryParse(site, out siteNumber))
			{
				return null;
			}

			DataTable dt = null;
			// ccFee is returned as 0.00 on every row so that callers can write a per-invoice fee
			// into it before posting.
			string sSql = "SELECT DM01_ID, DM01_INVC, INVOICEDATE, DM01_AMNT AS BALANCE, DM01_CUST, DM01_SITE,0.00 as ccFee ";
			if (!invoiceno.Equals("")) 
			{
				// With an invoice number, APPLIED is preset to the given amount rather than 0.00.
				// Example: dAmount "12.5" becomes 12.50. decimal.Parse uses the current culture
				// and throws on text that is not a number.
				sSql = sSql + ", " +decimal.Parse(dAmount).ToString("0.00") + " AS APPLIED ";
			}
			else 
			{
				sSql =sSql + ", 0.00 as APPLIED ";
			}


            // Balance = sum of the DM05A, DM05B, DM05FT, DM05L and DM05Z amounts, minus DM01P
            // payments of type 'P', plus DM01P adjustments of type 'A'. Example: charges 120.00,
            // payments 100.00 and adjustments 5.00 give 25.00.
            sSql = sSql + @"FROM 
                    (
                    SELECT DM01_ID, CAST( DM01_CUST AS VARCHAR ) AS ACNT_NUM,
                    CM03_NAME AS ACNT_NAME, CM03_ADD1 AS ACNT_ADDR, DM01_INVC, CONVERT(varchar(20), DM01_DATE,101) AS INVOICEDATE, 
                    DM01_CUST, DM01_SITE,
                    (SELECT ISNULL( SUM( DM05A_AMNT ), 0.00 ) FROM dm05a WHERE DM05A_LINK = DM01_ID ) +
                    ( SELECT ISNULL( SUM( DM05B_AMNT ), 0.00 ) FROM dm05b WHERE DM05B_LINK = DM01_ID ) +
                    (SELECT ISNULL( SUM( DM05FT_AMNT ), 0.00 ) FROM dm05ft WHERE DM05FT_LINK = DM01_ID ) + 
                    (SELECT ISNULL( SUM( DM05L_AMNT ), 0.00 ) FROM dm05l WHERE DM05L_LINK = DM01_ID ) +
                    ( SELECT ISNULL( SUM( DM05Z_AMNT ), 0.00 ) FROM dm05z WHERE DM05Z_LINK = DM01_ID ) +
                    ( SELECT 0-ISNULL( SUM( DM01P_AMNT ), 0.00 ) FROM dm01p WHERE DM01P_LINK = DM01_ID and dm01p_type='P') +
                    ( SELECT ISNULL( SUM( DM01P_AMNT ), 0.00 ) FROM dm01p WHERE DM01P_LINK = DM01_ID and dm01p_type='A') 
                    AS DM01_AMNT
                    FROM dm01
                    INNER JOIN cm03 ON DM01_CUST = CM03_CUST
                    WHERE DM01_SITE = 0
                    AND DM01_CUST = " + custNumber;
			if (!invoiceno.Equals("")) 
			{
				sSql = sSql + " AND DM01_INVC = '" + invoiceno.Replace("'", "''") + "'";
			}
            // The site-0 branch above always runs. So even when a site is given, the customer's
            // consolidated invoices are returned along with that site's invoices. UNION also drops
            // fully identical rows.
            sSql = sSql + @"
                    UNION
                    SELECT DM01_ID, CAST( DM01_CUST AS VARCHAR ) + ' - ' +  CAST( DM01_SITE AS VARCHAR ) AS ACNT_NUM,
                    CM04_NAME AS ACNT_NAME, CM04_ADD2 AS ACNT_ADDR, DM01_INVC, CONVERT(varchar(20), DM01_DATE,101) AS INVOICEDATE, 
                    DM01_CUST, DM01_SITE,
                    ( SELECT ISNULL( SUM( DM05A_AMNT ), 0.00 ) FROM dm05a WHERE DM05A_LINK = DM01_ID ) +
                    ( SELECT ISNULL( SUM( DM05B_AMNT ), 0.00 ) FROM dm05b WHERE DM05B_LINK = DM01_ID )+
                    ( SELECT ISNULL( SUM( DM05FT_AMNT ), 0.00 ) FROM dm05ft WHERE DM05FT_LINK = DM01_ID ) + 
                    ( SELECT ISNULL( SUM( DM05L_AMNT ), 0.00 ) FROM dm05l WHERE DM05L_LINK = DM01_ID ) + 
                    ( SELECT ISNULL( SUM( DM05Z_AMNT ), 0.00 ) FROM dm05z WHERE DM05Z_LINK = DM01_ID ) +
                    ( SELECT 0-ISNULL( SUM( DM01P_AMNT ), 0.00 ) FROM dm01p WHERE DM01P_LINK = DM01_ID and dm01p_type='P') +
                    ( SELECT ISNULL( SUM( DM01P_AMNT ), 0.00 ) FROM dm01p WHERE DM01P_LINK = DM01_ID and dm01p_type='A') 
                    AS DM01_AMNT
                    FROM dm01
                    INNER JOIN cm03 ON DM01_CUST = CM03_CUST
                    INNER JOIN cm04 ON ( DM01_CUST = CM04_CUST AND DM01_SITE = CM04_SITE )
                    WHERE DM01_SITE > 0
                    AND DM01_CUST = " + custNumber;
			// A blank site leaves this branch unfiltered, so every site of the customer is listed.
			if (!site.Equals("")) 
			{
				sSql = sSql + " AND DM01_SITE = " + siteNumber;
			}
			
			if (!invoiceno.Equals("")) 
			{
				sSql = sSql + " AND DM01_INVC = '" + invoiceno.Replace("'", "''") + "'";
			}

            // Only invoices with a positive balance are kept. Paid or credit invoices never
            // appear, so they can never receive APPLIED amounts from the callers.
            sSql = sSql + @") AS INVOICELIST
                    where dm01_amnt > 0 ORDER BY DM01_invc";
			
			dt= db_Company.GetDataView(sSql, "INVOICES").Table;
			return dt;
		}

		private DataTable GetInvoice(string sLoginComp, string cust, string site, string invoiceno, string dAmount)
		{
			try
			{
				if (!IsAuthorized("~~")) 
				{
					return null;
				}
			}
			catch (ApplicationException ex) 
			{
				string strError = ex.Source + " - " + ex.Message;
				return null;
			}



			this.InitalizeCompDB(sLoginComp);

			int custNumber;
			if (!int.TryParse(cust, out custNumber))
			{
				return null;
			}
			int siteNumber = 0;
			if (!site.Equals("") && !int.TryParse(site, out siteNumber))
			{
				return null;
			}

			DataTable dt = null;
			string sSql = "SELECT DM01_ID, DM01_INVC, INVOICEDATE, DM01_AMNT AS BALANCE, DM01_CUST, DM01_SITE,0.00 as ccFee ";
			if (!invoiceno.Equals("")) 
			{
				sSql = sSql + ", " +decimal.Parse(dAmount).ToString("0.00") + " AS APPLIED ";
			}
			else 
			{
				sSql =sSql + ", 0.00 as APPLIED ";
			}


            sSql = sSql + @"FROM 
                    (
                    SELECT DM01_ID, CAST( DM01_CUST AS VARCHAR ) AS ACNT_NUM,
                    CM03_NAME AS ACNT_NAME, CM03_ADD1 AS ACNT_ADDR, DM01_INVC, CONVERT(varchar(20), DM01_DATE,101) AS INVOICEDATE, 
                    DM01_CUST, DM01_SITE,
                    (SELECT ISNULL( SUM( DM05A_AMNT ), 0.00 ) FROM dm05a WHERE DM05A_LINK = DM01_ID ) +
                    ( SELECT ISNULL( SUM( DM05B_AMNT ), 0.00 ) FROM dm05b WHERE DM05B_LINK = DM01_ID ) +
                    (SELECT ISNULL( SUM( DM05FT_AMNT ), 0.00 ) FROM dm05ft WHERE DM05FT_LINK = DM01_ID ) + 
                    (SELECT ISNULL( SUM( DM05L_AMNT ), 0.00 ) FROM dm05l WHERE DM05L_LINK = DM01_ID ) +
                    ( SELECT ISNULL( SUM( DM05Z_AMNT ), 0.00 ) FROM dm05z WHERE DM05Z_LINK = DM01_ID ) +
                    ( SELECT 0-ISNULL( SUM( DM01P_AMNT ), 0.00 ) FROM dm01p WHERE DM01P_LINK = DM01_ID and dm01p_type='P') +
                    ( SELECT ISNULL( SUM( DM01P_AMNT ), 0.00 ) FROM dm01p WHERE DM01P_LINK = DM01_ID and dm01p_type='A') 
                    AS DM01_AMNT
                    FROM dm01
                    INNER JOIN cm03 ON DM01_CUST = CM03_CUST
                    WHERE DM01_SITE = 0
                    AND DM01_CUST = " + custNumber;
			if (!invoiceno.Equals("")) 
			{
				sSql = sSql + " AND DM01_INVC = '" + invoiceno.Replace("'", "''") + "'";
			}
            sSql = sSql + @"
                    UNION
                    SELECT DM01_ID, CAST( DM01_CUST AS VARCHAR ) + ' - ' +  CAST( DM01_SITE AS VARCHAR ) AS ACNT_NUM,
                    CM04_NAME AS ACNT_NAME, CM04_ADD2 AS ACNT_ADDR, DM01_INVC, CONVERT(varchar(20), DM01_DATE,101) AS INVOICEDATE, 
                    DM01_CUST, DM01_SITE,
                    ( SELECT ISNULL( SUM( DM05A_AMNT ), 0.00 ) FROM dm05a WHERE DM05A_LINK = DM01_ID ) +
                    ( SELECT ISNULL( SUM( DM05B_AMNT ), 0.00 ) FROM dm05b WHERE DM05B_LINK = DM01_ID )+
                    ( SELECT ISNULL( SUM( DM05FT_AMNT ), 0.00 ) FROM dm05ft WHERE DM05FT_LINK = DM01_ID ) + 
                    ( SELECT ISNULL( SUM( DM05L_AMNT ), 0.00 ) FROM dm05l WHERE DM05L_LINK = DM01_ID ) + 
                    ( SELECT ISNULL( SUM( DM05Z_AMNT ), 0.00 ) FROM dm05z WHERE DM05Z_LINK = DM01_ID ) +
                    ( SELECT 0-ISNULL( SUM( DM01P_AMNT ), 0.00 ) FROM dm01p WHERE DM01P_LINK = DM01_ID and dm01p_type='P') +
                    ( SELECT ISNULL( SUM( DM01P_AMNT ), 0.00 ) FROM dm01p WHERE DM01P_LINK = DM01_ID and dm01p_type='A') 
                    AS DM01_AMNT
                    FROM dm01
                    INNER JOIN cm03 ON DM01_CUST = CM03_CUST
                    INNER JOIN cm04 ON ( DM01_CUST = CM04_CUST AND DM01_SITE = CM04_SITE )
                    WHERE DM01_SITE > 0
                    AND DM01_CUST = " + custNumber;
			if (!site.Equals("")) 
			{
				sSql = sSql + " AND DM01_SITE = " + siteNumber;
			}
			
			if (!invoiceno.Equals("")) 
			{
				sSql = sSql + " AND DM01_INVC = '" + invoiceno.Replace("'", "''") + "'";
			}

            // Unlike GetOutstandingInvoicesList, this query has no balance filter, so paid and
            // credit invoices come back too. PostPayment relies on that for non-positive amounts.
            sSql = sSql + @") AS INVOICELIST
                    ORDER BY DM01_invc";
			
			dt= db_Company.GetDataView(sSql, "INVOICES").Table;
			return dt;
		}


		/// <summary>
		/// Converts string to array list.
		/// </summary>
		/// <param name="sInput">The input.</param>
		/// <param name="sSeperatorRow">The separator row.</param>
		/// <param name="sSeperatorCol">The s seperator col.</param>
		/// <returns></returns>
		private ArrayList ConvertStringToArrayList(string sInput,char sSeperatorRow, char sSeperatorCol)
		{
			ArrayList alReturn=new ArrayList();
			// Rows split on '|' and columns on ';'. Example: "1001;50.00;;;;1.25|O A;20.00;;;;0"
			// yields two rows of six strings. An empty input yields one row holding one empty
			// string.
			string[] InputSplitRows = sInput.Split(sSeperatorRow);
			foreach (string row in InputSplitRows)
			{
				string[] SplitValues = row.Split(sSeperatorCol);
				ArrayList alRowValues=new ArrayList();
				alRowValues.AddRange(SplitValues);
				alReturn.Add(alRowValues);
			}

			return alReturn;
		}

		#endregion

		/// <summary>
		/// Post payment to selected Invoices
		/// </summary>
		/// <param name="sLoginComp">Company Code [2 characters]</param>
		/// <param name="companyReference">External Company Reference [10 characters]</param>
		/// <param name="cust">Customer Number [int]</param>
		/// <param name="site">Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>
		/// <param name="invoiceNumber">Invoice Number to be paid</param>		
		/// <param name="amount">Payment Amount</param>
		/// <param name="paymentType">Payment Type Codes defined in Code Maintenance</param>
		/// <param name="paymentDate">Payment Date</param>
		/// <param name="paymentReference">Payment Reference [50 characters]</param>
		/// <returns>Response code:
        /// PaymentSuccess = 1
        /// PaymentDuplicated = 2
        /// InvoiceNotFound = 3
        /// CustomerNotFound = 4
        /// SiteNotFound = 5
        /// InvoicePaid = 6
        /// Exception = 7
        /// NotAuthorized = 8
        /// InvalidPaymentDate = 9
        /// CompanyReferenceNotFound = 10
        /// InvalidPaymentType = 11
        /// </returns>
		[WebMethod(Description="\r\n        <summary>\r\n         Post payment to selected Invoices\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <param name='companyReference'>External Company Reference [10 characters]</param>\r\n        <param name='cust'>Customer Number [int]</param>\r\n        <param name='site'>Site Number [int]</param>\r\n        <param name='invoiceNumber'>Invoice Number to be paid</param>        \r\n        <param name='amount'>Payment Amount</param>\r\n        <param name='paymentType'>Payment Type Codes defined in Code Maintenance</param>\r\n        <param name='paymentDate'>Payment Date</param>\r\n        <param name='paymentReference'>Payment Reference [50 characters]</param>\r\n        <returns>Response code:\r\n            PaymentSuccess = 1\r\n            PaymentDuplicated = 2\r\n            InvoiceNotFound = 3\r\n            CustomerNotFound = 4\r\n            SiteNotFound = 5\r\n            InvoicePaid = 6\r\n            Exception = 7\r\n            NotAuthorized = 8\r\n            InvalidPaymentDate = 9\r\n            CompanyReferenceNotFound = 10\r\n            InvalidPaymentType = 11\r\n</returns>")]
		[SoapHeader("token", Direction = SoapHeaderDirection.In)]
		public int PostPayment(string sLoginComp,string companyReference, int cust, int site, string invoiceNumber, decimal amount,string paymentType, DateTime paymentDate, string paymentReference)
		{
			// Records a payment received elsewhere. Nothing is charged. The result is a
			// WebPaymentResponse code, and 1 means success.
			bool bReturn = false;

			try
			{
				// Any exception from the authorization check is logged and reported as Exception
				// (7), not NotAuthorized (8).
				if (!IsAuthorized("~~")) 
				{
					return (int)TxCompanySettings.WebPaymentResponse.NotAuthorized;
				}
			}
			catch(Exception ex)
			{
				MelveZo.ErrorLogging.ErrorLogger objErrorLog = new ErrorLogger(ex);
				objErrorLog.Write("Authorization Failed");
				return (int)TxCompanySettings.WebPaymentResponse.Exception;
			}

			try
			{
				if (string.IsNullOrWhiteSpace(invoiceNumber))
				{
					// A blank invoice number means on account. " O A   " trims to "O A", which
					// every later check tests for.
					invoiceNumber = " O A   ";
				}

				if (!string.IsNullOrWhiteSpace(companyReference))
				{
					var compReff = db_Data.GetDataView("select top 1 sy03_code from sy03 where SY03_REFN = '" + companyReference.Replace("'", "''") + "'", "SY03");
					if (compReff.Count > 0)
					{
						// A company reference must resolve to an SY03 code. If a login company is
						// also given, it must match that code, ignoring case. Otherwise the call
						// returns CompanyReferenceNotFound (10) before touching company data.
						if (!string.IsNullOrWhiteSpace(sLoginComp) && !sLoginComp.Equals(compReff[0]["SY03_CODE"].ToString(), StringComparison.OrdinalIgnoreCase))
						{
							return (int)TxCompanySettings.WebPaymentResponse.CompanyReferenceNotFound;
						}

						// A blank login company takes the company code resolved from the
						// reference.
						sLoginComp = compReff[0]["SY03_CODE"].ToString();
					}
					else
					{
						return (int)TxCompanySettings.WebPaymentResponse.CompanyReferenceNotFound;
					}
				}

				this.InitalizeCompDB(sLoginComp);

				_LoginComp = sLoginComp;
				MelveZo.User.strLoggedInCompanyCode = sLoginComp;

				// The payment type must be a CD02 code of type 'P'.
				var payTypeExists = (int)db_Company.ExecuteScalar("select count(*) from cd02 where cd02_code = '" + paymentType.Replace("'", "''") + "' AND CD02_TYPE='P'") > 0;
				if (!payTypeExists)
				{
					return (int)TxCompanySettings.WebPaymentResponse.InvalidPaymentType;
				}

				string reff = "";

				if (!string.IsNullOrWhiteSpace(paymentReference))
				{
					//	Purpose: WebService Payments: New Method to post a Payment
					//  - received reffername exceeds the varchar 50 limit of DM01P_REFR for a transaction. 
					//    A length validation should be added to the posted reffername value to ensure no error occurs
					//  - added a length check and truncating variable to reduce duplicates created if the first 50 characters are duplicates
					if (paymentReference.Length > 50)
					{
						// Only the first 50 characters are kept, for both the duplicate check and
						// posting. Example: a 60-character reference is stored as its first 50.
						reff = paymentReference.Substring(0, 50);
					}
					else
					{
						reff = paymentReference;
					}

					// A duplicate is a DM01P row with the same truncated reference, the exact
					// amount and the invoice number as passed, untrimmed. The check runs only when
					// a reference is supplied, so reference-less posts are never flagged.
					string sqlDuplic = @"
select count(*) from dm01p 
left join dm01 on dm01_id = dm01p_link
where DM01P_REFN = '" + reff.Replace("'", "''") + "' and dm01p_AMNT = " + amount + " and dm01_invc = '" + invoiceNumber.Replace("'", "''") + @"'";
					var isDuplicate = (int)db_Company.ExecuteScalar(sqlDuplic) > 0;
					if (isDuplicate)
					{
						return (int)TxCompanySettings.WebPaymentResponse.PaymentDuplicated;
					}
				}

				var custExists = (int)db_Company.ExecuteScalar("select count(*) from cm03 where cm03_cust = " + cust) > 0;
				if (!custExists)
				{
					return (int)TxCompanySettings.WebPaymentResponse.CustomerNotFound;
				}

				// Site 0 means consolidated, and only positive sites must exist in CM04.
				if (site > 0)
				{
					var siteExists = (int)db_Company.ExecuteScalar("select count(*) from cm04 where cm04_cust = " + cust + " and CM04_site = " + site) > 0;
					if (!siteExists)
					{
						return (int)TxCompanySettings.WebPaymentResponse.SiteNotFound;
					}
				}

				bool sAdjRefNumber = false;
				decimal dAdjAmount = 0.00M;

				string invoices = "";
				string notFoundInvoices = "";

				invoices += "'" + invoiceNumber.Trim().Replace("'", "''") + "',";
				// On-account posts skip the existence check because no DM01 row is expected for
				// them.
				if (invoiceNumber.Trim() != "O A")
				{
					//	no account / missing invoice
					if (int.Parse(db_Company.ExcuteScalar("select count(*) from dm01 where DM01_INVC ='" + invoiceNumber.Trim().Replace("'", "''") + "' and dm01_cust = " + cust + " and dm01_site = " + site).ToString()) == 0)
					{
						notFoundInvoices += "'" + invoiceNumber.Trim() + "',";
					}
				}

				if (notFoundInvoices != "")
				{
					notFoundInvoices = notFoundInvoices.Substring(0, notFoundInvoices.Length - 1);
					return (int)TxCompanySettings.WebPaymentResponse.InvoiceNotFound;
				}

				invoices = invoices.Substring(0, invoices.Length - 1);

				//	check for payments with amount 0 - such as OA charges
				if (amount > 0.00M)
				{
					//paying on a non O.A. invoice will fail if the invoice balance is 0.00
					string sqlChckInvcTotal = @"
	SELECT DM01_INVC, IsNull( IsNull(DM01_AMOUNT,0.00) + IsNull(P_TOTALA,0.00) - IsNull(P_TOTALP,0.00),0.00) AS INVTOTAL 
	FROM (select * from dm01 where DM01_INVC in (" + invoices + ") and dm01_cust = " + cust + " and dm01_site = " + site + @" ) I 
	LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALA FROM dm01p  WHERE DM01P_TYPE = 'A' GROUP BY DM01P_LINK) P ON (I.DM01_ID=P.DM01P_LINK) 
	LEFT OUTER JOIN (SELECT DM01P_LINK, SUM(DM01P_AMNT) AS P_TOTALP FROM dm01p  WHERE DM01P_TYPE = 'P' GROUP BY DM01P_LINK) Q ON (I.DM01_ID=Q.DM01P_LINK) ";
					// The paid-in-full check runs only for positive amounts. Zero or negative
					// amounts can be posted against an invoice whose balance is already 0.
					DataSet dsChckInvcTotal = db_Company.GetDataSet(sqlChckInvcTotal);
					DataView dvChkInvcTotal = dsChckInvcTotal.Tables[0].DefaultView;
					foreach (DataRowView rowChkInvcTotal in dvChkInvcTotal)
					{
						//	Purpose: WebService Payments: Paying on Invoice with Non-Outstanding balance set 9999 OA.
						//  - if payment amount is greater than 0, but the invoice balance is 0, the OA balance is paid
						//	IF pay amount > 0 AND invoice balance = 0 AND invoice type != OA THEN error
						if ((decimal)rowChkInvcTotal["INVTOTAL"] <= 0.00M && rowChkInvcTotal["DM01_INVC"].ToString().Trim() != "O A")
						{
							return (int)TxCompanySettings.WebPaymentResponse.InvoicePaid;
						}
					}
				}

				TxPETT pett = new TxPETT();
				// The period comes from paymentDate, not today. A date that falls in no open
				// period returns InvalidPaymentDate (9) before anything is saved.
				int iAccountingPeriodID = pett.GetOpenPeriodId(paymentDate);
				string sAccountingPeriodID = "";
				if (iAccountingPeriodID != 0)
				{
					sAccountingPeriodID = iAccountingPeriodID.ToString();
				}
				else
				{
					return (int)TxCompanySettings.WebPaymentResponse.InvalidPaymentDate;
				}

				List<TxCharge.Invoice> infrs = new List<TxCharge.Invoice>();
				JalreRa.PostPayments.CashLogBase objCashLogBase = new JalreRa.PostPayments.CashLogBase();

				if (invoiceNumber.Trim() == "O A")
				{
					sAdjRefNumber = true;
					dAdjAmount = amount;
					infrs.Add(new TxCharge.Invoice(" O A      ", dAdjAmount, 0.00M));
				}
				else
				{
					var amt = amount;
					infrs.Add(new TxCharge.Invoice(invoiceNumber, amt, 0.00M));
				}

				var sPaymentMethod = paymentType;
				// A positive amount uses the outstanding list, where the invoice appears only with
				// a positive balance. Zero or negative amounts use GetInvoice, which also returns
				// the settled invoice so that its APPLIED can be set.
				DataTable dtAdjX = null;

				//	retrieve outstanding invoices 
				if (amount > 0)
					dtAdjX = GetOutstandingInvoicesList(_LoginComp, cust.ToString(), site.ToString(), "", "");
				else
					dtAdjX = GetInvoice(_LoginComp, cust.ToString(), site.ToString(), invoiceNumber, "0");

				//	assign amounts to the invoice listing
				foreach (DataRow row in dtAdjX.Rows)
				{
					// The comparison is exact and untrimmed, so invoiceNumber must match DM01_INVC
					// character for character, or nothing is applied.
					if (row["dm01_invc"].ToString() == invoiceNumber && invoiceNumber.Trim() != "O A")
					{
						var amt = amount;
						row["APPLIED"] = decimal.Parse(row["APPLIED"].ToString()) + amt;
					}
				}
				dtAdjX.AcceptChanges();

				try
				{
					bReturn = objCashLogBase.SaveCashWS("R", dtAdjX, paymentDate, sPaymentMethod, reff, 0.00M, sAccountingPeriodID) > 0;
					// For on-account posts the result of SaveOnAccountWS replaces the result of
					// SaveCashWS in bReturn.
					if (sAdjRefNumber)
					{
						bReturn = objCashLogBase.SaveOnAccountWS("R", cust, site, paymentDate, sPaymentMethod, reff, dAdjAmount, sAccountingPeriodID) > 0;
					}

					// The event is logged only when the last save reported success.
					if (bReturn)
					{
						//Log the transaction event in Event Log table
						TxLog.WriteEventLog(TxLog.LogTypes.PaymentApplied, "Invoice '" + invoiceNumber + "' has been paid on " + paymentDate.ToString(), cust, site, -1, -1, "web_user");
					}
				}
				catch (Exception ex)
				{
					MelveZo.ErrorLogging.ErrorLogger objError = new ErrorLogger(ex);
					objError.Write("Post to Melteren failed");
					bReturn = false;
				}
			}
			catch (Exception ex)
			{
				MelveZo.ErrorLogging.ErrorLogger objError = new ErrorLogger(ex);
				objError.Write("Unknown Exception");
				bReturn = false;
			}

			//	Unknown Exception
			if (!bReturn)
			{
				// Every exception and every failed save collapses to Exception (7). The details go
				// only to the error log.
				return (int)TxCompanySettings.WebPaymentResponse.Exception;
			}

			//	 everything ok
			return (int)TxCompanySettings.WebPaymentResponse.PaymentSuccess;
		}
		
		/// <summary>
		/// Pay selected Invoices using the provided ACH information.
		/// </summary>
		/// <param name="sLoginComp">Company Code [2 characters]</param>
		/// <param name="sLoginUser">User ID [10 characters unpadded]</param>
		/// <param name="cust">Customer Number [10 digits, unpadded]</param>
		/// <param name="site">Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>
		/// <param name="chargeType">Charge Type ['V' = Variable Recurring, 'F' = Fixed Recurring, 'S' = Single Charge]</param>
		/// <param name="firstName">First Name of Card Holder</param>
		/// <param name="lastName">Last Name of Card Holder</param>
		/// <param name="address">Address of Card Holder</param>
		/// <param name="city">City of Card Holder</param>
		/// <param name="stateProv">State or Province of Card Holder</param>
		/// <param name="country">Country of Card Holder</param>
		/// <param name="postalCode">Postal or Zip Code of Card Holder</param>
		/// <param name="phoneNumber">Phone Number of Card Holder</param>
		/// <param name="email">Email of Card Holder</param>
		/// <param name="bActive">Active flag ['True'= Overwrite Existing Card (or Save As New Card if none), 'False'= Save As Historic Card]</param>
		/// <param name="strSelectedInvc">Invoice Numbers to be paid [In a string]</param>
		/// <param name="accountNumber">Card Number</param>
		/// <param name="bankName">Bank Name</param>
		/// <param name="accountType">Bank Account Type [0 = Checking, 1 = Saving]</param>
		/// <param name="routingNumber">Banking Route Number</param>
		/// <param name="birthDate">Date of Birth</param>
		/// <param name="driversLicense">License Number</param>
		/// <param name="driverStateProv">License State</param>
		/// <returns>Return Message ['TRUE - xxx' means the successful transaction ,
		///                          'FALSE - xxx' means the failed transaction followed by reason/gateway resonse]</returns>
		[WebMethod(Description="\r\n        <summary>\r\n         Pay selected Invoices using the provided ACH information.\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <param name='sLoginUser'>User ID [10 characters unpadded]</param>\r\n        <param name='cust'>Customer Number [10 digits, unpadded]</param>\r\n        <param name='site'>Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>\r\n        <param name='chargeType'>Charge Type ['V' = Variable Recurring, 'F' = Fixed Recurring, 'S' = Single Charge]</param>\r\n        <param name='firstName'>First Name of Card Holder</param>\r\n        <param name='lastName'>Last Name of Card Holder</param>\r\n        <param name='address'>Address of Card Holder</param>\r\n        <param name='city'>City of Card Holder</param>\r\n        <param name='stateProv'>State or Province of Card Holder</param>\r\n        <param name='country'>Country of Card Holder</param>\r\n        <param name='postalCode'>Postal or Zip Code of Card Holder</param>\r\n        <param name='phoneNumber'>Phone Number of Card Holder</param>\r\n        <param name='email'>Email of Card Holder</param>\r\n        <param name='bActive'>Active flag ['True'= Overwrite Existing Card (or Save As New Card if none), 'False'= Save As Historic Card]</param>\r\n        <param name='strSelectedInvc'>Invoice Numbers to be paid [In a string]</param>\r\n        <param name='accountNumber'>Card Number</param>\r\n        <param name='bankName'>Bank Name</param>\r\n        <param name='accountType'>Bank Account Type [0 = Checking, 1 = Saving]</param>\r\n        <param name='routingNumber'>Banking Route Number</param>\r\n        <param name='birthDate'>Date of Birth</param>\r\n        <param name='driversLicense'>License Number</param>\r\n        <param name='driverStateProv'>License State</param>\r\n        <returns>Return Message ['TRUE - xxx' means the successful transaction ,\r\n                                 'FALSE - xxx' means the failed transaction followed by reason/gateway resonse]</returns>")]
		[SoapHeader("token", Direction = SoapHeaderDirection.In)]
		public string PayByNewAchByInvoiceString(string sLoginComp, string sLoginUser, string cust, string site, string chargeType
			, string firstName, string lastName, string address, string city, string stateProv, string country, string postalCode, string phoneNumber, string email, bool bActive, string strSelectedInvc
			, string accountNumber, string bankName, string accountType, string routingNumber, string birthDate, string driversLicense, string driverStateProv)
		{
			ArrayList alSelectedInvoice = ConvertStringToArrayList(strSelectedInvc,'|',';');
			return this.PayByNewAch(sLoginComp,sLoginUser,cust,site,chargeType
				,firstName,lastName,address,city,stateProv,country,postalCode,phoneNumber,email,bActive,alSelectedInvoice,accountNumber,bankName,accountType
				,routingNumber,birthDate,driversLicense,driverStateProv);

		}

		/// <summary>
		/// Get listing of header information, for Invoices with outstanding balances, for a Customer Account
		/// </summary>
		/// <param name="sLoginComp">Company Code [2 characters]</param>
		/// <param name="sLoginUser">User ID [10 characters unpadded]</param>
		/// <param name="cust">Customer Number [10 digits, unpadded]</param>
		/// <param name="site">Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>
		/// <returns>Returns listing of unpaid Invoices with the following fields:
		/// <list type="table"><listheader><term>Field Name</term><description>Description</description></listheader>
		/// <item><term>DM01_ID</term><description>MELTEREN Internal Reference</description></item>
		/// <item><term>DM01_INVC</term><description>Invoice Number [Max 10 digits or 'OA']</description></item>        
		/// <item><term>INVOICEDATE</term><description>Invoice Date</description></item>
		/// <item><term>BALANCE</term><description>Invoice Balance</description></item>
		/// <item><term>DM01_CUST</term><description>Customer Number [Max 10 characters]</description></item>
		/// <item><term>DM01_SITE</term><description>Site Number [Max 4 characters]</description></item>
		/// <item><term>APPLIED</term><description>Amount Applied to Invoice</description></item>
		/// </list>
		///  </returns>
		[WebMethod(Description="\r\n        <summary>\r\n         Get listing of header information, for Invoices with outstanding balances, for a Customer Account\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <param name='sLoginUser'>User ID [10 characters unpadded]</param>\r\n        <param name='cust'>Customer Number [10 digits, unpadded]</param>\r\n        <param name='site'>Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>\r\n        <returns>Returns listing of unpaid Invoices with the following fields:\r\n        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>\r\n        <item><term>DM01_ID</term><description>MELTEREN Internal Reference</description></item>\r\n        <item><term>DM01_INVC</term><description>Invoice Number [Max 10 digits or 'OA']</description></item>        \r\n        <item><term>INVOICEDATE</term><description>Invoice Date</description></item>\r\n        <item><term>BALANCE</term><description>Invoice Balance</description></item>\r\n        <item><term>DM01_CUST</term><description>Customer Number [Max 10 characters]</description></item>\r\n        <item><term>DM01_SITE</term><description>Site Number [Max 4 characters]</description></item>\r\n        <item><term>APPLIED</term><description>Amount Applied to Invoice</description></item>\r\n        </list>\r\n         </returns>")]
		[SoapHeader("token", Direction = SoapHeaderDirection.In)]
		public DataTable GetUnpaidInvoicesForComp(string sLoginComp, string sLoginUser, string cust, string site)
		{
			// The authorization check and input parsing happen inside GetOutstandingInvoicesList.
			// Failure of either returns null.
			DataTable dt = null;
			dt = GetOutstandingInvoicesList(sLoginComp,cust,site,"","");
			return dt;
		}
		
		/// <summary>
		/// Get Credit Card Type defined in Code Maintenance.
		/// </summary>
		/// <param name="sLoginComp">Company Code [2 characters]</param>
		/// <returns>
		/// Returns listing of Credit Card Types with following fields:
		/// <list type="table"><listheader><term>Field Name</term><description>Description</description></listheader>
		/// <item><term>CCCODES_CODE</term><description>Credit Card Type Code [2 characters]</description></item>
		/// <item><term>CCCODES_DESC</term><description>Credit Card Type Description</description></item>
		/// <item><term>CCCODES_ACTIVE</term><description>Active Flag</description></item>
		/// <item><term>CCCODES_TYPE</term><description>Card Type [C = Credit Card, P = Preauthorized Bank Card]</description></item>
		/// </list>
		/// </returns>
		[WebMethod(Description="\r\n        <summary>\r\n         Get Credit Card Type defined in Code Maintenance.\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <returns>\r\n            Returns listing of Credit Card Types with following fields:\r\n        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>\r\n        <item><term>CCCODES_CODE</term><description>Credit Card Type Code [2 characters]</description></item>\r\n        <item><term>CCCODES_DESC</term><description>Credit Card Type Description</description></item>\r\n        <item><term>CCCODES_ACTIVE</term><description>Active Flag</description></item>\r\n        <item><term>CCCODES_TYPE</term><description>Card Type [C = Credit Card, P = Preauthorized Bank Card]</description></item>\r\n        </list>\r\n        </returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
		public DataTable GetCreditCardType(string sLoginComp)
		{
			if (!IsAuthorized("~~")) 
			{
				return null;
			}

			this.InitalizeCompDB(sLoginComp);
            //Get Credit Card type
			string sSql = @"select CCCODES.*, CD02_CODE
from MELTEREN_DATA.dbo.CCCODES  
left join cd21 on CCCODES_CODE=CD21_CODE left join CD02 on CD02_CODE=CD21_PMT 
WHERE CD02_TYPE = 'P' AND CCCODES_TYPE='C' AND CCCODES_ACTIVE=1 AND CD02_WEB = 1";

			// The filters on CD02 in the WHERE clause drop rows with no CD21 or CD02 match. Only
			// active credit card codes tied to a web-enabled payment type of 'P' are returned.
			return db_Company.GetDataView(sSql, "cccodes").Table;
		}

		/// <summary>
		/// Get listing of States and Provinces
		/// </summary>
		/// <param name="sLoginComp">Company Code [2 characters]</param>
		/// <param name="sLoginUser">User ID [10 characters unpadded]</param>
		/// <returns>Returns listing of States and Provinces
		/// <list type="table"><listheader><term>Field Name</term><description>Description</description></listheader>
		/// <item><term>SY08_CODE</term><description>Code [2 characters]</description></item>
		/// <item><term>SY08_NAME</term><description>Name</description></item>
		/// <item><term>SY08_COUN</term><description>Country</description></item>
		/// </list></returns>
		[WebMethod(Description="\r\n        <summary>\r\n        Get listing of States and Provinces\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <param name='sLoginUser'>User ID [10 characters unpadded]</param>\r\n        <returns>Returns listing of States and Provinces\r\n        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>\r\n        <item><term>SY08_CODE</term><description>Code [2 characters]</description></item>\r\n        <item><term>SY08_NAME</term><description>Name</description></item>\r\n        <item><term>SY08_COUN</term><description>Country</description></item>\r\n        </list></returns>")]
		[SoapHeader("token", Direction = SoapHeaderDirection.In)]
		public DataTable GetStatesProvincesForComp(string sLoginComp, string sLoginUser)
		{
			if (!IsAuthorized("~~")) 
			{
				return null;
			}

			this.InitalizeCompDB(sLoginComp);
			DataTable dt = null;
			dt = db_Company.GetDataView("SELECT SY08_CODE, SY08_NAME, SY08_COUN FROM MELTEREN_DATA.dbo.SY08", "SY08").Table;
			return dt;
		}

		/// <summary>
		/// Get current Credit Card Information for a Customer Account.
		/// </summary>
		/// <param name="sLoginComp">Company Code [2 characters]</param>
		/// <param name="sLoginUser">User ID [10 characters unpadded]</param>
		/// <param name="cust">Customer Number [10 digits, unpadded]</param>
		/// <param name="site">Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>
		/// <returns>
		/// Returns current Credit Card Details with the following fields:
		/// <list type="table"><listheader><term>Field Name</term><description>Description</description></listheader>
		/// <item><term>CC02_CUST</term><description>Customer Number [Max 10 characters]</description></item> 
		/// <item><term>CC02_SITE</term><description>Site Number [Max 4 characters]</description></item>
		/// <item><term>CC02_TYPE</term><description>Credit Card Types defined in Code Maintenance</description></item>
		/// <item><term>CC02_NUMBER</term><description>Credit Card Number [16 digits]</description></item>
		/// <item><term>CC02_EXPMO</term><description>Credit Card Expiration Month [2 digits]</description></item>
		/// <item><term>CC02_EXPYE</term><description>Credit Card Expiration Year [2 digits]</description></item>
		/// <item><term>CC02_CVV2</term><description>CVV2 Number [The CVV2 Number is not stored]</description></item>
		/// <item><term>CC02_HFNAME</term><description>Card Holder First Name</description></item>
		/// <item><term>CC02_HLNAME</term><description>Card Holder Last Name</description></item>
		/// <item><term>CC02_HADD</term><description>Address</description></item>
		/// <item><term>CC02_HCITY</term><description>City</description></item>
		/// <item><term>CC02_HSTAT</term><description>State\Province [2 characters]</description></item>
		/// <item><term>CC02_HZIP</term><description>Zip\Postal Code</description></item>
		/// <item><term>CC02_HCOUN</term><description>Country [2 characters]</description></item>
		/// <item><term>CC02_HPHON</term><description>Phone Number [9 digits]</description></item>
		/// <item><term>CC02_HEMAIL</term><description>Email Address</description></item>
		/// <item><term>CC02_ACTIVE</term><description>Active Flag</description></item>
		/// <item><term>CC02_CHRGTYPE</term><description>Charge Type ['V' = Variable Recurring, 'F' = Fixed Recurring, 'S' = Single Charge]</description></item>
		/// <item><term>CC02_ID</term><description>MELTEREN Internal Reference</description></item>
		/// <item><term>CC02_ROUTNUM</term><description>Banking Route Number</description></item>
		/// <item><term>CC02_ACCTYPE</term><description>Bank Account Type [0 = Checking, 1 = Saving]</description></item> 
		/// <item><term>CC02_BANKN</term><description>Bank Number</description></item>
		/// <item><term>CC02_LICNUM</term><description>Driver's License Number</description></item>
		/// <item><term>CC02_LICSTAT</term><description>Driver's License State [2 characters]</description></item>
		/// <item><term>CC02_DOB</term><description>Date of Birth ['mm/dd/yyyy']</description></item>
		/// <item><term>CC02_ACCNAME</term><description>Account Name</description></item>
		/// <item><term>CC02_TOKEN</term><description>Card Token</description></item>
		/// </list>
		/// </returns>
		[WebMethod(Description="\r\n        <summary>\r\n         Get current Credit Card Information for a Customer Account.\r\n        </summary>\r\n        <param name='sLoginComp'>Company Code [2 characters]</param>\r\n        <param name='sLoginUser'>User ID [10 characters unpadded]</param>\r\n        <param name='cust'>Customer Number [10 digits, unpadded]</param>\r\n        <param name='site'>Site Number [4 digits, unpadded, Use '0' if Customer is Consolidated]</param>\r\n        <returns>\r\n            Returns current Credit Card Details with the following fields:\r\n        <list type='table'><listheader><term>Field Name</term><description>Description</description></listheader>\r\n        <item><term>CC02_CUST</term><description>Customer Number [Max 10 characters]</description></item> \r\n        <item><term>CC02_SITE</term><description>Site Number [Max 4 characters]</description></item>\r\n        <item><term>CC02_TYPE</term><description>Credit Card Types defined in Code Maintenance</description></item>\r\n        <item><term>CC02_NUMBER</term><description>Credit Card Number [16 digits]</description></item>\r\n        <item><term>CC02_EXPMO</term><description>Credit Card Expiration Month [2 digits]</description></item>\r\n        <item><term>CC02_EXPYE</term><description>Credit Card Expiration Year [2 digits]</description></item>\r\n        <item><term>CC02_CVV2</term><description>CVV2 Number [The CVV2 Number is not stored]</description></item>\r\n        <item><term>CC02_HFNAME</term><description>Card Holder First Name</description></item>\r\n        <item><term>CC02_HLNAME</term><description>Card Holder Last Name</description></item>\r\n        <item><term>CC02_HADD</term><description>Address</description></item>\r\n        <item><term>CC02_HCITY</term><description>City</description></item>\r\n        <item><term>CC02_HSTAT</term><description>State\\Province [2 characters]</description></item>\r\n        <item><term>CC02_HZIP</term><description>Zip\\Postal Code</description></item>\r\n        <item><term>CC02_HCOUN</term><description>Country [2 characters]</description></item>\r\n        <item><term>CC02_HPHON</term><description>Phone Number [9 digits]</description></item>\r\n        <item><term>CC02_HEMAIL</term><description>Email Address</description></item>\r\n        <item><term>CC02_ACTIVE</term><description>Active Flag</description></item>\r\n        <item><term>CC02_CHRGTYPE</term><description>Charge Type ['V' = Variable Recurring, 'F' = Fixed Recurring, 'S' = Single Charge]</description></item>\r\n        <item><term>CC02_ID</term><description>MELTEREN Internal Reference</description></item>\r\n        <item><term>CC02_ROUTNUM</term><description>Banking Route Number</description></item>\r\n        <item><term>CC02_ACCTYPE</term><description>Bank Account Type [0 = Checking, 1 = Saving]</description></item> \r\n        <item><term>CC02_BANKN</term><description>Bank Number</description></item>\r\n        <item><term>CC02_LICNUM</term><description>Driver's License Number</description></item>\r\n        <item><term>CC02_LICSTAT</term><description>Driver's License State [2 characters]</description></item>\r\n        <item><term>CC02_DOB</term><description>Date of Birth ['mm/dd/yyyy']</description></item>\r\n        <item><term>CC02_ACCNAME</term><description>Account Name</description></item>\r\n        <item><term>CC02_TOKEN</term><description>Card Token</description></item>\r\n        </list>\r\n        </returns>")]
		[SoapHeader("token", Direction = SoapHeaderDirection.In)]
		public DataTable GetCurrentCreditCard(string sLoginComp, string sLoginUser, string cust, string site)
		{
			if (!IsAuthorized("~~")) 
			{
				return null;
			}

			this.InitalizeCompDB(sLoginComp);

			int custNumber;
			if (!int.TryParse(cust, out custNumber))
			{
				return null;
			}

			// ACH ('PP') rows are excluded here, and only cards whose payment type is web-enabled
			// are returned.
			string sSql = @"SELECT CC02.* FROM CC02 
LEFT JOIN MELTEREN_DATA.dbo.CCCODES ON CC02.CC02_TYPE = MELTEREN_DATA.dbo.CCCODES.CCCODES_CODE
left join CD21 on CCCODES_CODE=CD21_CODE 
left join CD02 on CD02_CODE=CD21_PMT 
WHERE CC02_ACTIVE = 1 AND CC02_TYPE<>'PP' AND CD02_WEB = 1 AND CC02_NUMBER IS NOT NULL
 ";
			
			// A blank site or "0" means consolidated and matches only rows whose CC02_SITE is
			// NULL.
			if (site.Equals("") || site.Equals("0")) 
			{
				sSql = sSql + " AND CC02_CUST = " + custNumber + " AND CC02_SITE IS NULL";
			}
			else 
			{
				int siteNumber;
				if (!int.TryParse(site, out siteNumber))
				{
					return null;
				}
				sSql = sSql + " AND CC02_CUST=" + custNumber + " AND CC02_SITE=" + siteNumber;
			}
			DataTable Creditinfor= db_Company.GetDataView(sSql, "cc02").Table;
			foreach (DataRow dr in Creditinfor.Rows)
			{
				// NUL characters are stripped from the decoded number and token before they are
				// returned.
				dr["CC02_NUMBER"] = TxObjects.Cryptography.CreditCard.DecodeCardNumber(dr["CC02_NUMBER"].ToString()).Replace("\x00", "");
				dr["CC02_TOKEN"] = TxObjects.Cryptography.CreditCard.DecodeCardNumber(dr["CC02_TOKEN"].ToString()).Replace("\x00", "");
			}
			return Creditinfor;
		}
		
		/// <summary>
		/// Generate and email Credit Card Payment Receipt.
		/// </summary>
		/// <param name="sCompCode">Company Code [2 characters]</param>
		/// <param name="sEmailAddress">Email Address</param>
		/// <param name="sPaymentDate">Payment Date</param>
		/// <param name="sAccountNo">Customer Account [Customer Number - Site Number]</param>
		/// <param name="sPhone">Phone Number</param>
		/// <param name="sFax">Fax Number</param>
		/// <param name="sTotalAmount">Payment Total</param>
		/// <param name="sPaymentMethod">Payment Method [E.g. 'Paid By Mastercard ending with 1111']</param>
		/// <param name="sAuthenticationCode">Authorization Code</param>
		/// <param name="alPaidInvoice">Header information for Paid Invoices. [In an ArrayList]</param>
		/// <param name="sHeader">Receipt header [E.g. Account Name, Phone Number etc.]</param>
		/// <param name="sFooter">Receipt footer [E.g. Company Name, Address etc.]</param>
		/// <param name="sCust">Customer Number</param>
		/// <param name="sSite">Site Number</param>
		/// <returns>
		/// Return True if email sent successfully, returns False if send failed.        
		/// </returns>
		[WebMethod(Description="\r\n        <summary>\r\n         Generate and email Credit Card Payment Receipt.\r\n        </summary>\r\n        <param name='sCompCode'>Company Code [2 characters]</param>\r\n        <param name='sEmailAddress'>Email Address</param>\r\n        <param name='sPaymentDate'>Payment Date</param>\r\n        <param name='sAccountNo'>Customer Account [Customer Number - Site Number]</param>\r\n        <param name='sPhone'>Phone Number</param>\r\n        <param name='sFax'>Fax Number</param>\r\n        <param name='sTotalAmount'>Payment Total</param>\r\n        <param name='sPaymentMethod'>Payment Method [E.g. 'Paid By Mastercard ending with 1111']</param>\r\n        <param name='sAuthenticationCode'>Authorization Code</param>\r\n        <param name='alPaidInvoice'>Header information for Paid Invoices. [In an ArrayList]</param>\r\n        <param name='sHeader'>Receipt header [E.g. Account Name, Phone Number etc.]</param>\r\n        <param name='sFooter'>Receipt footer [E.g. Company Name, Address etc.]</param>\r\n        <param name='sCust'>Customer Number</param>\r\n        <param name='sSite'>Site Number</param>\r\n        <returns>\r\n            Return True if email sent successfully, returns False if send failed.        \r\n        </returns>")]
        [SoapHeader("token", Direction = SoapHeaderDirection.In)]
		public bool EmailPaymentReceipt(string sCompCode, string sEmailAddress, string sPaymentDate, string sAccountNo, string sPhone, string sFax, string sTotalAmount,string sCCFeeText,string sCCFeeString,bool applyCCProcFee,
			string sPaymentMethod, string sAuthenticationCode, ArrayList alPaidInvoice,string sHeader,string sFooter,string sCust,string sSite)
		{
			if (!IsAuthorized("~~")) 
			{
				return false;
			}
			this.InitalizeCompDB(sCompCode);  // This has to be the first since it also initialize db,db_Comp, and db_data

            System.Net.Mail.MailMessage mail = new System.Net.Mail.MailMessage();
			
			// Get from custom EmailTemplate stored in db
			mail.Body = PaymentReceiptEmailTemplate(sHeader, sFooter, applyCCProcFee);
			// EmailLanguage picks the subject: "fr" gives French, "enfr" gives both languages, and
			// anything else gives English.
			switch (EmailLanguage.ToLower())
			{
				case "fr":
					mail.Subject = "Reçu de paiement";
					break;
				case "enfr":
					mail.Subject = "Payment Receipt / Reçu de paiement";
					break;
				default:
					mail.Subject = "Payment Receipt";
					break;
			}

			// A malformed address makes MailAddressCollection.Add throw FormatException. That
			// happens before sending, so no event is logged.
			mail.To.Add(sEmailAddress);
			mail.Body = mail.Body.Replace("PAYMENTDATEPAYMENTDATE", sPaymentDate);
			mail.Body = mail.Body.Replace("ACCOUNTNUMBERNAMEACCOUNTNUMBERNAME", sAccountNo);
			mail.Body = mail.Body.Replace("PHONEPHONE", sPhone);
			mail.Body = mail.Body.Replace("FAXFAX", sFax);
			mail.Body = mail.Body.Replace("PAYMENTMETHODPAYMENTMETHOD", sPaymentMethod);
			mail.Body = mail.Body.Replace("AUTHENTICATIONCODEAUTHENTICATIONCODE", sAuthenticationCode);
			mail.Body = mail.Body.Replace("TOTALAMOUNTTOTALAMOUNT", sTotalAmount);
			// The fee placeholders are filled only when the fee applies. The template is built
			// with the same flag.
			if(applyCCProcFee)
			{
				mail.Body = mail.Body.Replace("CCPROCFEELABELCCPROCFEELABEL", sCCFeeText);
				mail.Body = mail.Body.Replace("CCPROCFEECCPROCFEE", sCCFeeString);
			}
		
			//Create Detail Line 
			string strDetailLine = "";
			foreach (ArrayList ar in alPaidInvoice) 
			{
				// Row layout: ar[0] is the label, ar[1] and ar[4] are amounts, and ar[3] is the
				// date, which is blanked for "On Account". The amounts are printed as parsed, so
				// "50.5" shows as "$50.5", and text that is not a number throws FormatException.
				string strLine = @"
                <tr>
                <td>" + ar[0] + @"</td>
                <td class=""date"">"+ (ar[0].ToString().Equals("On Account", StringComparison.OrdinalIgnoreCase) ? "" : ar[3])+ @"</td>
                <td class=""money"" align=""right"">$"+ decimal.Parse(ar[1].ToString())+@"</td>
                <td class=""money"" align=""right"">$"+ decimal.Parse(ar[4].ToString())+@"</td>
                </tr> ";
                strDetailLine += strLine;
			}
			mail.Body = mail.Body.Replace("DETAILLINEDETAILLINE", strDetailLine);
			bool bSendEmail = SendNetMessage(sCompCode, mail, TxObjects.EmailNotification.DocumentType.CreditCardProcessing);
			string sActivity = "Receipt of Credit Card (Transaction " + sAuthenticationCode + " has been emailed to " + sEmailAddress + " )";
			// The event is logged even when sending failed. Site 0 is logged as -1, and the
			// numbers must parse as integers.
			TxLog.WriteEventLog(TxLog.LogTypes.Sending_Email, sActivity, int.Parse(sCust), int.Parse(sSite) == 0 ? -1 : int.Parse(sSite), -1, -1, "web_user");
			return bSendEmail;
		}
		
		/// <summary>
		/// Generate and email Credit Card Payment Receipt.
		/// </summary>
		/// <param name="sCompCode">Company Code [2 characters]</param>
		/// <param name="sEmailAddress">Email Address</param>
		/// <param name="sPaymentDate">Payment Date</param>
		/// <param name="sAccountNo">Customer Account [Customer Number - Site Number]</param>
		/// <param name="sPhone">Phone Number</param>
		/// <param name="sFax">Fax Number</param>
		/// <param name="sTotalAmount">Payment Total</param>
		/// <param name="sPaymentMethod">Payment Method [E.g. 'Paid By Mastercard ending with 1111']</param>
		/// <param name="sAuthenticationCode">Authorization Code</param>
		/// <param name="strPaidInvoice">Header information for Paid Invoices. [In a string]</param>
		/// <param name="sHeader">Receipt header [E.g. Account Name, Phone Number etc.]</param>
		/// <param name="sFooter">Receipt footer [E.g. Company Name, Address etc.]</param>
		/// <returns>
		/// Return True if email sent successfully, returns False if send failed.        
		/// </returns>
		[SoapHeader("token", Direction = SoapHeaderDirection.In)]
		[WebMethod(Description="\r\n        <summary>\r\n         Generate and email Credit Card Payment Receipt.\r\n        </summary>\r\n        <param name='sCompCode'>Company Code [2 characters]</param>\r\n        <param name='sEmailAddress'>Email Address</param>\r\n        <param name='sPaymentDate'>Payment Date</param>\r\n        <param name='sAccountNo'>Customer Account [Customer Number - Site Number]</param>\r\n        <param name='sPhone'>Phone Number</param>\r\n        <param name='sFax'>Fax Number</param>\r\n        <param name='sTotalAmount'>Payment Total</param>\r\n        <param name='sPaymentMethod'>Payment Method [E.g. 'Paid By Mastercard ending with 1111']</param>\r\n        <param name='sAuthenticationCode'>Authorization Code</param>\r\n        <param name='strPaidInvoice'>Header information for Paid Invoices. [In a string]</param>\r\n        <param name='sHeader'>Receipt header [E.g. Account Name, Phone Number etc.]</param>\r\n        <param name='sFooter'>Receipt footer [E.g. Company Name, Address etc.]</param>\r\n        <returns>\r\n            Return True if email sent successfully, returns False if send failed.        \r\n        </returns>")]
		public bool EmailPaymentReceiptByInvoiceString(string sCompCode, string sEmailAddress, string sPaymentDate, string sAccountNo, string sPhone, string sFax, string sTotalAmount,string sCCFeeText,string sCCFeeString,bool applyCCProcFee,
			string sPaymentMethod, string sAuthenticationCode, string strPaidInvoice,string sHeader,string sFooter)
		{
			ArrayList alPaidInvoice = ConvertStringToArrayList(strPaidInvoice, '|',';');
			// No customer or site comes in here, so the event is logged against customer 0 and
			// site -1.
			return EmailPaymentReceipt(sCompCode,sEmailAddress,sPaymentDate,sAccountNo,sPhone,sFax,sTotalAmount,sCCFeeText,sCCFeeString,applyCCProcFee
			, sPaymentMethod, sAuthenticationCode,alPaidInvoice,sHeader,sFooter,"0","0");
		}

		/// <summary>
		/// Determines if the credit card processing fee applies to the current customer/site
		/// </summary>
		/// <param name="sCompCode">Company Code [2 characters]</param>
		/// <param name="iCust">Customer Number</param>
		/// <param name="iSite">Site Number</param>
		/// <returns>
		/// True if the credit card processing fee applies to the current customer
		/// </returns>
		[WebMethod(Description="\r\n        <summary>\r\n            Determines if the credit card processing fee applies to the current customer/site\r\n        </summary>\r\n        <param name='sCompCode'>Company Code [2 characters]</param>\r\n        <param name='sCust'>Customer Number</param>\r\n        <param name='sSite'>Site Number</param>\r\n        <returns>\r\n            True if the credit card processing fee applies to the current customer\r\n        </returns>")]
		[SoapHeader("token", Direction = SoapHeaderDirection.In)]
		public bool ApplyCreditCardProcessingFeeToCustomer(string sCompCode, int iCust,int iSite)
		{
			if (!IsAuthorized("~~")) 
			{
				return false;
			}
			this.InitalizeCompDB(sCompCode);  // This has to be the first since it also initialize db,db_Comp, and db_data

			bool retVal=false;
			// A site of 0 or below reads the customer flag in CM03. A positive site reads only the
			// CM04 flag and does not fall back to CM03.
			if (iSite<=0)
			{
				object objVal=db_Company.ExecuteScalar("select cm03_applyccprocfee from cm03 where cm03_cust="+iCust.ToString());
				// A missing row or a NULL flag reads as false.
				if (objVal!=null && objVal.ToString()!="")
				{
					retVal=Convert.ToBoolean(objVal);

				}
			}
			else
			{
				object objVal=db_Company.ExecuteScalar("select cm04_applyccprocfee from cm04 where cm04_cust="+iCust.ToString()+" and cm04_site="+iSite.ToString());
				if (objVal!=null && objVal.ToString()!="")
				{
					retVal=Convert.ToBoolean(objVal);
				}
			}
			return retVal;
		}
    }
}
