/*
 * Builds and sends a card charge request to a remote service, then turns its comma-separated reply
 * into a fraud score, a transaction id and a response code. Request values live in a 28-slot list,
 * and FieldName maps each slot index to a field name; the setters write slots and the getters read
 * them back. an resets state and sets defaults. p posts every non-empty slot plus a type=csv pair
 * to the URL, stores the raw reply and hands it to ParseResponse, which either fills the result
 * fields or throws ibp31ez. a5 exposes the raw reply, the response code and the URL as named
 * properties.
 */
namespace nsoftware.core {
    using System;
    using nsoftware.core.j2cs;

    internal class ibp31c4 : ibp31ed {
        private ibp31dy fields = new ibp31dy();
        private ibp31c7 response = new ibp31c7();
        private ibp31c7 fraudScore = new ibp31c7();
        private ibp31c7 transactionId = new ibp31c7();
        private ibp31c7 responseCode = new ibp31c7();

        public ibp31c4(object owner, object host)
            : base(owner, host) {
            // The reset runs inside a try, so an ibp31ez raised while applying defaults does not
            // escape the constructor.
            try {
                this.an();
            }
            catch (ibp31ez) {
            }
        }

        /// <summary>
        /// Maps a slot index to its request field name. The matching getter and setter use the same
        /// index, and any index outside 0 through 27 maps to empty text.
        /// </summary>
        private ibp31d FieldName(int index) {
            ibp31d name;
            switch (index) {
                case 0: {
                    name = ibp31d.a("merchant_id");
                    break;
                }
                case 1: {
                    name = ibp31d.a("security_1");
                    break;
                }
                case 2: {
                    name = ibp31d.a("security_2");
                    break;
                }
                case 3: {
                    name = ibp31d.a("ecom_billto_online_ip");
                    break;
                }
                case 4: {
                    name = ibp31d.a("ecom_billto_postal_name_first");
                    break;
                }
                case 5: {
                    name = ibp31d.a("ecom_billto_postal_name_last");
                    break;
                }
                case 6: {
                    name = ibp31d.a("ecom_billto_postal_postalcode");
                    break;
                }
                case 7: {
                    name = ibp31d.a("ecom_billto_postal_countrycode");
                    break;
                }
                case 8: {
                    name = ibp31d.a("ecom_billto_telecom_phone_number");
                    break;
                }
                case 9: {
                    name = ibp31d.a("ecom_billto_online_email");
                    break;
                }
                case 10: {
                    name = ibp31d.a("ecom_transaction_amount");
                    break;
                }
                case 11: {
                    name = ibp31d.a("ecom_payment_card_number");
                    break;
                }
                case 12: {
                    name = ibp31d.a("ecom_payment_card_expdate_month");
                    break;
                }
                case 13: {
                    name = ibp31d.a("ecom_payment_card_expdate_year");
                    break;
                }
                case 14: {
                    name = ibp31d.a("invoice_number");
                    break;
                }
                case 15: {
                    name = ibp31d.a("product_description");
                    break;
                }
                case 16: {
                    name = ibp31d.a("client_id");
                    break;
                }
                case 17: {
                    name = ibp31d.a("currency");
                    break;
                }
                case 18: {
                    name = ibp31d.a("ecom_billto_postal_street_line1");
                    break;
                }
                case 19: {
                    name = ibp31d.a("ecom_billto_postal_street_line2");
                    break;
                }
                case 20: {
                    name = ibp31d.a("ecom_billto_postal_city");
                    break;
                }
                case 21: {
                    name = ibp31d.a("ecom_billto_postal_stateprov");
                    break;
                }
                case 22: {
                    name = ibp31d.a("misc_field_1");
                    break;
                }
                case 23: {
                    name = ibp31d.a("misc_field_2");
                    break;
                }
                case 24: {
                    name = ibp31d.a("misc_field_3");
                    break;
                }
                case 25: {
                    name = ibp31d.a("misc_field_4");
                    break;
                }
                case 26: {
                    name = ibp31d.a("misc_field_5");
                    break;
                }
                case 27: {
                    name = ibp31d.a("test");
                    break;
                }
                default: {
                    name = ibp31d.a("");
                    break;
                }
            }
            return name;
        }

