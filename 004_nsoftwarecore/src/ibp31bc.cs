/*
 * Defines configuration for electronic check gateways. Each class derives from CheckGatewayInfo
 * and its constructor only assigns fixed tables, with no logic and no shared state. The tables are
 * positional: across the named gateways, the same zero-based index names the same item. For
 * example, RequestFields slot 1 is the account number field (ckacct, ecom_payment_check_account,
 * ecp_account_no) and slot 25 the amount field. ResponseFields and Actions line up the same way,
 * so changing the order of one class's array breaks its match with the same slot in the others.
 */
using System.IO;

using nsoftware.core.j2cs;

namespace nsoftware.core {
  /// <summary>
  /// Settings for gateway 40. It uses Mode 0, sends no ExtraFields, and has a one-slot
  /// TransactionTypes table.
  /// </summary>
  internal class MerchantPartnersCheckGateway : CheckGatewayInfo {
    public MerchantPartnersCheckGateway() {
      GatewayId = 40;
      Url = JavaString.Create("https://trans.merchantpartners.com/cgi-bin/process.cgi");
      
      // Holds 29 slots. The literal text "NULL", a string rather than a C# null, fills slots this
      // class leaves unnamed. For example, slot 2 is "NULL" here but
      // ecom_payment_check_account_type in the PaymentsGateway classes. Slot 16 holds a single
      // name field (ccname), where those classes split the name into slot 16 (first name) and slot
      // 18 (last name).
      RequestFields = new JavaString[] { JavaString.Create("ckaba"), JavaString.Create("ckacct"), JavaString.Create("NULL"), JavaString.Create("NULL"), JavaString.Create("ckname"), JavaString.Create("NULL"), JavaString.Create("ci_dlnum"), JavaString.Create("NULL"), JavaString.Create("NULL"), JavaString.Create("ci_ssnum"), JavaString.Create("NULL"), JavaString.Create("ci_billaddr1"), JavaString.Create("ci_billcity"), JavaString.Create("ci_billcountry"), JavaString.Create("ci_email"), JavaString.Create("NULL"), JavaString.Create("ccname"), JavaString.Create("ci_ipaddress"), JavaString.Create("NULL"), JavaString.Create("ci_phone"), JavaString.Create("ci_billstate"), JavaString.Create("ci_billzip"), JavaString.Create("orderkeyid"), JavaString.Create("acctid"), JavaString.Create("subid"), JavaString.Create("amount"), JavaString.Create("ci_memo"), JavaString.Create("action"), JavaString.Create("historykeyid") };
      
      // Holds seven response slots. Slot 0 (result) lines up with pg_response_type and ics_rcode,
      // and slot 4 (historyid) with pg_trace_number and request_id. Slot 6 is the text "NULL" in
      // every named gateway here.
      ResponseFields = new JavaString[] { JavaString.Create("result"), JavaString.Create("Status"), JavaString.Create("authcode"), JavaString.Create("NULL"), JavaString.Create("historyid"), JavaString.Create("orderid"), JavaString.Create("NULL") };
      
      ExtraFields = new JavaString[0];
      
      Mode = 0;
      // The two actions follow the same order as IcsCheckGateway: a sale or debit at index 0 and a
      // credit at index 1.
      Actions = new JavaString[]{ JavaString.Create("ns_quicksale_check"), JavaString.Create("ns_credit") };
      // This is a one-element array whose only entry is a C# null, unlike the two-entry "C"/"S"
      // tables of the PaymentsGateway and ICS classes.
      TransactionTypes = new JavaString[1];
      // SuccessCodes has three slots in every class of this file, but only the first is set here,
      // to "1". The other two are C# nulls.
      SuccessCodes = new JavaString[]{ JavaString.Create("1"), null, null };
    }
  }
  
  /// <summary>
  /// This configuration has GatewayId -1 and an empty Url. Every request and response slot holds
  /// the text "(null)", which differs from both the "NULL" text and a C# null used elsewhere.
  /// Actions, TransactionTypes and SuccessCodes are arrays of C# nulls, with SuccessCodes keeping
  /// the three slots the named gateways use.
  /// </summary>
  internal class EmptyCheckGatewayA : CheckGatewayInfo {
    public EmptyCheckGatewayA() {
      GatewayId = -1;
      Url = JavaString.Create("");
      
      RequestFields = new JavaString[] { JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)") };
      
      ResponseFields = new JavaString[] { JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)") };
      
      ExtraFields = new JavaString[0];
      
      Mode = 0;
      Actions = new JavaString[1];
      TransactionTypes = new JavaString[1];
      SuccessCodes = new JavaString[3];
    }
  }

  /// <summary>
  /// Same configuration as EmptyCheckGatewayA, value for value.
  /// </summary>
  internal class EmptyCheckGatewayB : CheckGatewayInfo {
    public EmptyCheckGatewayB() {
      GatewayId = -1;
      Url = JavaString.Create("");
      
      RequestFields = new JavaString[] { JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)") };
      
      ResponseFields = new JavaString[] { JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)") };
      
      ExtraFields = new JavaString[0];
      
      Mode = 0;
      Actions = new JavaString[1];
      TransactionTypes = new JavaString[1];
      SuccessCodes = new JavaString[3];
    }
  }

