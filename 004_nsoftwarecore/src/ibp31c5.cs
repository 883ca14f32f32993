/*
 * Sets up another gateway profile by assigning fixed literals to inherited tables, with no
 * behavior beyond the constructor. Request names take 23 slots and response keys take 7, in the
 * same positions as the sibling constructors. For example, the card number sits at request slot 2
 * and the amount at slot 18. This profile has no extra request entries, and its g table holds
 * one-letter codes instead of operation words.
 */
#pragma warning disable 1591

using nsoftware.core.j2cs;

namespace nsoftware.core {
    /// **
    //* IBizPay10iOgate...
    //* This is the SDK that integrates to developers with iOgate!!
    //*/
    //*iOgate url: https://cart.bamart.com/payment.mart
    //*CheckoutVariables: ecom_payment_card_expdate_month|ecom_payment_card_expdate_year|ecom_payment_card_number|ecom_payment_card_verification|ecom_billto_postal_street_line1|ecom_billto_postal_city|ecom_billto_postal_countrycode|ecom_billto_online_email|NULL|ecom_billto_postal_name_first|ioc_merchant_shopper_id|ecom_billto_postal_name_last|ecom_billto_telecom_phone_number|ecom_billto_postal_stateprov|ecom_billto_postal_postalcode|ioc_merchant_order_id|ioc_merchant_id|NULL|ioc_order_total_amount|ioc_order_description|ioc_auto_settle_flag|NULL|NULL
    internal class ibp31c5 : ibp31dk {

        public ibp31c5() {
            this.a = 19;
            this.b = ibp31d.a("https://cart.bamart.com/payment.mart");
            // Expiry month and year occupy separate slots 0 and 1. Only slots 8, 17, 21 and 22
            // hold the literal "NULL"; every other slot names a field.
            this.c = new ibp31d[23];
            this.c[0] = ibp31d.a("ecom_payment_card_expdate_month");
            this.c[1] = ibp31d.a("ecom_payment_card_expdate_year");
            this.c[2] = ibp31d.a("ecom_payment_card_number");
            this.c[3] = ibp31d.a("ecom_payment_card_verification");
            this.c[4] = ibp31d.a("ecom_billto_postal_street_line1");
            this.c[5] = ibp31d.a("ecom_billto_postal_city");
            this.c[6] = ibp31d.a("ecom_billto_postal_countrycode");
            this.c[7] = ibp31d.a("ecom_billto_online_email");
            this.c[8] = ibp31d.a("NULL");
            this.c[9] = ibp31d.a("ecom_billto_postal_name_first");
            this.c[10] = ibp31d.a("ioc_merchant_shopper_id");
            this.c[11] = ibp31d.a("ecom_billto_postal_name_last");
            this.c[12] = ibp31d.a("ecom_billto_telecom_phone_number");
            this.c[13] = ibp31d.a("ecom_billto_postal_stateprov");
            this.c[14] = ibp31d.a("ecom_billto_postal_postalcode");
            this.c[15] = ibp31d.a("ioc_merchant_order_id");
            this.c[16] = ibp31d.a("ioc_merchant_id");
            this.c[17] = ibp31d.a("NULL");
            this.c[18] = ibp31d.a("ioc_order_total_amount");
            this.c[19] = ibp31d.a("ioc_order_description");
            this.c[20] = ibp31d.a("ioc_auto_settle_flag");
            this.c[21] = ibp31d.a("NULL");
            this.c[22] = ibp31d.a("NULL");
            // All seven response keys are real names with no "NULL" literal, which only this
            // constructor and ibp31fu do. Slot 6 names the card verification result, matching the
            // CVV2 or security slots of the siblings.
            this.d = new ibp31d[7];
            this.d[0] = ibp31d.a("IOC_response_code");
            this.d[1] = ibp31d.a("IOC_reject_description");
            this.d[2] = ibp31d.a("IOC_authorization_code");
            this.d[3] = ibp31d.a("IOC_avs_result");
            this.d[4] = ibp31d.a("IOC_order_id");
            this.d[5] = ibp31d.a("IOC_merchant_order_id");
            this.d[6] = ibp31d.a("Ecom_payment_card_verification_rc");
            // e is a zero-length array and f is 0, which keeps f equal to half of e's length as in
            // the other constructors.
            this.e = new ibp31d[0];
            this.f = 0;
            // Only g[0] and g[1] carry values, the strings "Y" and "N". The remaining five slots
            // hold the literal "NULL".
            this.g = new ibp31d[7];
            this.g[0] = ibp31d.a("Y");
            this.g[1] = ibp31d.a("N");
            this.g[2] = ibp31d.a("NULL");
            this.g[3] = ibp31d.a("NULL");
            this.g[4] = ibp31d.a("NULL");
            this.g[5] = ibp31d.a("NULL");
            this.g[6] = ibp31d.a("NULL");
            // h has one unassigned slot and i has three with only i[0] set, so h[0], i[1] and i[2]
            // are null references.
            this.h = new ibp31d[1];
            this.i = new ibp31d[3];
            this.i[0] = ibp31d.a("0");
        }

    }
}

#pragma warning restore 1591