        public void an() {
            base.an();
            // fields is reset through two calls, the second taking 28, which is the slot count
            // every loop and accessor here relies on.
            this.fields.a();
            this.fields.a(28);
            this.l();
            // Defaults: country code US goes into slot 7, currency USD into slot 17, and the test
            // flag is turned off. The service URL is set through the same an overload that the URL
            // property setter uses.
            this.g(ibp31d.a("US"));
            this.s(ibp31d.a("USD"));
            this.a(false);
            this.an(ibp31d.a("https://api.precharge.net/charge/nsoftware"));
        }

        /// <summary>
        /// Clears the raw reply and the three values ParseResponse extracts from it.
        /// </summary>
        public void l() {
            this.response.a();
            this.responseCode.a();
            this.fraudScore.a();
            this.transactionId.a();
        }

        /// <summary>
        /// Order matters. Fields are added first, then the fixed type=csv pair, then the request
        /// goes to the URL returned by ck. The reply is stored before it is parsed, so Response
        /// holds the raw text even when parsing throws.
        /// </summary>
        public void p() {
            for (int index = 0; index < 28; index++) {
                // Empty slots are skipped, so an unset field, or a false test flag, is left out of
                // the request instead of being sent blank.
                if (this.ValueLength(this.fields.b(index)) > 0) {
                    this.e(this.FieldName(index), this.fields.b(index));
                }
            }
            this.e(ibp31d.a("type"), ibp31d.a("csv"));
            this.aj(this.ck());
            this.response.a(new ibp31d(this.b2()));
            this.ParseResponse(this.response);
        }

        /// <summary>
        /// Works in two passes: the first splits the reply into parallel key and value lists, and
        /// the second acts on the keys it recognises. Example: "response=1,score=42,transaction=T9"
        /// yields the keys response, score and transaction with the values 1, 42 and T9.
        /// </summary>
        private void ParseResponse(ibp31c7 reply) {
            ibp31dy keys = new ibp31dy();
            ibp31dy values = new ibp31dy();
            ibp31c7 remaining = new ibp31c7();
            remaining.a(reply.c());
            while (remaining.b() > 0) {
                ibp31c7 pair = new ibp31c7();
                // Position of the next comma; when none is left, the whole remainder is treated as
                // the last pair.
                int comma = remaining.a(',');
                if (comma == -1) {
                    comma = remaining.b();
                }
                // The pair text is the remainder up to, but not including, the comma.
                pair.a(remaining.c(), comma);
                int separator = pair.a('=');
                // A pair with no '=' aborts the whole parse with code 502, even if earlier pairs
                // were valid.
                if (separator == -1) {
                    throw new ibp31ez(502, ibp31d.a("Invalid response format."));
                }
                keys.a(pair.c(), separator);
                // Drops the key and the '=' so only the value remains; "score=42" has '=' at 5, so
                // its first 6 characters go and "42" is left.
                pair.a(separator + 1);
                values.a(pair.c());
                // Moves past the pair and its comma. On the last pair, comma equals the remaining
                // length, so the advance of length plus one is clamped by ibp31c7.a to the length;
                // the buffer empties and the loop ends.
                remaining.a(comma + 1);
            }
            // Keys are handled in reply order, so an error key throws before any later key is
            // examined. Keys not tested here are ignored.
            for (int index = 0; index < keys.b(); index++) {
                if (!this.Differs(keys.b(index), ibp31d.a("error"))) {
                    // The error code text is turned into a message by ErrorDescription and thrown
                    // with code 501.
                    throw new ibp31ez(501, this.ErrorDescription(values.b(index)));
                }
                else {
                    if (!this.Differs(keys.b(index), ibp31d.a("response"))) {
                        this.responseCode.a(values.b(index));
                        // A response value of "2" is treated as a rejection and thrown as 503. The
                        // code is already stored by then, so ResponseCode still reports it.
                        if (!this.Differs(this.responseCode.c(), ibp31d.a("2"))) {
                            throw new ibp31ez(503, ibp31d.a("Transaction Rejected."));
                        }
                    }
                    else {
                        if (!this.Differs(keys.b(index), ibp31d.a("score"))) {
                            this.fraudScore.a(values.b(index));
                        }
                        else {
                            if (!this.Differs(keys.b(index), ibp31d.a("transaction"))) {
                                this.transactionId.a(values.b(index));
                            }
                        }
                    }
                }
            }
            // Both a response code and a fraud score are required, and either one missing gives
            // 502. A missing transaction id is not checked.
            if (this.responseCode.b() == 0) {
                throw new ibp31ez(502, ibp31d.a("No response code returned from server."));
            }
            if (this.fraudScore.b() == 0) {
                throw new ibp31ez(502, ibp31d.a("No fraud score returned from server."));
            }
        }