  /// <summary>
  /// Same configuration as EmptyCheckGatewayA and EmptyCheckGatewayB, value for value.
  /// </summary>
  internal class EmptyCheckGatewayC : CheckGatewayInfo {
    public EmptyCheckGatewayC() {
      GatewayId = -1;
      Url = JavaString.Create("");
      
      RequestFields = new JavaString[] { JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)") };
      
      ResponseFields = new JavaString[] { JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)"), JavaString.Create("(null)") };
      
      ExtraFields = new JavaString[0];
      
      Mode = 0;
      Actions = new JavaString[1];
      TransactionTypes = new JavaString[1];
      SuccessCodes = new JavaString[3];
    }
  }

  
  /// <summary>
  /// Settings for gateway 44. It differs from the other named gateways in using Mode 1, numeric
  /// action codes and a non-empty ExtraFields table. The request table fills most slots, including
  /// slot 9 (pg_billto_ssn), slot 17 (pg_consumer_id), slot 24 (pg_password) and slot 28
  /// (pg_original_trace_number). IcsCheckGateway leaves all four of those slots as "NULL".
  /// </summary>
  internal class PaymentsGatewayCheckGateway : CheckGatewayInfo {
    public PaymentsGatewayCheckGateway() {
      GatewayId = 44;
      Url = JavaString.Create("https://www.paymentsgateway.net/cgi-bin/postauth.pl");
      
      // Slot 26 is "NULL" here, while MerchantPartnersCheckGateway puts ci_memo in that position.
      // Slot 27 carries pg_transaction_type, in the same position as MerchantPartners' action
      // field.
      RequestFields = new JavaString[] { JavaString.Create("ecom_payment_check_trn"), JavaString.Create("ecom_payment_check_account"), JavaString.Create("ecom_payment_check_account_type"), JavaString.Create("NULL"), JavaString.Create("NULL"), JavaString.Create("ecom_payment_check_checkno"), JavaString.Create("pg_billto_dl_number"), JavaString.Create("pg_billto_dl_state"), JavaString.Create("pg_billto_date_of_birth"), JavaString.Create("pg_billto_ssn"), JavaString.Create("NULL"), JavaString.Create("ecom_billto_postal_street_line1"), JavaString.Create("ecom_billto_postal_city"), JavaString.Create("ecom_billto_postal_countrycode"), JavaString.Create("ecom_billto_online_email"), JavaString.Create("NULL"), JavaString.Create("ecom_billto_postal_name_first"), JavaString.Create("pg_consumer_id"), JavaString.Create("ecom_billto_postal_name_last"), JavaString.Create("ecom_billto_telecom_phone_number"), JavaString.Create("ecom_billto_postal_stateprov"), JavaString.Create("ecom_billto_postal_postalcode"), JavaString.Create("ecom_consumerorderid"), JavaString.Create("pg_merchant_id"), JavaString.Create("pg_password"), JavaString.Create("pg_total_amount"), JavaString.Create("NULL"), JavaString.Create("pg_transaction_type"), JavaString.Create("pg_original_trace_number") };
      
      // Unlike IcsCheckGateway, slot 5 echoes ecom_consumerorderid, the same name this gateway
      // sends in request slot 22.
      ResponseFields = new JavaString[] { JavaString.Create("pg_response_type"), JavaString.Create("pg_response_description"), JavaString.Create("pg_authorization_code"), JavaString.Create("pg_avs_result"), JavaString.Create("pg_trace_number"), JavaString.Create("ecom_consumerorderid"), JavaString.Create("NULL") };
      
      // This table holds two strings, pg_avs_method and a six-character string. Every other class
      // in this file assigns an empty array here.
      ExtraFields = new JavaString[] { JavaString.Create("pg_avs_method"), JavaString.Create("000000") };
      
      // Mode is 1 only in the two PaymentsGateway classes. All other classes in this file use 0.
      Mode = 1;
      // The action slots hold numeric codes rather than names, kept in the same two-slot order as
      // the other gateways' action tables.
      Actions = new JavaString[]{ JavaString.Create("20"), JavaString.Create("23") };
      // This holds the same two transaction type strings as IcsCheckGateway, in the same order.
      TransactionTypes = new JavaString[]{ JavaString.Create("C"), JavaString.Create("S") };
      // Only the first success slot is set here, to "A". The other two stay null.
      SuccessCodes = new JavaString[]{ JavaString.Create("A"), null, null };
    }
  }

  
  /// <summary>
  /// Identical to PaymentsGatewayCheckGateway in every table; only GatewayId differs (45 instead of
  /// 44). A change meant for both has to be made in both constructors.
  /// </summary>
  internal class PaymentsGatewayCheckGatewayAlt : CheckGatewayInfo {
    public PaymentsGatewayCheckGatewayAlt() {
      GatewayId = 45;
      Url = JavaString.Create("https://www.paymentsgateway.net/cgi-bin/postauth.pl");
      
      RequestFields = new JavaString[] { JavaString.Create("ecom_payment_check_trn"), JavaString.Create("ecom_payment_check_account"), JavaString.Create("ecom_payment_check_account_type"), JavaString.Create("NULL"), JavaString.Create("NULL"), JavaString.Create("ecom_payment_check_checkno"), JavaString.Create("pg_billto_dl_number"), JavaString.Create("pg_billto_dl_state"), JavaString.Create("pg_billto_date_of_birth"), JavaString.Create("pg_billto_ssn"), JavaString.Create("NULL"), JavaString.Create("ecom_billto_postal_street_line1"), JavaString.Create("ecom_billto_postal_city"), JavaString.Create("ecom_billto_postal_countrycode"), JavaString.Create("ecom_billto_online_email"), JavaString.Create("NULL"), JavaString.Create("ecom_billto_postal_name_first"), JavaString.Create("pg_consumer_id"), JavaString.Create("ecom_billto_postal_name_last"), JavaString.Create("ecom_billto_telecom_phone_number"), JavaString.Create("ecom_billto_postal_stateprov"), JavaString.Create("ecom_billto_postal_postalcode"), JavaString.Create("ecom_consumerorderid"), JavaString.Create("pg_merchant_id"), JavaString.Create("pg_password"), JavaString.Create("pg_total_amount"), JavaString.Create("NULL"), JavaString.Create("pg_transaction_type"), JavaString.Create("pg_original_trace_number") };
      
      ResponseFields = new JavaString[] { JavaString.Create("pg_response_type"), JavaString.Create("pg_response_description"), JavaString.Create("pg_authorization_code"), JavaString.Create("pg_avs_result"), JavaString.Create("pg_trace_number"), JavaString.Create("ecom_consumerorderid"), JavaString.Create("NULL") };
      
      ExtraFields = new JavaString[] { JavaString.Create("pg_avs_method"), JavaString.Create("000000") };
      
      Mode = 1;
      Actions = new JavaString[]{ JavaString.Create("20"), JavaString.Create("23") };
      TransactionTypes = new JavaString[]{ JavaString.Create("C"), JavaString.Create("S") };
      SuccessCodes = new JavaString[]{ JavaString.Create("A"), null, null };
    }
  }