        private ibp31d ErrorDescription(ibp31d errorCode) {
            // Code text that does not parse as an integer leaves code at 0. That value, like any
            // number not listed below, gives empty text; for example, "abc" and "200" both return
            // empty.
            int code = 0;
            try {
                code = int.Parse(ibp31d.a(errorCode));
            }
            catch (Exception) {
            }
            ibp31d description;
            switch (code) {
                case 101: {
                    description = ibp31d.a("Server error 101: Invalid Request Method. For security reasons, all requests must be received using the POST command. GET request will be rejected and not processed.");
                    break;
                }
                case 102: {
                    description = ibp31d.a("Server error 102: Invalid Request URL. Requires SSL enabled, https:// Port 443");
                    break;
                }
                case 103: {
                    description = ibp31d.a("Server error 103: Invalid Security Code(s). Security codes do not match account verification.");
                    break;
                }
                case 104: {
                    description = ibp31d.a("Server error 104: Merchant Status Not Verified.");
                    break;
                }
                case 105: {
                    description = ibp31d.a("Server error 105: Merchant feed has been disabled by the merchant.");
                    break;
                }
                case 106: {
                    description = ibp31d.a("Server error 106: Invalid Request Type. Request must be submitted via a POST call, not GET.");
                    break;
                }
                case 107: {
                    description = ibp31d.a("Server error 107: Missing CustpmerIP Address.");
                    break;
                }
                case 108: {
                    description = ibp31d.a("Server error 108: Invalid CustomerIP Address Syntax.");
                    break;
                }
                case 109: {
                    description = ibp31d.a("Server error 109: Missing CustomerFirstName.");
                    break;
                }
                case 110: {
                    description = ibp31d.a("Server error 110: Invalid CustomerFirstName.");
                    break;
                }
                case 111: {
                    description = ibp31d.a("Server error 111: Missing CustomerLastName.");
                    break;
                }
                case 112: {
                    description = ibp31d.a("Server error 112: Invalid CustomerLastName.");
                    break;
                }
                case 113: {
                    description = ibp31d.a("Server error 113: Invalid CustomerAddress1.");
                    break;
                }
                case 114: {
                    description = ibp31d.a("Server error 114: Invalid CustomerAddress2.");
                    break;
                }
                case 115: {
                    description = ibp31d.a("Server error 115: Invalid CustomerCity.");
                    break;
                }
                case 116: {
                    description = ibp31d.a("Server error 116: Invalid CustomerState.");
                    break;
                }
                case 117: {
                    description = ibp31d.a("Server error 117: Invalid CustomerCountry.");
                    break;
                }
                case 118: {
                    description = ibp31d.a("Server error 118: Missing CustomerZip.");
                    break;
                }
                case 119: {
                    description = ibp31d.a("Server error 119: Invalid CustomerZip.");
                    break;
                }
                case 120: {
                    description = ibp31d.a("Server error 120: Missing CustomerPhone.");
                    break;
                }
                case 121: {
                    description = ibp31d.a("Server error 121: Invalid CustomerPhone.");
                    break;
                }
                case 122: {
                    description = ibp31d.a("Server error 122: Missing CardExpMonth.");
                    break;
                }
                case 123: {
                    description = ibp31d.a("Server error 123: Invalid CardExpMonth.");
                    break;
                }
                case 124: {
                    description = ibp31d.a("Server error 124: Missing CardExpYear.");
                    break;
                }
                case 125: {
                    description = ibp31d.a("Server error 125: Invalid CardExpYear.");
                    break;
                }
                case 126: {
                    description = ibp31d.a("Server error 126: Expired Credit Card.");
                    break;
                }
                case 127: {
                    description = ibp31d.a("Server error 127: Missing CardNumber.");
                    break;
                }
                case 128: {
                    description = ibp31d.a("Server error 128: Invalid CardNumber.");
                    break;
                }
                case 129: {
                    description = ibp31d.a("Server error 129: Missing CustomerEmail.");
                    break;
                }
                case 130: {
                    description = ibp31d.a("Server error 130: Invalid CustomerEmail.");
                    break;
                }
                case 131: {
                    description = ibp31d.a("Server error 131: Duplicate Transaction.");
                    break;
                }
                case 132: {
                    description = ibp31d.a("Server error 132: Invalid Transaction Amount. The transaction amount is less than $1.");
                    break;
                }
                case 133: {
                    description = ibp31d.a("Server error 133: Invalid Currency Code. Indicated code is not supported or is invalid.");
                    break;
                }
                case 998: {
                    description = ibp31d.a("Server error 998: An unknown error has occurred, please try again in 5 minutes.");
                    break;
                }
                case 999: {
                    description = ibp31d.a("Server error 999: Service Unavailable. A system error has occurred, please try again in 5 minutes.");
                    break;
                }
                default: {
                    description = ibp31d.a("");
                    break;
                }
            }
            return description;
        }

        /// <summary>
        /// Result getter for the fraud score stored by ParseResponse; k below returns the
        /// transaction id in the same way.
        /// </summary>
        public ibp31d d() {
            ibp31d value = this.fraudScore.c();
            return value;
        }

        public ibp31d k() {
            ibp31d value = this.transactionId.c();
            return value;
        }

        /// <summary>
        /// Each getter from here through o returns one slot by index: s reads slot 0, r reads slot
        /// 1, and so on up to o at slot 21, following FieldName's order.
        /// </summary>
        public ibp31d s() {
            ibp31d value = this.fields.b(0);
            return value;
        }

        public ibp31d r() {
            ibp31d value = this.fields.b(1);
            return value;
        }

        public ibp31d u() {
            ibp31d value = this.fields.b(2);
            return value;
        }

        public ibp31d ad() {
            ibp31d value = this.fields.b(3);
            return value;
        }

        public ibp31d v() {
            ibp31d value = this.fields.b(4);
            return value;
        }

        public ibp31d ae() {
            ibp31d value = this.fields.b(5);
            return value;
        }

        public ibp31d n() {
            ibp31d value = this.fields.b(6);
            return value;
        }

        public ibp31d m() {
            ibp31d value = this.fields.b(7);
            return value;
        }

        public ibp31d t() {
            ibp31d value = this.fields.b(8);
            return value;
        }

        public ibp31d q() {
            ibp31d value = this.fields.b(9);
            return value;
        }

        public ibp31d x() {
            ibp31d value = this.fields.b(10);
            return value;
        }

        public ibp31d i() {
            ibp31d value = this.fields.b(11);
            return value;
        }

        public ibp31d j() {
            ibp31d value = this.fields.b(12);
            return value;
        }

        public ibp31d ab() {
            ibp31d value = this.fields.b(13);
            return value;
        }

        public ibp31d h() {
            ibp31d value = this.fields.b(14);
            return value;
        }

        public ibp31d g() {
            ibp31d value = this.fields.b(15);
            return value;
        }

        public ibp31d y() {
            ibp31d value = this.fields.b(16);
            return value;
        }

        public ibp31d w() {
            ibp31d value = this.fields.b(17);
            return value;
        }

        public ibp31d c() {
            ibp31d value = this.fields.b(18);
            return value;
        }

        public ibp31d a() {
            ibp31d value = this.fields.b(19);
            return value;
        }

        public ibp31d z() {
            ibp31d value = this.fields.b(20);
            return value;
        }