  /// <summary>
  /// Settings for gateway 46. It uses Mode 0, an empty Url and no ExtraFields, and its Actions and
  /// TransactionTypes tables each have two entries.
  /// </summary>
  internal class IcsCheckGateway : CheckGatewayInfo {
    public IcsCheckGateway() {
      GatewayId = 46;
      Url = JavaString.Create("");
      
      // Compared with the PaymentsGateway request table, slots 9, 17, 24 and 28 are "NULL" here.
      // Slot 22 uses merchant_ref_number, in the position where the other gateways place their
      // order identifier.
      RequestFields = new JavaString[] { JavaString.Create("ecp_rdfi"), JavaString.Create("ecp_account_no"), JavaString.Create("ecp_account_type"), JavaString.Create("NULL"), JavaString.Create("NULL"), JavaString.Create("ecp_check_no"), JavaString.Create("driver_license_no"), JavaString.Create("driver_license_state"), JavaString.Create("date_of_birth"), JavaString.Create("NULL"), JavaString.Create("NULL"), JavaString.Create("bill_address1"), JavaString.Create("bill_city"), JavaString.Create("bill_country"), JavaString.Create("customer_email"), JavaString.Create("NULL"), JavaString.Create("customer_firstname"), JavaString.Create("NULL"), JavaString.Create("customer_lastname"), JavaString.Create("customer_phone"), JavaString.Create("bill_state"), JavaString.Create("bill_zip"), JavaString.Create("merchant_ref_number"), JavaString.Create("merchant_id"), JavaString.Create("NULL"), JavaString.Create("grand_total_amount"), JavaString.Create("NULL"), JavaString.Create("ics_applications"), JavaString.Create("NULL") };
      
      // Slot 1 holds an empty string rather than the "NULL" text the other classes use for unnamed
      // slots. Slot 5 is "NULL", where the other gateways name an order identifier field. Anything
      // that compares slots against "NULL" will therefore treat slot 1 differently from slot 5.
      ResponseFields = new JavaString[] { JavaString.Create("ics_rcode"), JavaString.Create(""), JavaString.Create("ecp_debit_result_code"), JavaString.Create("ecp_debit_avs"), JavaString.Create("request_id"), JavaString.Create("NULL"), JavaString.Create("NULL") };
      
      ExtraFields = new JavaString[0];
      
      Mode = 0;
      Actions = new JavaString[]{ JavaString.Create("ics_ecp_debit"), JavaString.Create("ics_ecp_credit") };
      TransactionTypes = new JavaString[]{ JavaString.Create("C"), JavaString.Create("S") };
      // Only the first success slot is set, to "1", the same value as
      // MerchantPartnersCheckGateway. The other two are C# nulls.
      SuccessCodes = new JavaString[]{ JavaString.Create("1"), null, null };
    }
  }
}