        public ibp31d o() {
            ibp31d value = this.fields.b(21);
            return value;
        }

        public bool ac() {
            // Slot 27 holds either "1" or empty text, so any non-empty content counts as test
            // mode.
            bool isTest = this.ValueLength(this.fields.b(27)) > 0;
            return isTest;
        }

        /// <summary>
        /// The setters from here on each write one slot, in the same order as the getters: q writes
        /// slot 0, and so on through k at slot 21. Each passes on the int that fields.a returns.
        /// </summary>
        public int q(ibp31d value) {
            int result = this.fields.a(0, value);
            return result;
        }

        public int j(ibp31d value) {
            int result = this.fields.a(1, value);
            return result;
        }

        public int i(ibp31d value) {
            int result = this.fields.a(2, value);
            return result;
        }

        public int n(ibp31d value) {
            int result = this.fields.a(3, value);
            return result;
        }

        public int w(ibp31d value) {
            int result = this.fields.a(4, value);
            return result;
        }

        public int e(ibp31d value) {
            int result = this.fields.a(5, value);
            return result;
        }

        public int u(ibp31d value) {
            int result = this.fields.a(6, value);
            return result;
        }

        public int g(ibp31d value) {
            int result = this.fields.a(7, value);
            return result;
        }

        public int r(ibp31d value) {
            int result = this.fields.a(8, value);
            return result;
        }

        public int p(ibp31d value) {
            int result = this.fields.a(9, value);
            return result;
        }

        public int f(ibp31d value) {
            int result = this.fields.a(10, value);
            return result;
        }

        public int h(ibp31d value) {
            // The card number is stored with dashes and spaces removed, so "4111-1111 1111"
            // becomes "411111111111".
            value = value.a("-", "");
            value = value.a(" ", "");
            int result = this.fields.a(11, value);
            return result;
        }

        public int x(ibp31d value) {
            int result = this.fields.a(12, value);
            return result;
        }

        public int t(ibp31d value) {
            int result = this.fields.a(13, value);
            return result;
        }

        public int d(ibp31d value) {
            int result = this.fields.a(14, value);
            return result;
        }

        public int m(ibp31d value) {
            int result = this.fields.a(15, value);
            return result;
        }

        public int v(ibp31d value) {
            int result = this.fields.a(16, value);
            return result;
        }

        public int s(ibp31d value) {
            int result = this.fields.a(17, value);
            return result;
        }

        public int o(ibp31d value) {
            int result = this.fields.a(18, value);
            return result;
        }

        public int l(ibp31d value) {
            int result = this.fields.a(19, value);
            return result;
        }

        public int c(ibp31d value) {
            int result = this.fields.a(20, value);
            return result;
        }

        public int k(ibp31d value) {
            int result = this.fields.a(21, value);
            return result;
        }

        public int a(bool value) {
            // True stores "1" and false stores empty text, which p then leaves out of the request.
            int result = this.fields.a(27, ibp31d.a(value ? "1" : ""));
            return result;
        }

        private int ValueLength(ibp31d value) {
            int length = value.b();
            return length;
        }

        private bool Differs(ibp31d first, ibp31d second) {
            // Callers test !Differs, meaning the two values match under ibp31d.c.
            bool differs = !first.c(ibp31d.a(second));
            return differs;
        }

        /// <summary>
        /// Handles three named properties before deferring to the base class. When property.a() is
        /// true, the value is returned. Otherwise only URL acts, passing the new value to an, while
        /// writes to Response or ResponseCode fall through and return empty text.
        /// </summary>
        protected internal override ibp31d a5(ibp31k property) {
            if (property.a(ibp31d.a("Response"))) {
                if (property.a()) {
                    return this.response.c();
                }
            }
            else {
                if (property.a(ibp31d.a("ResponseCode"))) {
                    if (property.a()) {
                        return this.responseCode.c();
                    }
                }
                else {
                    if (property.a(ibp31d.a("URL"))) {
                        if (property.a()) {
                            return this.ck();
                        }
                        this.an(property.c());
                    }
                    else {
                        return base.a5(property);
                    }
                }
            }
            return ibp31d.a("");
        }
    }
}
