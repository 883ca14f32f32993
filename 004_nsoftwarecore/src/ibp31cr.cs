/*
 * Holds the card, customer, merchant and transaction values for one payment request, turns them
 * into the request format of the selected gateway, sends it, and spreads the reply over the result
 * fields. Choosing a gateway with c(int) loads that gateway's defaults from the shared static
 * table ibp31by.a, and every builder and parser indexes that table by gateway number, so a
 * non-zero gateway must be chosen before p() runs. p() calls BuildRequest, then
 * ApplyGatewayOptions, then one of three transports, and passes the reply bytes to g(byte[]).
 * Credit, void and capture reuse p() through RunTransaction, which sets the transaction type and
 * id for that one call only.
 */
using System;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    ///  Authorizes, captures, credits, and voids credit card transactions using a number of gateways.
    /// </summary>
    internal class ibp31cr : ibp31an
    {
        /// <summary>
        /// Set only when the constructor's owner argument is an ibp31en; with any other owner type
        /// it stays null.
        /// </summary>
        private ibp31en owner;
        /// <summary>
        /// Card and customer values start as empty text. The generic mapping in BuildRequest skips
        /// a standard field whose value is empty (except for gateway 49), so an unset value is left
        /// out of the request rather than sent blank.
        /// </summary>
        private ibp31d cardExpMonth = ibp31d.a("");
        private ibp31d cardExpYear = ibp31d.a("");
        /// <summary>
        /// Written through s(ibp31d) or by direct blanking in the credit, void, capture and reset
        /// paths. With validation on, it holds what the validator returns, which can differ from
        /// the text passed in.
        /// </summary>
        private ibp31d cardNumber = ibp31d.a("");
        private ibp31d cardCvv2 = ibp31d.a("");
        private ibp31d customerAddress = ibp31d.a("");
        private ibp31d customerCity = ibp31d.a("");
        private ibp31d customerCountry = ibp31d.a("");
        private ibp31d customerEmail = ibp31d.a("");
        private ibp31d customerFax = ibp31d.a("");
        private ibp31d customerFirstName = ibp31d.a("");
        private ibp31d customerAdditionalName = ibp31d.a("");
        private ibp31d customerLastName = ibp31d.a("");
        private ibp31d customerPhone = ibp31d.a("");
        private ibp31d customerState = ibp31d.a("");
        private ibp31d customerZip = ibp31d.a("");
        private ibp31d invoiceNumber = ibp31d.a("");
        /// <summary>
        /// Merchant login and password are field indexes 16 and 17 of GetFieldValue, which the XML
        /// templates reference as ~16~ and ~17~.
        /// </summary>
        private ibp31d merchantLogin = ibp31d.a("");
        private ibp31d merchantPassword = ibp31d.a("");
        private ibp31d merchantAlias = ibp31d.a("");
        /// <summary>
        /// The amount is kept as text. Several gateways in ApplyGatewayOptions reject it when it
        /// contains a decimal point, and RunTransaction overwrites it without putting the old value
        /// back.
        /// </summary>
        private ibp31d transactionAmount = ibp31d.a("");
        private ibp31d transactionDescription = ibp31d.a("");
        /// <summary>
        /// The transaction id is field index 22 (~22~ in templates). RunTransaction sets it for one
        /// call and empties it afterwards.
        /// </summary>
        private ibp31d transactionId = ibp31d.a("");
        /// <summary>
        /// Card type, gateway and transaction type are used directly as array indexes into the
        /// per-gateway tables. Their setters keep them within 0-7, 0-55 and 0-6, and BuildRequest
        /// indexes the h and g tables with them without further checks.
        /// </summary>
        private int cardType = 0;
        private int gateway = 0;
        private int transactionType = 0;
        /// <summary>
        /// Loaded from the table entry b by c(int), and changed in place by some credit, void and
        /// capture paths and by ApplyGatewayOptions for gateway 38.
        /// </summary>
        private ibp31d gatewayUrl = ibp31d.a("");
        /// <summary>
        /// These configuration-only values start as ibp31dh.d and are read and written through a5.
        /// They are not among the 23 indexed fields, so templates reach them only through named
        /// tokens such as ~mode~, ~TIMEZONE~, ~AUTHCODE~, ~TESTMODE~ and ~cvv~.
        /// </summary>
        private ibp31d payFuseTestMode = ibp31dh.d;
        private ibp31d timeZone = ibp31dh.d;
        private ibp31d authCode = ibp31dh.d;
        private ibp31d testMode = ibp31dh.d;
        private ibp31d cvv2Indicator = ibp31dh.d;
        /// <summary>
        /// Chooses which of two XML keys carries the ~17~ value in the gateway 48 request. It is
        /// changed only through its configuration setting in a5 and by the reset.
        /// </summary>
        private bool useGatewayId = false;
        /// <summary>
        /// When true, s(ibp31d) routes the card number through cardValidator and keeps the
        /// validator's result; when false, the raw text is stored. The reset in v() leaves this
        /// flag unchanged.
        /// </summary>
        private bool validateCardNumber = true;
        /// <summary>
        /// One validator instance serves every card number set through s(ibp31d) and the check in
        /// w(). It keeps state between calls, which is why w() loads month, year and number into it
        /// again before checking.
        /// </summary>
        private ibp31fb cardValidator = new ibp31fb(null, new Object());
        /// <summary>
        /// Filled by the aw override when the transport reports a location. p() reads it after
        /// error code 151, and the gateway 11 reply parser reads it in place of the body.
        /// </summary>
        private ibp31d redirectLocation = ibp31d.a("");
        
        public ibp31cr(Object owner, Object context)
            : base(owner, context)
        {
            ba = true;
            // The base constructor accepts any owner; only an ibp31en is kept here.
            if (owner is ibp31en)
            {
                this.owner = (ibp31en) owner;
            }
        }
        
        /// <summary>
        ///  The credit card's two-digit expiration month (01-12).
        /// </summary>
        public void ae(ibp31d value)
        {
            // Empty input clears the month without parsing.
            if (value.c(""))
            {
                cardExpMonth = ibp31d.a("");
            }
            else
            {
                // int.Parse throws FormatException for non-digit text and OverflowException for
                // numbers outside int, before the range check runs.
                int month = int.Parse(ibp31d.a(value));
                // A value outside 1-12, such as 0 or 13, throws 503 and leaves the previous month
                // stored.
                if (month < 1 || month > 12)
                {
                    ibp31d message = ibp31d.a("CardExpMonth must be between 01 and 12.");
                    throw new ibp31cz(503, message);
                }
                // Stored zero-padded to two digits: "7" and "007" both become "07", and "12" stays
                // "12".
                cardExpMonth = ibp31d.a((month < 10 ? "0" : "") + month);
            }
        }
        
        public ibp31d ac()
        {
            ibp31d result = cardExpMonth;
            return result;
        }
        
        /// <summary>
        ///  The credit card's two-digit expiration year (00-99).
        /// </summary>
        /// <remarks><para> Four-digit years from 2000 to 2099 are reduced to two digits.</para></remarks>
        public void ab(ibp31d value)
        {
            // Empty input clears the year without parsing.
            if (value.c(""))
            {
                cardExpYear = ibp31d.a("");
            }
            else
            {
                int year = int.Parse(ibp31d.a(value));
                // A four-digit year from 2000 to 2099 is cut to its last two digits, so 2025
                // becomes 25. Any other value must already lie in 0-99.
                if (year >= 2000 && year <= 2099)
                {
                    year -= 2000;
                }
                // Values such as 1999, 100 or -1 reach this check unchanged and throw 503; the
                // stored year is not touched.
                if (year < 0 || year > 99)
                {
                    ibp31d message = ibp31d.a("Out of range (CardExpYear must be between 00 and 99).");
                    throw new ibp31cz(503, message);
                }
                // Padded like the month: an input of 5 or 2005 is stored as "05".
                cardExpYear = ibp31d.a((year < 10 ? "0" : "") + year);
            }
        }
        
        public ibp31d u()
        {
            ibp31d result = cardExpYear;
            return result;
        }
        
        /// <summary>
        ///  Credit card number, without spaces or dashes (for example, "4111111111111111").
        /// </summary>
        /// <remarks><para> Set this property to the number of the credit card.</para></remarks>
        public void s(ibp31d value)
        {
            // A null argument is treated as empty text, so cardNumber never becomes null through
            // this setter.
            if (value == null)
            {
                value = ibp31d.a("");
            }
            
            // Without validation the raw text is kept. The card type is still derived with
            // cardValidator.a and passed to b(int), which throws 503 if the derived value is
            // outside 0-7.
            if (!validateCardNumber)
            {
                cardNumber = value;
                b(cardValidator.a(value));
                return;
            }
            else
            {
                // With validation on, the number goes to the validator, and cardNumber is later
                // read back from the validator rather than taken from value.
                cardValidator.d(value);
            }
            
            try
            {
                cardValidator.j();
            }
            catch (ibp31cz ex)
            {
                // An ibp31cz from j() is rethrown only when its code is 502. Any other ibp31cz is
                // swallowed, so a number that fails other checks is still stored.
                if (ex.b() == 502)
                {
                    throw ex;
                }
            }
            finally
            {
                // The finally block runs on every exit, including the rethrown 502 case, so
                // cardNumber and the card type are updated from the validator even when the setter
                // ends with an exception.
                cardNumber = cardValidator.k();
                b(cardValidator.a(x()));
            }
        }
        
        public ibp31d x()
        {
            ibp31d result = cardNumber;
            return result;
        }

        /// <summary>
        ///  The card verification value.
        /// </summary>
        public ibp31d ab()
        {
            ibp31d result = cardCvv2;
            return result;
        }
        
        public ibp31d r()
        {
            ibp31d result = customerAddress;
            return result;
        }
        
        public ibp31d ax()
        {
            ibp31d result = customerCity;
            return result;
        }
        
        public ibp31d o()
        {
            ibp31d result = customerCountry;
            return result;
        }
        
        public ibp31d aj()
        {
            ibp31d result = customerEmail;
            return result;
        }
        
        public ibp31d y()
        {
            ibp31d result = customerFax;
            return result;
        }
        
        public ibp31d at()
        {
            ibp31d result = customerFirstName;
            return result;
        }
        
        public ibp31d @as()
        {
            ibp31d result = customerAdditionalName;
            return result;
        }
        
        public ibp31d az()
        {
            ibp31d result = customerLastName;
            return result;
        }
        
        public ibp31d ar()
        {
            ibp31d result = customerPhone;
            return result;
        }
        
        public ibp31d ag()
        {
            ibp31d result = customerState;
            return result;
        }
        
        public ibp31d ae()
        {
            ibp31d result = customerZip;
            return result;
        }
        
        public ibp31d t()
        {
            ibp31d result = invoiceNumber;
            return result;
        }
        
        public ibp31d q()
        {
            ibp31d result = merchantLogin;
            return result;
        }
        
        public ibp31d ah()
        {
            ibp31d result = merchantPassword;
            return result;
        }
        
        public ibp31d av()
        {
            ibp31d result = transactionAmount;
            return result;
        }
        
        public ibp31d aq()
        {
            ibp31d result = transactionDescription;
            return result;
        }
        
        public ibp31d al()
        {
            ibp31d result = transactionId;
            return result;
        }
        
        public int au()
        {
            int result = gateway;
            return result;
        }
        
        public int ai()
        {
            int result = transactionType;
            return result;
        }
        
        public int ap()
        {
            int result = cardType;
            return result;
        }
        
        public override ibp31d f()
        {
            ibp31d result = gatewayUrl;
            return result;
        }
        
        public void aa(ibp31d value)
        {
            cardCvv2 = value;
        }
        
        public void t(ibp31d value)
        {
            customerAddress = value;
        }
        
        public void d(ibp31d value)
        {
            customerCity = value;
        }
        
        public void q(ibp31d value)
        {
            customerCountry = value;
        }
        
        public void x(ibp31d value)
        {
            customerEmail = value;
        }
        
        public void u(ibp31d value)
        {
            customerFax = value;
        }
        
        public void f(ibp31d value)
        {
            customerFirstName = value;
        }
        
        public void r(ibp31d value)
        {
            customerAdditionalName = value;
        }
        
        public void j(ibp31d value)
        {
            customerLastName = value;
        }
        
        public void y(ibp31d value)
        {
            customerPhone = value;
        }
        
        public void v(ibp31d value)
        {
            customerState = value;
        }
        
        public void ad(ibp31d value)
        {
            customerZip = value;
        }
        
        public void h(ibp31d value)
        {
            invoiceNumber = value;
        }
        
        public void g(ibp31d value)
        {
            merchantLogin = value;
        }
        
        public void p(ibp31d value)
        {
            merchantPassword = value;
        }
        
        public void m(ibp31d value)
        {
            transactionAmount = value;
        }
        
        public void i(ibp31d value)
        {
            transactionDescription = value;
        }
        
        public void l(ibp31d value)
        {
            transactionId = value;
        }
        
        public void z(ibp31d value)
        {
            gatewayUrl = value;
        }

        /// <summary>
        ///  Transaction was approved.
        /// </summary>
        /// <remarks><para> Returns TRUE if the transaction result code is one of the approval codes of the selected gateway.
        /// Otherwise FALSE.</para></remarks>
        public bool ad()
        {
            // The approval list comes from the gateway's table entry i and is compared with the
            // value of a4(). Entries are checked in order and null entries are skipped; the first
            // match returns true, and an empty list or no match gives false.
            ibp31d[] approvalCodes = ibp31by.a[gateway].i;
            ibp31d resultCode = a4();
            for (int index = 0; index < approvalCodes.Length; index++)
            {
                if (approvalCodes[index] != null && approvalCodes[index].e(ibp31d.a(resultCode)))
                {
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        ///  Selects the gateway server to use for processing transactions.
        /// </summary>
        /// <remarks><para> This property selects which gateway server to use. It is usually necessary to have an account with the
        /// selected gateway server before using the product.</para></remarks>
        public void c(int value)
        {
            // Accepted values run from 0 to 55. Value 0 stands for no gateway; p() refuses to run
            // with it and throws 510.
            if (value < 0 || value >= 56)
            {
                ibp31d message = ibp31d.a("Invalid Gateway (Please see help file for valid values).");
                throw new ibp31cz(503, message);
            }
            // Gateways 2, 11 and 7 are refused here with 503 before any state changes, so the
            // previously chosen gateway stays selected.
            if (value == 2)
            {
                throw new ibp31cz(503, ibp31d.a("This gateway is no longer in service. Please use gwTransFirst (50) instead."));
            }
            if (value == 11)
            {
                throw new ibp31cz(503, ibp31d.a("This gateway is no longer in service. PayReady merchants have been switched to gwAuthorizeNet (1) accounts."));
            }
            if (value == 7)
            {
                throw new ibp31cz(503, ibp31d.a("This gateway is no longer in service."));
            }
            // The gateway number is stored before z() runs, because z() reads the gateway field to
            // choose which table pairs to load.
            gateway = value;
            z();

            // Gateway 0 gets an empty URL. Every other accepted value takes the URL from its table
            // entry b, replacing any URL set earlier by hand or by a credit, void or capture path.
            if (value == 0)
            {
                z(ibp31d.a(""));
            }
            else
            {
                z(ibp31by.a[value].b);
            }
        }
        
        /// <summary>
        ///  The type of transaction to perform.
        /// </summary>
        /// <remarks><para> Note that not all gateways support all transaction types.</para></remarks>
        public void d(int value)
        {
            // Seven transaction types, 0 to 6, are accepted here. Whether the selected gateway
            // supports the type is checked only later, when the request is built.
            if (value < 0 || value >= 7)
            {
                ibp31d message = ibp31d.a("Invalid Transaction Type (Please see help file for valid values).");
                throw new ibp31cz(503, message);
            }
            transactionType = value;
        }
        
        /// <summary>
        ///  The card type of this transaction.
        /// </summary>
        /// <remarks><para> The card type to use in processing this transaction.  It must be valid for the selected processor.</para></remarks>
        public void b(int value)
        {
            // An out-of-range card type first resets the stored value to 0 and then throws, so a
            // failed call leaves type 0 rather than the previous type.
            if (value >= 0 && value < 8)
            {
                cardType = value;
            }
            else
            {
                cardType = 0;
                ibp31d message = ibp31d.a("Invalid card type. See the documentation for a list of valid card types.");
                throw new ibp31cz(503, message);
            }
        }
        
        /// <summary>
        ///  Issues a credit against a previous transaction.
        /// </summary>
        public void c(ibp31d transactionId, ibp31d amount)
        {
            // Credit dispatches on the gateway number. Most gateways run transaction type 3 with
            // the given id and amount; the cases below first add special fields, blank fields or
            // change the URL.
            int index = 0;
            switch (gateway)
            {
                case 14: 
                    // Gateway 14 sends credit as type 1 with the special field mode set to return,
                    // then calls base.e.b() and ok.b(). Its void and capture paths follow the same
                    // shape with other mode values.
                    d(ibp31d.a("mode"), ibp31d.a("return"));
                    RunTransaction(1, transactionId, amount);
                    base.e.b();
                    ok.b();
                    break;
                
                case 55: 

                case 37: 
                    // Gateways 55 and 37 blank the expiry fields directly, then the number, CVV,
                    // address, first and last name, zip and description through their setters. The
                    // URL is then switched to index 3 of the gateway's g table, the index matching
                    // the type this path runs, and keeps that value until c(int) is called again.
                    cardExpMonth = ibp31d.a("");
                    cardExpYear = ibp31d.a("");
                    s(ibp31d.a(""));
                    aa(ibp31d.a(""));
                    t(ibp31d.a(""));
                    f(ibp31d.a(""));
                    j(ibp31d.a(""));
                    ad(ibp31d.a(""));
                    i(ibp31d.a(""));
                    z(ibp31by.a[au()].g[3]);
                    RunTransaction(3, transactionId, amount);
                    break;
                
                case 24: 
                    // Gateway 24 sets the special field DbCr to C. When base.e.b finds no entry
                    // (-1), the field is passed to d(name, value); otherwise the existing entry at
                    // the found index is overwritten through ok.a.
                    index = base.e.b(ibp31d.a("DbCr"));
                    if (index == -1)
                    {
                        d(ibp31d.a("DbCr"), ibp31d.a("C"));
                    }
                    else
                    {
                        ok.a(index, ibp31d.a("C"));
                    }
                    // The original id travels in OrigTranNum, and p() is called directly after
                    // d(2). Nothing restores the transaction type here, so it is still 2 when
                    // credit returns.
                    d(ibp31d.a("OrigTranNum"), transactionId);
                    d(2);
                    p();
                    break;
                
                case 25: 
                    // Gateway 25 clears card and customer data and calls base.g(0), the same call
                    // z() starts with. It then runs type 3, and z() afterwards loads the gateway's
                    // default table pairs again.
                    ClearCardData();
                    base.g(0);
                    RunTransaction(3, transactionId, amount);
                    z();
                    break;
                
                case 21: 
                    // Gateway 21 repeats the blanking of the gateway 55 and 37 case and also takes
                    // its URL from index 3 of the g table.
                    cardExpMonth = ibp31d.a("");
                    cardExpYear = ibp31d.a("");
                    s(ibp31d.a(""));
                    aa(ibp31d.a(""));
                    t(ibp31d.a(""));
                    f(ibp31d.a(""));
                    j(ibp31d.a(""));
                    ad(ibp31d.a(""));
                    i(ibp31d.a(""));
                    z(ibp31by.a[au()].g[3]);
                    RunTransaction(3, transactionId, amount);
                    break;
                
                case 38: 
                    // Gateway 38 needs three related-transaction special fields before a credit; a
                    // missing one throws 511 before any request is built. The given id goes into
                    // RelatedVPSTxID and the transaction id itself is sent empty, then z() loads
                    // the default pairs again.
                    if (base.e.b(ibp31d.a("RelatedSecurityKey")) == -1)
                    {
                        throw new ibp31cz(511, ibp31d.a("'RelatedSecurityKey' Special Field must be set."));
                    }
                    if (base.e.b(ibp31d.a("RelatedTXAuthNo")) == -1)
                    {
                        throw new ibp31cz(511, ibp31d.a("'RelatedTXAuthNo' Special Field must be set. (ResponseApprovalCode)"));
                    }
                    if (base.e.b(ibp31d.a("RelatedVendorTXCode")) == -1)
                    {
                        throw new ibp31cz(511, ibp31d.a("'RelatedVendorTXCode' Special Field must be set. (InvoiceNumber)"));
                    }
                    d(ibp31d.a("RelatedVPSTxID"), transactionId);
                    RunTransaction(3, ibp31d.a(""), amount);
                    z();
                    break;
                
                case 50: 
                    // Gateway 50 swaps in a credit-specific URL and carries the original id in the
                    // invoice number while sending an empty transaction id. c(50) afterwards
                    // restores the table URL and default pairs; the invoice number keeps the id.
                    z(ibp31d.a("https://epaysecure.transfirst.com/eLink/creditpd.asp"));
                    h(transactionId);
                    RunTransaction(3, ibp31d.a(""), amount);
                    c(50);
                    break;
                
                default: 
                    // All other gateways send type 3 with the id and amount. RunTransaction
                    // restores the type and empties the id, while the amount stays set.
                    RunTransaction(3, transactionId, amount);
                    break;
            }
        }

        /// <summary>
        ///  Voids a previous transaction.
        /// </summary>
        public void e(ibp31d transactionId)
        {
            int index;
            // Void dispatches like credit but runs transaction type 4. The default case sends an
            // empty amount.
            switch (gateway)
            {
                case 14: 
                    d(ibp31d.a("mode"), ibp31d.a("void"));
                    RunTransaction(1, transactionId, ibp31d.a(""));
                    base.e.b();
                    ok.b();
                    break;
                
                case 40: 
                case 30: 
                case 51: 
                case 42: 
                case 43: 
                    // Gateways 40, 30, 51, 42 and 43 send the amount already set, read through
                    // av(), so the amount must be in place before voiding on them.
                    RunTransaction(4, transactionId, av());
                    break;
                
                case 36: 
                    // Gateway 36 puts the id into the TransactionID special field and sends the
                    // transaction id and amount empty. It then calls base.e.b() and ok.b() like
                    // the gateway 14 path.
                    d(ibp31d.a("TransactionID"), transactionId);
                    RunTransaction(4, ibp31d.a(""), ibp31d.a(""));
                    base.e.b();
                    ok.b();
                    break;
                
                case 55: 

                case 37: 
                    // Same blanking as the credit path for these gateways, but the URL comes from
                    // index 4 of the g table, the index matching the void type.
                    cardExpMonth = ibp31d.a("");
                    cardExpYear = ibp31d.a("");
                    s(ibp31d.a(""));
                    aa(ibp31d.a(""));
                    t(ibp31d.a(""));
                    f(ibp31d.a(""));
                    j(ibp31d.a(""));
                    ad(ibp31d.a(""));
                    i(ibp31d.a(""));
                    z(ibp31by.a[au()].g[4]);
                    RunTransaction(4, transactionId, ibp31d.a(""));
                    break;
                
                case 38: 
                    // Both checked names must have entries, or 511 is thrown before anything is
                    // sent. After the run, z() loads the default pairs again.
                    if (base.e.b(ibp31d.a("SecurityKey")) == -1)
                    {
                        throw new ibp31cz(511, ibp31d.a("'RelatedSecurityKey' Special Field must be set."));
                    }
                    if (base.e.b(ibp31d.a("TxAuthNo")) == -1)
                    {
                        throw new ibp31cz(511, ibp31d.a("'TxAuthNo' Special Field must be set. (ResponseApprovalCode)"));
                    }
                    RunTransaction(4, transactionId, ibp31d.a(""));
                    z();
                    break;
                
                case 44: 

                case 45: 
                    // Gateways 44 and 45 need pg_original_authorization_code. When pg_avs_method
                    // is present, the entry after it (index + 1) is emptied through base.a and
                    // base.b before the card and customer fields are blanked.
                    if (base.e.b(ibp31d.a("pg_original_authorization_code")) == -1)
                    {
                        throw new ibp31cz(511, ibp31d.a("'pg_original_authorization_code' Special Field must be set."));
                    }
                    index = base.e.b(ibp31d.a("pg_avs_method"));
                    if (index != -1)
                    {
                        base.a(index + 1, ibp31d.a(""));
                        base.b(index + 1, ibp31d.a(""));
                    }
                    // Card, customer and invoice fields are emptied so that the generic mapping in
                    // BuildRequest leaves them out, since it emits only standard fields whose
                    // value is non-empty.
                    cardExpMonth = ibp31d.a("");
                    cardExpYear = ibp31d.a("");
                    s(ibp31d.a(""));
                    x(ibp31d.a(""));
                    d(ibp31d.a(""));
                    s(ibp31d.a(""));
                    v(ibp31d.a(""));
                    j(ibp31d.a(""));
                    t(ibp31d.a(""));
                    y(ibp31d.a(""));
                    f(ibp31d.a(""));
                    ad(ibp31d.a(""));
                    x(ibp31d.a(""));
                    aa(ibp31d.a(""));
                    r(ibp31d.a(""));
                    h(ibp31d.a(""));
                    RunTransaction(4, transactionId, ibp31d.a(""));
                    break;
                
                case 50: 
                    // Gateway 50 also empties invoice number, amount and description, then uses a
                    // void-specific URL. c(50) restores the URL and default pairs afterwards,
                    // while the blanked fields stay empty.
                    cardExpMonth = ibp31d.a("");
                    cardExpYear = ibp31d.a("");
                    s(ibp31d.a(""));
                    aa(ibp31d.a(""));
                    t(ibp31d.a(""));
                    d(ibp31d.a(""));
                    x(ibp31d.a(""));
                    f(ibp31d.a(""));
                    r(ibp31d.a(""));
                    y(ibp31d.a(""));
                    v(ibp31d.a(""));
                    ad(ibp31d.a(""));
                    h(ibp31d.a(""));
                    m(ibp31d.a(""));
                    i(ibp31d.a(""));
                    z(ibp31d.a("https://epaysecure.transfirst.com/eLink/voidpd.asp"));
                    RunTransaction(4, transactionId, ibp31d.a(""));
                    c(50);
                    break;
                
                case 21: 
                    // Gateway 21 repeats the blanking of the gateway 55 and 37 void case, with the
                    // URL from index 4 of the g table.
                    cardExpMonth = ibp31d.a("");
                    cardExpYear = ibp31d.a("");
                    s(ibp31d.a(""));
                    aa(ibp31d.a(""));
                    t(ibp31d.a(""));
                    f(ibp31d.a(""));
                    j(ibp31d.a(""));
                    ad(ibp31d.a(""));
                    i(ibp31d.a(""));
                    z(ibp31by.a[au()].g[4]);
                    RunTransaction(4, transactionId, ibp31d.a(""));
                    break;
                
                default:
                    // Every other gateway sends type 4 with the id and an empty amount.
                    RunTransaction(4, transactionId, ibp31d.a(""));
                    break;
            }
        }
        
        /// <summary>
        ///  Captures a previous authorization by transaction ID and amount.
        /// </summary>
        /// <remarks><para> This method performs a settlement in the given amount referencing a previous authorization.</para></remarks>
        public void b(ibp31d transactionId, ibp31d amount)
        {
            int index;
            // Capture runs transaction type 2 for most gateways. The cases below add special
            // fields, change the URL or send a different type first.
            switch (gateway)
            {
                case 14: 
                    // Gateway 14 sends capture as type 1 with the special field mode set to mark.
                    d(ibp31d.a("mode"), ibp31d.a("mark"));
                    RunTransaction(1, transactionId, amount);
                    base.e.b();
                    ok.b();
                    break;
                
                case 24: 
                    // Gateway 24 sets OrigTranNum and the amount, sends type 0 through a direct
                    // p() call, then calls base.e.b() and ok.b(). It finishes with d(1), so the
                    // transaction type is 1 afterwards whatever it was before.
                    d(ibp31d.a("OrigTranNum"), transactionId);
                    m(amount);
                    d(0);
                    p();
                    base.e.b();
                    ok.b();
                    d(1);
                    break;
                
                case 25: 
                    // Gateway 25 uses the same clear, run and reload sequence as its credit path,
                    // with type 2.
                    ClearCardData();
                    base.g(0);
                    RunTransaction(2, transactionId, amount);
                    z();
                    break;
                
                case 38: 
                    // Gateway 38 needs SecurityKey and TxAuthNo entries before a capture; either
                    // missing throws 511.
                    if (base.e.b(ibp31d.a("SecurityKey")) == -1)
                    {
                        throw new ibp31cz(511, ibp31d.a("'SecurityKey' Special Field must be set."));
                    }
                    if (base.e.b(ibp31d.a("TxAuthNo")) == -1)
                    {
                        throw new ibp31cz(511, ibp31d.a("'TxAuthNo' Special Field must be set. (ResponseApprovalCode)"));
                    }
                    RunTransaction(2, transactionId, amount);
                    z();
                    break;
                
                case 40: 
                    // Gateway 40 carries the id in the postonly special field and sends type 0
                    // with an empty transaction id and the given amount.
                    d(ibp31d.a("postonly"), transactionId);
                    RunTransaction(0, ibp31d.a(""), amount);
                    z();
                    break;
                
                case 44: 

                case 45: 
                    // Gateways 44 and 45 need the same special field and blanking as their void
                    // path, then run type 2 with an empty amount.
                    if (base.e.b(ibp31d.a("pg_original_authorization_code")) == -1)
                    {
                        throw new ibp31cz(511, ibp31d.a("'pg_original_authorization_code' Special Field must be set."));
                    }
                    index = base.e.b(ibp31d.a("pg_avs_method"));
                    if (index != -1)
                    {
                        base.a(index + 1, ibp31d.a(""));
                        base.b(index + 1, ibp31d.a(""));
                    }
                    cardExpMonth = ibp31d.a("");
                    cardExpYear = ibp31d.a("");
                    s(ibp31d.a(""));
                    x(ibp31d.a(""));
                    d(ibp31d.a(""));
                    s(ibp31d.a(""));
                    v(ibp31d.a(""));
                    j(ibp31d.a(""));
                    t(ibp31d.a(""));
                    y(ibp31d.a(""));
                    f(ibp31d.a(""));
                    ad(ibp31d.a(""));
                    x(ibp31d.a(""));
                    aa(ibp31d.a(""));
                    r(ibp31d.a(""));
                    h(ibp31d.a(""));
                    RunTransaction(2, transactionId, ibp31d.a(""));
                    break;
                
                case 50: 
                    // Gateway 50 blanks the same fields as its void path, switches to a
                    // settle-specific URL and carries the amount in the SettlementAmount special
                    // field. It runs type 2 with an empty amount, and c(50) afterwards restores
                    // the table URL and pairs.
                    cardExpMonth = ibp31d.a("");
                    cardExpYear = ibp31d.a("");
                    s(ibp31d.a(""));
                    aa(ibp31d.a(""));
                    t(ibp31d.a(""));
                    d(ibp31d.a(""));
                    x(ibp31d.a(""));
                    f(ibp31d.a(""));
                    r(ibp31d.a(""));
                    y(ibp31d.a(""));
                    v(ibp31d.a(""));
                    ad(ibp31d.a(""));
                    h(ibp31d.a(""));
                    m(ibp31d.a(""));
                    i(ibp31d.a(""));
                    z(ibp31d.a("https://epaysecure.transfirst.com/eLink/settlePD.asp"));
                    d(ibp31d.a("SettlementAmount"), amount);
                    RunTransaction(2, transactionId, ibp31d.a(""));
                    c(50);
                    break;
                
                case 39: 
                    // Gateway 39 takes the same route as the default: type 2 with the given id and
                    // amount.
                    RunTransaction(2, transactionId, amount);
                    break;
                
                default:
                    RunTransaction(2, transactionId, amount);
                    break;
            }
        }
        
        /// <summary>
        /// Sets type, id and amount, runs p(), and in finally restores the previous transaction
        /// type and empties the id even when p() throws. The amount keeps the value passed, so a
        /// later p() without a new amount sends it again. Example: with type 0 selected, credit
        /// calls this with 3; p() builds a type 3 request, and type 0 is back afterwards.
        /// </summary>
        void RunTransaction(int type, ibp31d id, ibp31d amount)
        {
            int previousType = ai();
            d(type);
            l(id);
            m(amount);
            try
            {
                p();
            }
            finally
            {
                d(previousType);
                l(ibp31d.a(""));
            }
        }
        
        /// <summary>
        /// Empties card and customer fields by direct assignment, bypassing s(ibp31d), so neither
        /// the validator nor the card type is touched. Fax, additional name, invoice, description,
        /// merchant credentials and amount keep their values.
        /// </summary>
        void ClearCardData()
        {
            cardExpMonth = ibp31d.a("");
            cardExpYear = ibp31d.a("");
            cardNumber = ibp31d.a("");
            customerFirstName = ibp31d.a("");
            customerLastName = ibp31d.a("");
            customerAddress = ibp31d.a("");
            customerCity = ibp31d.a("");
            customerState = ibp31d.a("");
            customerZip = ibp31d.a("");
            customerCountry = ibp31d.a("");
            cardCvv2 = ibp31d.a("");
            customerPhone = ibp31d.a("");
            customerEmail = ibp31d.a("");
        }

        /// <summary>
        ///  Processes the transaction.
        /// </summary>
        /// <remarks><para> This method posts all of the transaction information to the selected gateway server and parses
        /// the response.</para></remarks>
        public void p()
        {
            ev = null;
            // Gateway 0 means none was chosen; 510 is thrown before any base state is reset.
            if (gateway == 0)
            {
                ibp31d message = ibp31d.a("Must specify gateway");
                throw new ibp31cz(510, message);
            }
            bg();
            base.k(0);
            // The Referer value is read through cf() before bg(), base.k, base.e and base.l run,
            // and is written back afterwards with ay(ibp31d), the same setter the Referer
            // configuration uses in a5, so the value outlasts those calls.
            ibp31d referer = cf();
            base.e(2);
            base.l(0);
            ay(referer);
            // BuildRequest must run before ApplyGatewayOptions. For gateways 44 and 45 the options
            // step rebuilds the body from the fields BuildRequest added, and for gateway 38 it
            // extends the URL that the transport then reads through f().
            BuildRequest();
            ApplyGatewayOptions();
            // Gateway 10 goes through the native-library method below, which parses the reply
            // itself; gateway 46 goes through a2(). Neither reaches the shared transport or the
            // parse at the end of this method.
            if (au() == 10)
            {
                SubmitPayflowPro();
            }
            else
            {
                if (au() == 46)
                {
                    a2();
                }
                else
                {
                    if (au() == 28)
                    {
                        // Gateways 28 and 41 call base.q(1) here; ApplyGatewayOptions has already
                        // made the same call for them.
                        base.q(1);
                    }
                    if (au() == 41)
                    {
                        base.q(1);
                    }
                    // an() receives the current URL, including any suffix ApplyGatewayOptions
                    // appended for gateway 38.
                    an(f());
                    base.m(0);
                    base.p(0);
                    try
                    {
                        // Three transport branches follow. Gateways 29, 44, 45, 47, 48 and 52 call
                        // base.o(2); 30, 42, 43 and 51 connect to a host and port taken from the
                        // URL; all others use bv().
                        if (au() == 29 || au() == 44 || au() == 45 || au() == 47 || au() == 48 || au() == 52)
                        {
                            base.o(2);
                        }
                        else
                        {
                            if (au() == 30 || au() == 42 || au() == 43 || au() == 51)
                            {
                                ibp31d host = f();
                                int start = 0;
                                int colon = 0;
                                // The host starts after "://" when present, otherwise at index 0,
                                // and ends at the colon found by d(":"). The text after that colon
                                // is the port, and with no colon the port is 1129 and the host
                                // runs to the end. Example: host:1130 gives port 1130 and host
                                // text host.
                                start = host.f("://");
                                start = ((start < 0) ? 0 : (start + 3));
                                colon = host.d(":");
                                // int.Parse throws if the text after the colon is not a plain
                                // number.
                                int port = ((colon == -1) ? 1129 : int.Parse(host.a(colon + 1)));
                                host = ibp31d.a(host.a(start, (colon == -1) ? host.b() : colon));
                                ja = 2;
                                jc = 1;
                                base.s(1);
                                ((ibp31fj)this).b(host, port);
                                try
                                {
                                    ((ibp31a6)this).c(b8());
                                }
                                catch (ibp31ez ex)
                                {
                                    ((ibp31fj)this).e(false);
                                    // On an ibp31ez from c(b8()), e(false) is called on the
                                    // ibp31fj view of this object before the same exception is
                                    // rethrown.
                                    throw ex;
                                }
                                cq();
                            }
                            else
                            {
                                bv();
                            }
                        }
                    }
                    catch (ibp31ez ex)
                    {
                        // Error 151 goes through the redirect path. When aw filled
                        // redirectLocation, ap() is called with it; with no location the exception
                        // is rethrown. For gateway 11 the error is swallowed, because its reply
                        // parser reads redirectLocation instead of the body. Any other error code
                        // is rethrown.
                        if (ex.b() == 151)
                        {
                            if (gateway != 11)
                            {
                                if (redirectLocation.b() > 0)
                                {
                                    ap(redirectLocation);
                                }
                                else
                                {
                                    throw ex;
                                } 
                            }
                        }
                        else
                        {
                            throw ex;
                        }
                    }
                    // The reply text from b2() is kept in base.n, and its bytes go to g(byte[]),
                    // the per-gateway parser.
                    base.n = new ibp31d(b2());
                    g(base.n.d());
                }
            }
        }
        
        /// <summary>
        /// Sends the request through the native ibp31fx functions in a fixed order: init, create a
        /// context, submit all fields as one string, read the reply, complete, destroy and clean
        /// up. A submit failure is stored with f(...) instead of thrown, so the reply is still read
        /// and the context destroyed. The stored error is thrown at the end through dk(), after the
        /// reply has been parsed.
        /// </summary>
        void SubmitPayflowPro()
        {
            ((ibp31ff)this).f(null);
            int result = 0;
            int context = 0;
            int timeout = bt();
            IntPtr response = IntPtr.Zero;
            System.Text.StringBuilder parameters = new System.Text.StringBuilder();
            if (timeout == 0)
            {
                // A timeout of 0 from bt() becomes 30 before it reaches the native context.
                timeout = 30;
            }
            result = ibp31fx.pfproInit();
            if (result != 0)
            {
                string message = "Unable to Initialize PayFlow Pro Interface.";
                throw new ibp31cz(result, ibp31d.a(message));
            }
            // The context gets the gateway URL, port 443, the timeout and four further values from
            // b6(), bx(), ch() and ci(). A non-zero result throws with that result as the error
            // code.
            result = ibp31fx.pfproCreateContext(ref context, ibp31d.a(f()), 443, timeout, ibp31d.a(b6()), bx(), ibp31d.a(ch()), ibp31d.a(ci()));
            if (result != 0)
            {
                string message = "Unable to create PayFlow Pro context.";
                throw new ibp31cz(result, ibp31d.a(message));
            }
            parameters.Length = 0;
            // Fields are numbered from 1 to bs(), and each one appends name=value&. Two fields a=1
            // and b=2 give a=1&b=2&, with a trailing ampersand.
            for (int index = 1; index <= bs(); index++)
            {
                parameters.Append(ibp31d.a(base.j(index))).Append("=").Append(ibp31d.a(base.i(index))).Append("&");
            }
            string text = parameters.ToString();
            result = ibp31fx.pfproSubmitTransaction(context, text, text.Length, ref response);
            if (result != 0)
            {
                string message = "Error submitting PayFlow Pro transaction.";
                ((ibp31ff)this).f(new ibp31cz(result, ibp31d.a(message)));
            }
            // Marshal.PtrToStringAnsi returns null for a zero pointer, so a missing reply falls
            // back to empty text.
            base.n = ibp31d.a(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(response) ?? "");
            ibp31fx.pfproCompleteTransaction(response);
            result = ibp31fx.pfproDestroyContext(context);
            if (result != 0)
            {
                throw new ibp31cz(result, ibp31d.a("Unable to destroy PayFlow Pro context."));
            }
            ibp31fx.pfproCleanup();
            // The reply is parsed before the stored submit error is checked, so result fields
            // reflect whatever came back even when an error is then thrown.
            g(base.n.d());
            if ((object) dk() != null)
            {
                throw dk();
            }
        }
        
        /// <summary>
        /// Handles this class's configuration names one after another. For each name, the branch
        /// taken when setting.a() is true returns the current value; the other branch stores
        /// setting.c(), or the flag from setting.d(), and returns ibp31dh.d. Unknown names are
        /// passed on to base.a5.
        /// </summary>
        protected internal override ibp31d a5(ibp31k setting)
        {
            ibp31d result;
            // The first name maps to the communications mode: reading returns AIM, Weblink or
            // empty through ay(), and writing goes through w(), which rejects any other value.
            if (setting.a(ibp31d.a("Authorize.Net")))
            {
                if (setting.a())
                {
                    result = ay();
                }
                else
                {
                    w(setting.c());
                    result = ibp31dh.d;
                }
            }
            else
            {
                // Referer reads through cf() and writes through ay(ibp31d); p() keeps it across
                // its reset calls.
                if (setting.a(ibp31d.a("Referer")))
                {
                    if (setting.a())
                    {
                        result = cf();
                    }
                    else
                    {
                        ay(setting.c());
                        result = ibp31dh.d;
                    }
                }
                else
                {
                    // MerchantAlias feeds the ~Alias~ token of the gateway 27 request.
                    if (setting.a(ibp31d.a("MerchantAlias")))
                    {
                        if (setting.a())
                        {
                            result = ak();
                        }
                        else
                        {
                            o(setting.c());
                            result = ibp31dh.d;
                        }
                    }
                    else
                    {
                        if (setting.a(ibp31d.a("PayFuseTestMode")))
                        {
                            if (setting.a())
                            {
                                result = s();
                            }
                            else
                            {
                                af(setting.c());
                                result = ibp31dh.d;
                            } 
                        }
                        else
                        {
                            // AuthCode feeds the ~AUTHCODE~ tokens and the gateway 52 voice
                            // authorization element.
                            if (setting.a(ibp31d.a("AuthCode")))
                            {
                                if (setting.a())
                                {
                                    result = a0();
                                }
                                else
                                {
                                    n(setting.c());
                                    result = ibp31dh.d;
                                }
                            }
                            else
                            {
                                if (setting.a(ibp31d.a("TimeZone")))
                                {
                                    if (setting.a())
                                    {
                                        result = aw();
                                    }
                                    else
                                    {
                                        k(setting.c());
                                        result = ibp31dh.d;
                                    }
                                }
                                else
                                {
                                    if (setting.a(ibp31d.a("TestMode")))
                                    {
                                        if (setting.a())
                                        {
                                            result = am();
                                        }
                                        else
                                        {
                                            ac(setting.c());
                                            result = ibp31dh.d;
                                        }
                                    }
                                    else
                                    {
                                        // The two boolean settings report True or False as text,
                                        // and setting.d() supplies the new value when writing.
                                        if (setting.a(ibp31d.a("ValidateCardNumber")))
                                        {
                                            if (setting.a())
                                            {
                                                result = ibp31d.a(validateCardNumber ? "True" : "False");
                                            }
                                            else
                                            {
                                                validateCardNumber = setting.d();
                                                result = ibp31dh.d;
                                            }
                                        }
                                        else
                                        {
                                            // CVV2Indicator reaches the gateway 27 request only
                                            // when no CVV value is set.
                                            if (setting.a(ibp31d.a("CVV2Indicator")))
                                            {
                                                if (setting.a())
                                                {
                                                    result = cvv2Indicator;
                                                }
                                                else
                                                {
                                                    cvv2Indicator = setting.c();
                                                    result = ibp31dh.d;
                                                }
                                            }
                                            else
                                            {
                                                if (setting.a(ibp31d.a("GoEMerchantUseGatewayId")))
                                                {
                                                    if (setting.a())
                                                    {
                                                        result = ibp31d.a(useGatewayId ? "True" : "False");
                                                    }
                                                    else
                                                    {
                                                        useGatewayId = setting.d();
                                                        result = ibp31dh.d;
                                                    }
                                                }
                                                else
                                                {
                                                    result = base.a5(setting);
                                                }
                                            }
                                        }
                                    }
                                } 
                            } 
                        } 
                    }
                }
            }
            return result;
        }

        /// <summary>
        ///  The test mode sent in the order mode of NetSecure requests.
        /// </summary>
        public ibp31d s()
        {
            // An empty value makes the gateway 27 request send P in its ~mode~ token.
            ibp31d result = payFuseTestMode;
            return result;
        }
        
        /// <summary>
        ///  The test mode sent in the order mode of NetSecure requests.
        /// </summary>
        public void af(ibp31d value)
        {
            payFuseTestMode = value;
        }
        
        /// <summary>
        ///  Gets the voice authorization code.
        /// </summary>
        public ibp31d a0()
        {
            // Sent in the ~AUTHCODE~ token of the gateway 29 and the gateway 30, 42, 43 and 51
            // templates, and for type 5 in the gateway 52 voice authorization element.
            ibp31d result = authCode;
            return result;
        }
        
        /// <summary>
        ///  Sets the voice authorization code.
        /// </summary>
        public void n(ibp31d value)
        {
            authCode = value;
        }
        
        /// <summary>
        ///  The time zone code sent to the gateway.
        /// </summary>
        public ibp31d aw()
        {
            // When empty, the gateway 29 request uses 705 in its TzCode attributes.
            ibp31d result = timeZone;
            return result;
        }
        
        /// <summary>
        ///  The time zone code sent to the gateway.
        /// </summary>
        public void k(ibp31d value)
        {
            timeZone = value;
        }
        
        /// <summary>
        ///  Gets the test mode result value.
        /// </summary>
        public ibp31d am()
        {
            // When non-empty, the request for gateways 30, 42, 43 and 51 wraps it in a result
            // element inside orderoptions.
            ibp31d result = testMode;
            return result;
        }
        
        /// <summary>
        ///  Sets the test mode result value.
        /// </summary>
        public void ac(ibp31d value)
        {
            testMode = value;
        }
        
        /// <summary>
        ///  The server communications mode.
        /// </summary>
        /// <remarks>
        /// <p>Use this property to select the server communication format when using gateway 1, Authorize.Net.</p>
        /// <p>Valid values are either AIM or Weblink.</p>
        /// </remarks>
        public ibp31d ay()
        {
            ibp31d result;
            // The mode is not stored on the instance. It is read from entry 1 of gateway 1's e
            // table in the shared static table, so it reflects the last w() call made by any
            // instance in the process.
            ibp31d version = ibp31by.a[1].e[1];
            if (version.c("3.1"))
            {
                result = ibp31d.a("AIM");
            }
            else if (version.c("3.0"))
            {
                result = ibp31d.a("Weblink");
            }
            else
            {
                result = ibp31d.a("");
            }
            return result;
        }
        
        /// <summary>
        ///  The server communications mode.
        /// </summary>
        /// <remarks>
        /// <p>Use this property to select the server communication format when using gateway 1, Authorize.Net.</p>
        /// <p>Valid values are either AIM or Weblink.</p>
        /// </remarks>
        public void w(ibp31d value)
        {
            // Example: w("AIM") stores 3.1 and w("Weblink") stores 3.0, after which ay() returns
            // the same name.
            if (value.c("AIM"))
            {
                value = ibp31d.a("3.1");
            }
            else
            {
                if (value.c("Weblink"))
                {
                    value = ibp31d.a("3.0");
                }
                else
                {
                    // Any value other than the two names throws ibp31ez 202 before any table entry
                    // changes.
                    throw new ibp31ez(202, ibp31d.a("XVersion must be either AIM or Weblink."));
                }
            }
            // The version is written to gateways 1, 18, 15, 16 and 17 in the static table. Because
            // ibp31by.a is shared, the change applies to every instance that uses those gateways.
            ibp31by.a[1].e[1] = value;
            ibp31by.a[18].e[1] = value;
            ibp31by.a[15].e[1] = value;
            ibp31by.a[16].e[1] = value;
            ibp31by.a[17].e[1] = value;
        }
        
        /// <summary>
        ///  The merchant alias.
        /// </summary>
        public ibp31d ak()
        {
            ibp31d result = merchantAlias;
            return result;
        }
        
        /// <summary>
        /// The merchant alias.
        /// </summary>
        public void o(ibp31d value)
        {
            // The alias fills the ~Alias~ token of the gateway 27 request; the reset clears it.
            merchantAlias = value;
        }
        
        /// <summary>
        ///  Validation of the credit card number and expiration date.
        /// </summary>
        /// <remarks>
        /// <p>ValidateCardNumber can be used to check that a credit card number may be real.</p>
        /// </remarks>
        public void w()
        {
            ev = null;
            try
            {
                // Month, year and number are loaded into the shared validator and j() is run, with
                // any ibp31ez from these calls ignored. The three checks then read the validator's
                // state in order and throw 504, 506 or 507 for the first that fails.
                cardValidator.e(ac());
                cardValidator.b(u());
                cardValidator.d(x());
                cardValidator.j();
            }
            catch (ibp31ez)
            {
            }
            if (!cardValidator.c())
            {
                throw new ibp31cz(504);
            }
            if (!cardValidator.d())
            {
                throw new ibp31cz(506);
            }
            if (cardValidator.g() == 0)
            {
                throw new ibp31cz(507);
            }
        }
        
        /// <summary>
        /// Reset parameters to their initial states.
        /// </summary>
        /// <remarks>
        /// <p> The Reset method resets all of the component options to their initial states.</p>
        /// </remarks>
        public void v()
        {
            // c(0) selects no gateway, which empties the URL and lets z() load no pairs.
            c(0);
            base.e(2);
            base.k(0);
            base.g(0);
            bg();
            // Month and year go through their setters, so they are stored as 01 and 00. The card
            // number goes through s(ibp31d), which may run the validator and set a card type; b(0)
            // further down then forces the card type back to 0.
            ae(ibp31d.a("01"));
            ab(ibp31d.a("00"));
            s(ibp31d.a(""));
            aa(ibp31d.a(""));
            t(ibp31d.a(""));
            // The single-argument d, q, x, u, f, r, j, y, v and ad calls here are the customer
            // setters of this class, not the two-argument form used for special fields.
            d(ibp31d.a(""));
            q(ibp31d.a(""));
            x(ibp31d.a(""));
            u(ibp31d.a(""));
            f(ibp31d.a(""));
            r(ibp31d.a(""));
            j(ibp31d.a(""));
            y(ibp31d.a(""));
            v(ibp31d.a(""));
            ad(ibp31d.a(""));
            h(ibp31d.a(""));
            g(ibp31d.a(""));
            p(ibp31d.a(""));
            m(ibp31d.a(""));
            i(ibp31d.a(""));
            // d(0) and b(0) reset the transaction and card types, and l() empties the transaction
            // id.
            d(0);
            b(0);
            l(ibp31d.a(""));
            cvv2Indicator = ibp31dh.d;
            // Only the gateway 1 entry of the shared table is reset to 3.1; gateways 15-18 keep
            // whatever w() last wrote. validateCardNumber, timeZone, authCode and testMode keep
            // their values.
            ibp31by.a[1].e[1] = ibp31d.a("3.1");
            // og is the value the reply hash check for gateways 1 and 15-18 starts from; an empty
            // og skips that check.
            og = ibp31dh.b;
            ay(ibp31dh.d);
            merchantAlias = ibp31dh.d;
            payFuseTestMode = ibp31dh.d;
            useGatewayId = false;
        }
        
        /// <summary>
        /// Calls base.g(0), then passes each consecutive name/value pair of the gateway's e table
        /// to d(name, value), with f giving the number of pairs. Indexes run 0, 2, 4 and so on, and
        /// an index above 20 throws 503, so at most 11 pairs load. With f = 11 the last pair uses
        /// entries 20 and 21; f = 12 reaches index 22 and throws after 11 pairs have been passed.
        /// </summary>
        public void z()
        {
            base.g(0);
            if (gateway > 0 && gateway < 56)
            {
                for (int index = 0; index < ibp31by.a[gateway].f * 2; index += 2)
                {
                    if (index > 20)
                    {
                        throw new ibp31cz(503);
                    }
                    d(ibp31by.a[gateway].e[index], ibp31by.a[gateway].e[index + 1]);
                }
            }
        }
        
        /// <summary>
        /// Gateways 27, 29, 30, 51, 42, 43, 47, 48 and 52 build whole documents from templates.
        /// Every other gateway goes through the generic mapping below, which emits one named field
        /// per value.
        /// </summary>
        void BuildRequest()
        {
            if (au() == 27)
            {
                BuildNetSecureRequest();
            }
            else
            {
                if (au() == 29)
                {
                    BuildOrbitalRequest();
                }
                else
                {
                    if (au() == 30)
                    {
                        BuildLinkPointRequest();
                    }
                    else
                    {
                        if (au() == 51)
                        {
                            BuildLinkPointRequest();
                        }
                        else
                        {
                            if (au() == 42)
                            {
                                BuildLinkPointRequest();
                            }
                            else
                            {
                                if (au() == 43)
                                {
                                    BuildLinkPointRequest();
                                }
                                else
                                {
                                    if (au() == 47)
                                    {
                                        BuildEwayRequest();
                                    }
                                    else
                                    {
                                        if (au() == 48)
                                        {
                                            BuildGoEMerchantRequest();
                                        }
                                        else
                                        {
                                            if (au() == 52)
                                            {
                                                n();
                                            }
                                            else
                                            {
                                                var builder = new ibp31m();
                                                // The bj() entries read through base.h and base.f
                                                // are passed to e(name, value) first, before the
                                                // standard fields.
                                                for (int i = 1; i <= bj(); i++)
                                                {
                                                    e(base.h(i), base.f(i));
                                                }
                                                // For each of the 23 standard field indexes, the
                                                // gateway's c table gives the field name, and NULL
                                                // means the gateway does not take that field. A
                                                // field is sent only when its value is non-empty,
                                                // except for gateway 49, which gets every named
                                                // field even when empty.
                                                for (int i = 0; i < 23; i++)
                                                {
                                                    ibp31d[] fieldNames = ibp31by.a[au()].c;
                                                    if (!fieldNames[i].e("NULL"))
                                                    {
                                                        if (GetFieldValue(i).b() > 0 || au() == 49)
                                                        {
                                                            // builder.b(0) runs before each field, the same call
                                                            // the token expanders use before refilling a
                                                            // builder, so each combined value starts from an
                                                            // empty builder.
                                                            builder.b(0);
                                                            switch (i)
                                                            {
                                                                case 0:
                                                                    // Gateways 8 and 53 get the month name: month 03
                                                                    // parses to 3 and sends March through monthNames.
                                                                    if (gateway == 8 || gateway == 53)
                                                                    {
                                                                        e(fieldNames[i], monthNames[int.Parse(ibp31d.a(ac()))]);
                                                                    }
                                                                    else
                                                                    {
                                                                        // When the gateway has no year field (entry 1 is
                                                                        // NULL), month and year are joined under the month's
                                                                        // field name. 03 and 25 give 0325, or 03/25 for
                                                                        // gateway 39.
                                                                        if (fieldNames[1].e("NULL"))
                                                                        {
                                                                            builder.a(ibp31d.a(GetFieldValue(0)));
                                                                            if (gateway == 39)
                                                                            {
                                                                                builder.a("/");
                                                                            }
                                                                            builder.a(ibp31d.a(GetFieldValue(1)));
                                                                            e(fieldNames[i], builder.b());
                                                                        }
                                                                        else
                                                                        {
                                                                            e(fieldNames[i], GetFieldValue(i));
                                                                        } 
                                                                    }
                                                                    break;
                                                                
                                                                case 1:
                                                                    // Gateways 8, 19, 32, 40, 53 and 54 receive a
                                                                    // four-digit year by prefixing 20, so 25 becomes
                                                                    // 2025. This case runs only when the gateway has a
                                                                    // year field; otherwise the year was already joined
                                                                    // to the month.
                                                                    if (gateway == 8 || gateway == 19 || gateway == 32 || gateway == 40 || gateway == 53 || gateway == 54)
                                                                    {
                                                                        builder.a("20");
                                                                    }
                                                                    builder.a(ibp31d.a(u()));
                                                                    e(fieldNames[i], builder.b());
                                                                    break;
                                                                
                                                                case 9:
                                                                    // With no last-name field (entry 11 is NULL), first
                                                                    // and last name are joined with one space under the
                                                                    // first-name field: A and B give "A B".
                                                                    if (fieldNames[11].e("NULL"))
                                                                    {
                                                                        builder.a(ibp31d.a(GetFieldValue(9)));
                                                                        builder.a(' ');
                                                                        builder.a(ibp31d.a(GetFieldValue(11)));
                                                                        e(fieldNames[i], builder.b());
                                                                    }
                                                                    else
                                                                    {
                                                                        e(fieldNames[i], GetFieldValue(i));
                                                                    } 
                                                                    break;
                                                                
                                                                case 20:
                                                                    // Field 20 always has a non-empty value, the type
                                                                    // number as text, so it is reached whenever the
                                                                    // gateway names the field. The gateway's code for
                                                                    // the type comes from the g table, and a NULL entry
                                                                    // throws 511.
                                                                    ibp31d[] transactionTypes = ibp31by.a[au()].g;
                                                                    if (transactionTypes[ai()].e("NULL"))
                                                                    {
                                                                        ibp31d message = ibp31d.a("Invalid transaction type for this Gateway. Please see help file.");
                                                                        throw new ibp31cz(511, message);
                                                                    }
                                                                    e(fieldNames[i], transactionTypes[ai()]);
                                                                    break;
                                                                
                                                                case 21:
                                                                    // In the h table, *USR* means no card-type field is
                                                                    // sent and NULL throws 511; any other entry is sent
                                                                    // as the card-type code.
                                                                    ibp31d[] cardTypes = ibp31by.a[au()].h;
                                                                    if (cardTypes[ap()].e("*USR*"))
                                                                    {
                                                                        break;
                                                                    }
                                                                    if (cardTypes[ap()].e("NULL"))
                                                                    {
                                                                        ibp31d message = ibp31d.a("Invalid credit card type for this Gateway. Please see help file.");
                                                                        throw new ibp31cz(511, message);
                                                                    }
                                                                    e(fieldNames[i], cardTypes[ap()]);
                                                                    break;
                                                                
                                                                default:
                                                                    // Any other field is sent with its value as stored.
                                                                    e(fieldNames[i], GetFieldValue(i));
                                                                    break;
                                                            }
                                                        }
                                                    }
                                                }
                                            } 
                                        } 
                                    } 
                                } 
                            } 
                        } 
                    } 
                }
            }
        }
        
        /// <summary>
        /// Builds the gateway 27 XML order from a header, one body chosen by transaction type and a
        /// footer, then fills the tokens: numeric ones from the fields, named ones from
        /// configuration values. The finished document is passed to e() under an empty name.
        /// </summary>
        void BuildNetSecureRequest()
        {
            string header = "<EngineDocList><DocVersion>1.0</DocVersion><EngineDoc><ContentType>OrderFormDoc</ContentType><User><Name>~16~</Name><Password>~17~</Password><Alias>~Alias~</Alias></User><Instructions><Pipeline>Payment</Pipeline></Instructions><OrderFormDoc><Mode>~mode~</Mode><Id>~22~</Id>";
            string saleBody = "<Consumer><Email>~7~</Email><PaymentMech><CreditCard><Number>~2~</Number><Expires DataType=\"ExpirationDate\" Locale=\"840\">~0~/~1~</Expires><Cvv2Val>~3~</Cvv2Val><Cvv2Indicator>~cvv~</Cvv2Indicator></CreditCard></PaymentMech><BillTo><Location><TelVoice>~12~</TelVoice><TelFax>~8~</TelFax><Address><Name>~9~ ~10~</Name><Street1>~4~</Street1><Street2/><City>~5~</City><StateProv>~13~</StateProv><PostalCode>~14~</PostalCode><Country>~6~</Country><Company/></Address></Location></BillTo></Consumer><Transaction><Type>~TransType~</Type><CurrentTotals><Totals><Total DataType=\"Money\" Currency=\"840\">~18~</Total></Totals></CurrentTotals><ChargeDesc1>~19~</ChargeDesc1></Transaction>";
            string voidBody = "<Transaction><Type>Void</Type></Transaction>";
            string captureBody = "<Transaction><Type>~TransType~</Type><CurrentTotals><Totals><Total DataType=\"Money\" Currency=\"840\">~18~</Total></Totals></CurrentTotals></Transaction>";
            string footer = "</OrderFormDoc></EngineDoc></EngineDocList>";
            var builder = new ibp31m();
            builder.a(header);
            // Types 0 and 1 share the sale body, 2 and 3 share the body that sends only type and
            // total, 4 sends the fixed void body, and 5 or 6 throw 511.
            switch (ai())
            {
                case 0: 
                
                case 1: 
                    builder.a(saleBody);
                    break;
                
                case 2: 

                case 3: 
                    builder.a(captureBody);
                    break;
                
                case 4: 
                    builder.a(voidBody);
                    break;
                
                default:
                    ibp31d message = ibp31d.a("Invalid transaction type for this Gateway. Please see help file.");
                    throw new ibp31cz(511, message);
            }
            builder.a(footer);
            // Numeric tokens are expanded first, with XML escaping of the field values. The named
            // tokens that follow are replaced verbatim, so values added at that stage are not
            // escaped.
            ExpandFieldTokens(builder);
            // The mode falls back to P when payFuseTestMode is empty.
            ReplaceToken(builder, ibp31d.a("mode"), payFuseTestMode.c("") ? ibp31d.a("P") : payFuseTestMode);
            ReplaceToken(builder, ibp31d.a("Alias"), ibp31d.a(merchantAlias.ToString()));
            // The type code comes from gateway 27's g table, indexed by the current transaction
            // type.
            ReplaceToken(builder, ibp31d.a("TransType"), ibp31by.a[27].g[ai()]);
            // With a CVV set, the indicator token becomes 1; with no CVV, the configured
            // cvv2Indicator is sent, and it may be empty.
            ReplaceToken(builder, ibp31d.a("cvv"), cardCvv2.c("") ? cvv2Indicator : ibp31d.a("1"));
            e(ibp31d.a(""), builder.b());
        }
        
        /// <summary>
        /// Builds the gateway 29 request: one of five XML fragments chosen by transaction type
        /// inside a Request element, then numeric token expansion, then the named tokens. It also
        /// sets extra header text with ax() and the content type with ar(), and hands the encoded
        /// document to base.b.
        /// </summary>
        void BuildOrbitalRequest()
        {
            string voidRequest = "<Void HcsTcsInd=\"T\" MessageType=\"V\" Version=\"2\" TzCode=\"705\"> \n  <MerchantID>~16~</MerchantID> \n  <TerminalID TermEntCapInd=\"05\" CATInfoInd=\"06\" TermLocInd=\"01\" CardPresentInd=\"N\" POSConditionCode=\"59\" AttendedTermDataInd=\"01\">001</TerminalID> <BIN>~17~</BIN> \n  <TxRefNum>~22~</TxRefNum> \n  <TxRefIdx>0</TxRefIdx> \n</Void>\n";
            string authCodeData = "<AuthOptional> \n  <AuthCd AuthSrc=\"\">~AUTHCODE~</AuthCd> \n</AuthOptional>\n";
            string avsData = "<AuthOptional> \n  <AVSextended> \n    <AVSname>~9~ ~11~</AVSname> \n    <AVSaddress1>~4~</AVSaddress1> \n    <AVSaddress2></AVSaddress2> \n    <AVScity>~5~</AVScity> \n    <AVSstate>~13~</AVSstate> \n    <AVSzip>~14~</AVSzip> \n  </AVSextended> \n</AuthOptional>\n";
            string refundRequest = "<Refund POSEntryMode=\"01\" AccountTypeInd=\"91\" TermEntCapInd=\"05\" CATInfoInd=\"06\" TermLocInd=\"01\" CardHolderAttendanceInd=\"01\" CardPresentInd=\"N\" POSConditionCode=\"59\" AttendedTermDataInd=\"01\" FormatInd=\"N\" HcsTcsInd=\"T\" TxCatg=\"7\" MessageType=\"FR\" Version=\"2\" TzCode=\"~TIMEZONE~\"> \n  <Comments>Customer Refund</Comments> \n  <AccountNum AccountTypeInd=\"91\">~2~</AccountNum> \n  <MerchantID>~16~</MerchantID> \n  <TerminalID TermEntCapInd=\"05\" CATInfoInd=\"06\" TermLocInd=\"01\" CardPresentInd=\"N\" POSConditionCode=\"59\" AttendedTermDataInd=\"01\">001</TerminalID> \n  <BIN>~17~</BIN> \n  <OrderID>~15~</OrderID> \n  <Amount>~18~</Amount> \n  <Currency CurrencyCode=\"840\" CurrencyExponent=\"2\"/> \n  <TxDateTime/> \n  <CardPresence> \n    <CardNP> \n      <Exp>~0~~1~</Exp> \n    </CardNP> \n  </CardPresence> \n  <POScardID>4</POScardID> \n  <EntryDataSrc>02</EntryDataSrc> \n</Refund>\n";
            string captureData = "<CommonData> \n  <CommonMandatory AuthOverrideInd=\"N\" LangInd=\"00\" CardHolderAttendanceInd=\"01\" HcsTcsInd=\"T\" TxCatg=\"7\" MessageType=\"C\" Version=\"2\" TzCode=\"~TIMEZONE~\"> \n    <AccountNum AccountTypeInd=\"91\">~2~</AccountNum> \n    <POSDetails POSEntryMode=\"01\"/> \n    <MerchantID>~16~</MerchantID> \n    <TerminalID TermEntCapInd=\"05\" CATInfoInd=\"06\" TermLocInd=\"01\" CardPresentInd=\"N\" POSConditionCode=\"59\" AttendedTermDataInd=\"01\">001</TerminalID> \n    <BIN>~17~</BIN> \n    <OrderID>~15~</OrderID> \n    <AmountDetails> \n      <Amount>~18~</Amount> \n    </AmountDetails> \n    <TxDateTime/> \n  </CommonMandatory> \n  <CommonOptional> \n    <TxRefNum>~22~</TxRefNum> \n    <TxRefIdx/> \n  </CommonOptional> \n</CommonData>\n";
            string authData = "<CommonData> \n  <CommonMandatory AuthOverrideInd=\"N\" LangInd=\"00\" CardHolderAttendanceInd=\"01\" HcsTcsInd=\"T\" TxCatg=\"7\" MessageType=\"~TRANSTYPE~\" Version=\"2\" TzCode=\"~TIMEZONE~\"> \n    <AccountNum AccountTypeInd=\"91\">~2~</AccountNum> \n    <POSDetails POSEntryMode=\"01\"/> \n    <MerchantID>~16~</MerchantID> \n    <TerminalID TermEntCapInd=\"05\" CATInfoInd=\"06\" TermLocInd=\"01\" CardPresentInd=\"N\" POSConditionCode=\"59\" AttendedTermDataInd=\"01\">001</TerminalID> \n    <BIN>~17~</BIN> \n    <OrderID>~15~</OrderID> \n    <AmountDetails> \n      <Amount>~18~</Amount> \n    </AmountDetails> \n    <TxTypeCommon TxTypeID=\"G\"~PRIOR~ \n    <Currency CurrencyCode=\"840\" CurrencyExponent=\"2\"/> \n      <CardPresence> \n        <CardNP> \n          <Exp>~0~~1~</Exp> \n        </CardNP> \n      </CardPresence> \n      <TxDateTime/> \n  </CommonMandatory> \n  <CommonOptional> \n    <Comments>This is an AVS/CVV2 auth request</Comments> \n    ~CVV2DATA~ \n    <ECommerceData ECSecurityInd=\"07\"> \n      <ECOrderNum>~15~</ECOrderNum> \n    </ECommerceData> \n  </CommonOptional> \n</CommonData>\n";
            string capData = "<Cap> \n  <CapMandatory> \n    <EntryDataSrc>02</EntryDataSrc> \n  </CapMandatory> \n  <CapOptional/> \n</Cap>\n";
            var builder = new ibp31m();
            builder.a("<Request>");
            // Types 0 and 1 send an authorization with AVS data and a capture block. Type 2 sends
            // a capture by reference, and type 5 sends the authorization with the voice
            // authorization code instead of AVS. Type 3 sends a refund, 4 a void, and 6 throws
            // 511.
            switch (ai())
            {
                case 0:
                
                case 1:
                    builder.a("<AC>");
                    builder.a(authData);
                    builder.a("<Auth><AuthMandatory FormatInd=\"H\"/>");
                    builder.a(avsData);
                    builder.a("</Auth>");
                    builder.a(capData);
                    builder.a("</AC>");
                    break;
                
                case 2:
                    builder.a("<AC>");
                    builder.a(captureData);
                    builder.a(capData);
                    builder.a("</AC>");
                    break;
                
                case 5:
                    builder.a("<AC>");
                    builder.a(authData);
                    builder.a("<Auth><AuthMandatory FormatInd=\"H\"/>");
                    builder.a(authCodeData);
                    builder.a("</Auth>");
                    builder.a(capData);
                    builder.a("</AC>");
                    break;
                
                case 3:
                    builder.a(refundRequest);
                    break;
                
                case 4:
                    builder.a(voidRequest);
                    break;
                
                default: 
                    ibp31d message = ibp31d.a("Invalid transaction type for this Gateway. Please see help file.");
                    throw new ibp31cz(511, message);
            }
            builder.a("</Request>");
            ExpandFieldTokens(builder);
            ibp31m cvv2Data = new ibp31m();
            // The CVV element is built only when a CVV is set, with CardSecInd 1 added for card
            // types 1 and 4; otherwise ~CVV2DATA~ becomes empty text.
            if (cardCvv2.b() > 0)
            {
                cvv2Data.a("<CardSecVal");
                if (ap() == 1 || ap() == 4)
                {
                    cvv2Data.a(" CardSecInd=\"1\"");
                }
                cvv2Data.a(">");
                cvv2Data.a(ibp31d.a(cardCvv2));
                cvv2Data.a("</CardSecVal>");
            }
            ReplaceToken(builder, ibp31d.a("CVV2DATA"), cvv2Data.b());
            ReplaceToken(builder, ibp31d.a("TRANSTYPE"), ibp31by.a[au()].g[ai()]);
            ReplaceToken(builder, ibp31d.a("AUTHCODE"), authCode);
            // An empty timeZone falls back to 705.
            ReplaceToken(builder, ibp31d.a("TIMEZONE"), timeZone.c("") ? ibp31d.a("705") : timeZone);
            // The template leaves the TxTypeCommon tag open after its attribute. Type 5 closes it
            // with a PriorAuthID child, and every other type closes it as a self-closing tag, so
            // the element is complete in both cases.
            ReplaceToken(builder, ibp31d.a("PRIOR"), ibp31d.a(ai() == 5 ? "><PriorAuthID/></TxTypeCommon>" : "/>"));
            ax(ibp31d.a("Content-Transfer-Encoding: text\r\nMIME-Version: 1.0\r\nRequest-Number: 1\r\nDocument-Type: Request"));
            ar(ibp31d.a("application/PTI21"));
            base.b(ibp31au.b(builder.b()));
        }
        
        /// <summary>
        /// Builds the XML order for gateways 30, 42, 43 and 51 from one template, with optional
        /// fragments for the address number, CVV and test result. Each fragment becomes empty text
        /// when its source value is missing, so the token is replaced either way.
        /// </summary>
        void BuildLinkPointRequest()
        {
            string template = "<order>\n  <merchantinfo>\n    <!-- Replace with your STORE NUMBER or STORENAME-->\n    <configfile>~16~</configfile>\n  </merchantinfo>\n  <orderoptions>\n    <ordertype>~TRANSTYPE~</ordertype>\n    ~TESTMODE~  </orderoptions>\n  <payment>\n    <chargetotal>~18~</chargetotal>\n  </payment>\n  <creditcard>\n    <cardnumber>~2~</cardnumber>\n    <cardexpmonth>~0~</cardexpmonth>\n    <cardexpyear>~1~</cardexpyear>\n    <!-- CVM is the three-digit security code usually found on the signature line on the back of the card -->\n    ~CVV2DATA~  </creditcard>\n  <billing>\n    <!-- Required for Address Verification -->\n    <addrnum>~ADDRNUM~</addrnum>\n    <zip>~14~</zip>\n    <!-- Billing name and address et al. --> \n    <name>~9~ ~11~</name> \n    <address1>~4~</address1> \n    <city>~5~</city> \n    <state>~13~</state> \n    <country>~6~</country> \n    <phone>~12~</phone> \n    <fax>~8~</fax> \n    <email>~7~</email> \n  </billing>\n  <transactiondetails> \n    <!-- Must be a valid order ID from a prior Sale or PostAuth --> \n    <oid>~22~</oid> \n    <!-- The reference number given over the phone --> \n    <reference_number>~AUTHCODE~</reference_number> \n  </transactiondetails> \n  <notes>\n    <comments>~19~</comments>\n  </notes>\n</order>";
            var builder = new ibp31m();
            var addressNumber = new ibp31m();
            var cvv2Data = new ibp31m();
            var testModeData = new ibp31m();
            // The address number is sent only when the whole address is digits and not zero: 123
            // gives 123, while 0 or "12 Main St" give nothing. A digit string too long for int
            // makes int.Parse throw OverflowException.
            if (IsNumeric(customerAddress))
            {
                int number = int.Parse(ibp31d.a(customerAddress));
                if (number != 0)
                {
                    addressNumber.a((object) number);
                }
            }
            if (!cardCvv2.c(""))
            {
                cvv2Data.a("<cvmvalue>");
                cvv2Data.a(ibp31d.a(ab()));
                cvv2Data.a("</cvmvalue><cvmindicator>provided</cvmindicator>");
            }
            if (!testMode.c(""))
            {
                testModeData.a("<result>");
                testModeData.a(ibp31d.a(testMode));
                testModeData.a("</result>");
            }
            builder.a(template);
            ExpandFieldTokens(builder);
            // The type code comes from the selected gateway's g table, indexed by the current
            // transaction type.
            ReplaceToken(builder, ibp31d.a("TRANSTYPE"), ibp31by.a[au()].g[ai()]);
            ReplaceToken(builder, ibp31d.a("CVV2DATA"), cvv2Data.b());
            ReplaceToken(builder, ibp31d.a("AUTHCODE"), authCode);
            ReplaceToken(builder, ibp31d.a("ADDRNUM"), addressNumber.b());
            ReplaceToken(builder, ibp31d.a("TESTMODE"), testModeData.b());
            ar(ibp31d.a("application/url-encoded"));
            base.b(ibp31au.b(builder.b()));
        }
        
        /// <summary>
        /// Builds the gateway 47 XML from a fixed template whose tokens are all numeric fields.
        /// Only type 0 is refused with 511, so every other type, 5 and 6 included, produces the
        /// same document.
        /// </summary>
        void BuildEwayRequest()
        {
            string template = "<ewaygateway>\n  <ewayCustomerID>~16~</ewayCustomerID>\n  <ewayTotalAmount>~18~</ewayTotalAmount>\n  <ewayCustomerFirstName>~9~</ewayCustomerFirstName>\n  <ewayCustomerLastName>~11~</ewayCustomerLastName>\n  <ewayCustomerEmail>~7~</ewayCustomerEmail>\n  <ewayCustomerAddress>~4~</ewayCustomerAddress>\n  <ewayCustomerPostcode>~14~</ewayCustomerPostcode>\n  <ewayCustomerInvoiceRef>~15~</ewayCustomerInvoiceRef>\n  <ewayCardHoldersName>~9~ ~11~</ewayCardHoldersName>\n  <ewayCardNumber>~2~</ewayCardNumber>\n  <ewayCardExpiryMonth>~0~</ewayCardExpiryMonth>\n  <ewayCardExpiryYear>~1~</ewayCardExpiryYear>\n  <ewayTrxnNumber>~22~</ewayTrxnNumber>\n  <ewayCVN>~3~</ewayCVN>\n</ewaygateway>";
            if (ai() == 0)
            {
                throw new ibp31cz(511, ibp31d.a("Invalid transaction type for this gateway. Please see the documentation for details."));
            }
            var builder = new ibp31m();
            builder.a(template);
            ExpandFieldTokens(builder);
            ar(ibp31d.a("application/url-encoded"));
            base.b(ibp31au.b(builder.b()));
        }
        
        /// <summary>
        /// Builds the gateway 48 XML field list. The card type is checked against the h table
        /// before anything else, so a NULL code fails even for capture, void or credit, whose
        /// bodies do not contain the card.
        /// </summary>
        void BuildGoEMerchantRequest()
        {
            string header = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<TRANSACTION>\n  <FIELDS>\n    <FIELD KEY=\"merchant\">~16~</FIELD>\n";
            string saleFields = "    <FIELD KEY=\"password\">~17~</FIELD>\n    <FIELD KEY=\"operation_type\">~TRANSTYPE~</FIELD>\n    <FIELD KEY=\"order_id\">~15~</FIELD>\n    <FIELD KEY=\"total\">~18~</FIELD>\n    <FIELD KEY=\"card_name\">~CARDTYPE~</FIELD>\n    <FIELD KEY=\"card_number\">~2~</FIELD>\n    <FIELD KEY=\"card_exp\">~0~~1~</FIELD>\n    <FIELD KEY=\"cvv2\">~3~</FIELD>\n    <FIELD KEY=\"owner_name\">~9~ ~11~</FIELD>\n    <FIELD KEY=\"owner_street\">~4~</FIELD>\n    <FIELD KEY=\"owner_city\">~5~</FIELD>\n    <FIELD KEY=\"owner_state\">~13~</FIELD>\n    <FIELD KEY=\"owner_zip\">~14~</FIELD>\n    <FIELD KEY=\"owner_country\">~6~</FIELD>\n    <FIELD KEY=\"owner_email\">~7~</FIELD>\n    <FIELD KEY=\"owner_phone\">~12~</FIELD>\n    <FIELD KEY=\"recurring\">0</FIELD>\n";
            string referenceFields = "<FIELD KEY=\"total_number_transactions\">1</FIELD>\n<FIELD KEY=\"reference_number1\">~22~</FIELD>\n";
            string creditAmountField = "    <FIELD KEY=\"credit_amount1\">~18~</FIELD>\n";
            string settleAmountField = "    <FIELD KEY=\"settle_amount1\">~18~</FIELD>\n";
            string footer = "  </FIELDS>\n</TRANSACTION>";
            string passwordField = "    <FIELD KEY=\"password\">~17~</FIELD>\n";
            string gatewayIdField = "    <FIELD KEY=\"gateway_id\">~17~</FIELD>\n";
            string operationTypeField = "    <FIELD KEY=\"operation_type\">~TRANSTYPE~</FIELD>\n";
            if (ibp31by.a[au()].h[ap()].c("NULL"))
            {
                ibp31d message = ibp31d.a("Invalid card type for this gateway. Please see help file.");
                throw new ibp31cz(511, message);
            }
            var builder = new ibp31m();
            builder.a(header);
            // useGatewayId picks the gateway_id key or the password key; both carry ~17~, the
            // merchant password.
            builder.a(useGatewayId ? gatewayIdField : passwordField);
            builder.a(operationTypeField);
            // Types 0 and 1 add the sale fields. Type 2 adds the reference with a settle amount, 4
            // the reference only, and 3 the reference with a credit amount; 5 and 6 throw 511.
            switch (ai())
            {
                case 0: 
                case 1: 
                    builder.a(saleFields);
                    break;
                case 2: 
                    builder.a(referenceFields);
                    builder.a(settleAmountField);
                    break;
                case 4: 
                    builder.a(referenceFields);
                    break;
                case 3: 
                    builder.a(referenceFields);
                    builder.a(creditAmountField);
                    break;
                default:
                    ibp31d typeMessage = ibp31d.a("Invalid transaction type for this Gateway. Please see help file.");
                    throw new ibp31cz(511, typeMessage);
            }
            builder.a(footer);
            ExpandFieldTokens(builder);
            ReplaceToken(builder, ibp31d.a("TRANSTYPE"), ibp31by.a[au()].g[ai()]);
            ReplaceToken(builder, ibp31d.a("CARDTYPE"), ibp31by.a[au()].h[ap()]);
            ar(ibp31d.a("text/xml"));
            base.b(ibp31au.b(builder.b()));
        }
        
        /// <summary>
        /// Reads the gateway 48 XML reply, turns each child of /RESPONSE/FIELDS into a name=value
        /// line and hands the lines to base.a with a name table. Any ibp31ez while reading becomes
        /// error 513.
        /// </summary>
        void ParseGoEMerchantResponse(ibp31d response)
        {
            ibp31bi parser = new ibp31bi(null, ((ibp31dh)this).s);
            ibp31d fields = ibp31d.a("");
            ibp31d error = ibp31d.a("");
            try
            {
                parser.d(true);
                parser.g(response);
                parser.b(ibp31d.a("/RESPONSE/FIELDS"));
                // Children are visited from index parser.n() down to 1, so the lines come out in
                // reverse document order. The value of a child named error is kept for later.
                for (int index = parser.n(); index > 0; index--)
                {
                    parser.b(ibp31d.a("/RESPONSE/FIELDS/[" + index + "]"));
                    fields = ibp31d.a(fields, ibp31d.a(ibp31d.a(ibp31d.a(parser.c(1), ibp31d.a("=")), parser.m()), ibp31d.a("\n")));
                    if (parser.c(1).e("error"))
                    {
                        error = parser.m();
                    }
                }
            }
            catch (ibp31ez)
            {
                ibp31d message = ibp31d.a("Empty or invaliud response returned from server.");
                throw new ibp31cz(513, message);
            }
            // Sale and authorization replies use the gateway's own response names. Other types use
            // a local table whose seven entries line up with the seven result slots, with NULL
            // where a slot is not filled from this reply.
            if (ai() == 0 || ai() == 1)
            {
                base.a(GetResponseFieldNames(), fields);
            }
            else
            {
                ibp31d[] fieldNames = new ibp31d[]
                            {
                                ibp31d.a("status1"),
                                ibp31d.a("response1"),
                                ibp31d.a("NULL"),
                                ibp31d.a("NULL"),
                                ibp31d.a("reference_number1"),
                                ibp31d.a("batch_number1"),
                                ibp31d.a("NULL")
                            };
                base.a(fieldNames, fields);
            }
            // A non-empty error value replaces base.l after mapping.
            if (error.b() > 0)
            {
                base.l = error;
            }
        }
        
        /// <summary>
        /// Builds the gateway 52 order: the full template for types 0, 1 and 5, the short follow-up
        /// template for 2, 3 and 4, and error 511 for type 6.
        /// </summary>
        internal void n()
        {
            string saleTemplate = "<Order>\n  <StoreID>~16~</StoreID>\n  <Passphrase>~17~</Passphrase>\n  <Bname>~9~ ~11~</Bname>\n  <Baddress1>~4~</Baddress1>\n  <Bcity>~5~</Bcity>\n  <Bprovince>~13~</Bprovince>\n  <Bpostalcode>~14~</Bpostalcode>\n  <Bcountry>~6~</Bcountry>\n  <Phone>~12~</Phone>\n  <Fax>~8~</Fax>\n  <Email>~7~</Email>\n  <Comments>~19~</Comments>\n  <Subtotal>~18~</Subtotal>\n  <PaymentType>CC</PaymentType>\n  <CardAction>~TRANSTYPE~</CardAction>\n  <CardNumber>~2~</CardNumber>\n  <CardExpMonth>~0~</CardExpMonth>\n  <CardExpYear>~1~</CardExpYear>\n  <CardIDNumber>~3~</CardIDNumber>\n  <OrderID>~15~</OrderID>\n  ~VOICEAUTH~</Order>";
            string followUpTemplate = "<Order>\n\t<StoreID>~16~</StoreID>\n\t<Passphrase>~17~</Passphrase>\n  <PaymentType>CC</PaymentType>\n\t<CardAction>~TRANSTYPE~</CardAction>\n\t<OrderID>~15~</OrderID>\n\t<Subtotal>~18~</Subtotal>\n\t~TRANSID~</Order>";
            ibp31d transactionReference = ibp31d.a("<TransRefNumber>~22~</TransRefNumber>\n");
            ibp31d voiceAuth = ibp31d.a(ibp31d.a(ibp31d.a("<CardAuthNumber>"), a0()), ibp31d.a("</CardAuthNumber>"));
            var builder = new ibp31m();
            if (ai() == 5 || ai() == 0 || ai() == 1)
            {
                builder.a(saleTemplate);
            }
            else
            {
                if (ai() == 2 || ai() == 3 || ai() == 4)
                {
                    builder.a(followUpTemplate);
                }
                else
                {
                    ibp31d message = ibp31d.a("Invalid transaction type for this gateway.");
                    throw new ibp31cz(511, message);
                }
            }
            ExpandFieldTokens(builder);
            ReplaceToken(builder, ibp31d.a("TRANSTYPE"), ibp31by.a[au()].g[ai()]);
            // TRANSID gets the reference element only for type 4 and empty text otherwise;
            // VOICEAUTH gets the element holding a0() only for type 5.
            ReplaceToken(builder, ibp31d.a("TRANSID"), ai() == 4 ? transactionReference : ibp31d.a(""));
            ReplaceToken(builder, ibp31d.a("VOICEAUTH"), ai() == 5 ? voiceAuth : ibp31d.a(""));
            base.b(ibp31au.b(builder.b()));
        }
        
        /// <summary>
        /// Rewrites the builder in place. Each ~digits~ token becomes the GetFieldValue value for
        /// that index, with &lt; &gt; ' " &amp; turned into XML entities; any other ~name~ token is
        /// copied back with its tildes for ReplaceToken; the scan stops at the first '\0'. Example:
        /// with description R&amp;D, ~19~ becomes R&amp;amp;D, while ~TRANSTYPE~ is left as it is.
        /// </summary>
        void ExpandFieldTokens(ibp31m template)
        {
            var result = new ibp31m();
            int position = 0;
            while (position < template.a())
            {
                char c = template.c(position);
                if (c == '\0')
                {
                    break;
                }
                if (c == '~')
                {
                    position++;
                    var tokenBuilder = new ibp31m();
                    while (template.c(position) != '~')
                    {
                        tokenBuilder.a(template.c(position++));
                    }
                    ibp31d token = tokenBuilder.b();
                    // The text ~~ gives an empty token, which IsNumeric rejects, so it is copied
                    // back as ~~.
                    if (IsNumeric(token))
                    {
                        try
                        {
                            // An index outside 0-22 makes GetFieldValue throw 508. The empty catch
                            // below drops such a token from the output without raising an error.
                            ibp31d value = GetFieldValue(int.Parse(ibp31d.a(token)));
                            for (int i = 0; i < value.b(); i++)
                            {
                                char ch = value.b(i);
                                switch (ch)
                                {
                                    case '<':
                                        result.a("&lt;");
                                        break;
                                    case '>':
                                        result.a("&gt;");
                                        break;
                                    default:
                                        if (ch == '\'')
                                        {
                                            result.a("&apos;");
                                        }
                                        else
                                        {
                                            if (ch == '"')
                                            {
                                                result.a("&quot;");
                                            }
                                            else
                                            {
                                                if (ch == '&')
                                                {
                                                    result.a("&amp;");
                                                }
                                                else
                                                {
                                                    result.a(value.b(i));
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        result.a('~');
                        result.a(ibp31d.a(token));
                        result.a('~');
                    }
                }
                else
                {
                    result.a(c);
                }
                position++;
            }
            // The template's contents are replaced only after the whole scan, so every read during
            // the scan sees the unchanged text.
            template.b(0);
            template.a(result);
        }
        
        /// <summary>
        /// Uses the same scan as ExpandFieldTokens, but replaces only tokens equal to name, with
        /// value exactly as given and no escaping; every other token is copied back with its
        /// tildes. Each call rescans the whole builder and replaces every occurrence, so a template
        /// using ~TRANSTYPE~ twice gets the code twice.
        /// </summary>
        void ReplaceToken(ibp31m template, ibp31d name, ibp31d value)
        {
            var result = new ibp31m();
            int position = 0;
            while (position < template.a())
            {
                char c = template.c(position);
                if (c == '\0')
                {
                    break;
                }
                if (c == '~')
                {
                    position++;
                    var tokenBuilder = new ibp31m();
                    while (template.c(position) != '~')
                    {
                        tokenBuilder.a(template.c(position++));
                    }
                    ibp31d token = tokenBuilder.b();
                    if (token.e(ibp31d.a(name)))
                    {
                        result.a(ibp31d.a(value));
                    }
                    else
                    {
                        result.a('~');
                        result.a(ibp31d.a(token));
                        result.a('~');
                    }
                }
                else
                {
                    result.a(c);
                }
                position++;
            }
            template.b(0);
            template.a(result);
        }
        
        /// <summary>
        /// True only for non-empty text in which every character passes char.IsDigit. A sign, space
        /// or point makes it false, so -1, 1.5 and empty text are all rejected.
        /// </summary>
        bool IsNumeric(ibp31d value)
        {
            bool result;
            if (value.b() == 0)
            {
                result = false;
            }
            else
            {
                for (int i = 0; i < value.b(); i++)
                {
                    if (!char.IsDigit(value.b(i)))
                    {
                        result = false;
                        return result;
                    }
                }
                result = true;
            }
            return result;
        }
        
        /// <summary>
        /// Parses a reply for the selected gateway into the result fields. oh, oi and oj start
        /// fresh and the bytes are loaded into an ibp31bl. One switch branch per gateway picks the
        /// reply format (XML by path, delimited text, key/value pairs, quoted lines or fixed text)
        /// and any follow-up adjustment of result fields. An unknown gateway number throws 503.
        /// </summary>
        internal override void g(byte[] data)
        {
            oh = new ibp31ca(0);
            oi = new ibp31ca(0);
            oj = new ibp31ca(0);
            int index;
            int start;
            int end;
            var response = new ibp31bl();
            var avsData = new ibp31bl();
            var builder = new ibp31m();
            ibp31d path = null;
            response.e(data);
            ibp31bi parser = new ibp31bi(null, ((ibp31dh)this).s);
            switch (gateway)
            {
                case 1: 

                case 15: 

                case 16: 

                case 17: 

                case 18: 
                    // Gateways 1 and 15-18 try XML first: error text, or else the message
                    // description, then response code, authorization code, AVS and CVV codes and
                    // transaction id, each looked up by path, with a missing element skipped. If
                    // the reply does not parse with a /response root, the outer catch reads it as
                    // delimited text instead.
                    try
                    {
                        parser.d(true);
                        parser.g(response.c());
                        parser.b(ibp31d.a("/response"));
                        try
                        {
                            parser.b(ibp31d.a("/response/Errors/Error/ErrorText"));
                        }
                        catch (ibp31ez)
                        {
                            try
                            {
                                parser.b(ibp31d.a("/response/Messages/Message/Description"));
                            }
                            catch (ibp31ez)
                            {
                            }
                        }
                        base.l = parser.m();
                        try
                        {
                            parser.b(ibp31d.a("/response/ResponseCode"));
                        }
                        catch (ibp31ez)
                        {
                        }
                        base.i = parser.m();
                        try
                        {
                            parser.b(ibp31d.a("/response/AuthCode"));
                        }
                        catch (ibp31ez)
                        {
                        }
                        ol = parser.m();
                        try
                        {
                            parser.b(ibp31d.a("/response/AVSResultCode"));
                        }
                        catch (ibp31ez)
                        {
                        }
                        om = parser.m();
                        try
                        {
                            parser.b(ibp31d.a("/response/CVVResultCode"));
                        }
                        catch (ibp31ez)
                        {
                        }
                        base.j = parser.m();
                        try
                        {
                            parser.b(ibp31d.a("/response/TransID"));
                        }
                        catch (ibp31ez)
                        {
                        }
                        base.m = parser.m();
                    }
                    catch (ibp31ez)
                    {
                        // The delimiter is the first character of the x_delim_char special field.
                        // The loop keeps the last matching entry, and a '\0' first character falls
                        // back to a comma.
                        char delimiter = ',';
                        for (index = 1; index <= bj(); index++)
                        {
                            if (base.h(index).e("x_delim_char"))
                            {
                                delimiter = base.f(index).b(0);
                            }
                        }
                        if (delimiter == '\0')
                        {
                            delimiter = ',';
                        }
                        try
                        {
                            ParseDelimitedResponse(response.c(), delimiter, true);
                        }
                        catch (ibp31ez)
                        {
                        }
                        // The hash check is skipped when gateway 1 is in the 3.0 mode or og is
                        // empty. Otherwise og, the merchant login, a1() and the amount are
                        // combined through ibp31au and compared with delimited value 37; a
                        // mismatch throws 542.
                        if (ibp31by.a[1].e[1].c("3.0") || og.Length == 0)
                        {
                            break;
                        }
                        ibp31bl hashData = new ibp31bl();
                        hashData.a(og);
                        hashData.e(q().d());
                        hashData.e(a1().d());
                        hashData.e(av().d());
                        ibp31d computedHash = ibp31au.b(ibp31au.a(8, ibp31au.a(6, hashData.e())));
                        if (!computedHash.e(ibp31d.a(oj.b(37))))
                        {
                            throw new ibp31cz(542, ibp31d.a("Hash data returned from server differs from computed hash. (Use Config method to add HASHVALUE)."));
                        }
                        break;
                    }
                    break;
                
                case 2: 
                    // Gateway 2 replies are pipe-delimited without quoting.
                    ParseDelimitedResponse(response.c(), '|', false);
                    break;
                
                case 50: 
                {
                    // Gateway 50 reads pipe-delimited replies with a name table chosen by type:
                    // the gateway's own table for 0 and 1, captureFields for 2 and 3, and
                    // voidFields for 4. Types 5 and 6 match no case, so nothing is parsed.
                    ibp31d[] captureFields = new ibp31d[]
                                {
                                    ibp31d.a("8"),
                                    ibp31d.a("-1"),
                                    ibp31d.a("-1"),
                                    ibp31d.a("-1"),
                                    ibp31d.a("9"),
                                    ibp31d.a("-1"),
                                    ibp31d.a("-1")
                                };
                    ibp31d[] voidFields = new ibp31d[]
                                 {
                                     ibp31d.a("6"),
                                     ibp31d.a("-1"),
                                     ibp31d.a("-1"),
                                     ibp31d.a("-1"),
                                     ibp31d.a("7"),
                                     ibp31d.a("-1"),
                                     ibp31d.a("-1")
                                 };
                    switch (ai())
                    {
                        case 0:
                        
                        case 1:
                            base.a(GetResponseFieldNames(), response.c(), '|', false);
                            break;
                        
                        case 2: 

                        case 3: 
                            base.a(captureFields, response.c(), '|', false);
                            break;
                        
                        case 4: 
                            base.a(voidFields, response.c(), '|', false);
                            break;
                    }
                    break;
                }
                
                case 6: 
                    ParseResponse(response.c());
                    // Gateway 6: when a4() starts with F and be() is empty, base.l gets a fixed
                    // failure message that points to the response data.
                    if (a4().b(0) == 'F' && be().b() == 0)
                    {
                        base.l = ibp31d.a("Failed. See ResponseData for detailed explanation.");
                    }
                    break;
                
                case 20: 
                    ParseResponse(response.c());
                    a9();
                    // Gateway 20: a non-empty ol with an empty base.l sets base.i to 0. Otherwise
                    // the code in parentheses is taken from base.l, so for "Declined (error code
                    // 12)" the text between the prefix and the first ) gives 12. If a marker is
                    // missing or the first ) comes before the prefix, base.i is left as it was.
                    if (ol.b() > 0 && base.l.b() == 0)
                    {
                        base.i = ibp31d.a("0");
                    }
                    else
                    {
                        ibp31d errorPrefix = ibp31d.a("(error code ");
                        start = base.l.d(ibp31d.a(errorPrefix));
                        if (start == -1)
                        {
                            errorPrefix = ibp31d.a("(errorcode ");
                            start = base.l.d(ibp31d.a(errorPrefix));
                        }
                        end = base.l.d(")");
                        if (start != -1 && end != -1 && start < end)
                        {
                            base.i = ibp31d.a(base.l.a(start + errorPrefix.b(), end));
                        }
                    }
                    break;
                
                case 14: 
                    // Gateway 14 parses the result of ah() applied to the reply text.
                    ParseResponse(ah(response.c()));
                    break;
                
                case 19: 
                {
                    // Gateway 19 passes the reply through a(...) with <BR> and & before
                    // ParseResponse; gateway 7 below does the same with <BR> and a newline.
                    ibp31d text = a(response.c(), ibp31d.a("<BR>"), ibp31d.a("&"));
                    ParseResponse(text);
                    break;
                }
                
                case 5: 
                    ParseDelimitedResponse(response.c(), ',', true);
                    // Gateway 5 compares base.l with the word authorized including its double
                    // quotes; only an exact match gives base.i 0, anything else gives 1.
                    if (base.l.e("\"authorized\""))
                    {
                        base.i = ibp31d.a("0");
                    }
                    else
                    {
                        base.i = ibp31d.a("1");
                    }
                    break;
                
                case 8: 
                
                case 53: 
                    ParseResponse(response.c());
                    a9();
                    // Gateways 8 and 53 set result slot 0 from whether a3() is empty: empty gives
                    // 1, any value gives 0.
                    if (a3().b() == 0)
                    {
                        base.c(0, ibp31d.a("1"));
                    }
                    else
                    {
                        base.c(0, ibp31d.a("0"));
                    }
                    break;
                
                case 7: 
                {
                    ibp31d text = a(response.c(), ibp31d.a("<BR>"), ibp31d.a("\n"));
                    ParseResponse(text);
                    break;
                }
                
                case 11: 
                    // Gateway 11 ignores the body and parses redirectLocation instead. It scans to
                    // the first ? and keeps what follows, so page?code=1&msg=ok parses as
                    // code=1&msg=ok; reaching '\0' before any ? throws 512.
                    response.a(redirectLocation.d());
                    index = 0;
                    while (response.c().b(index) != '?')
                    {
                        if (response.c().b(index) == '\0')
                        {
                            ibp31d message = ibp31d.a("Truncated response from Gateway.");
                            throw new ibp31cz(512, message);
                        }
                        index++;
                    }
                    response.a(response.d(index + 1));
                    ParseResponse(response.c());
                    break;
                
                case 3: 
                    // Gateway 3 needs at least one comma-separated value of five or more
                    // characters, else 512. The second character of the first value picks slot 0:
                    // U gives 2, Y gives 0 and N gives 1, and anything else is appended to base.i.
                    ParseDelimitedResponse(response.c(), ',', false);
                    if (oj.a() == 0 || oj.b(0).b() < 5)
                    {
                        ibp31d message = ibp31d.a("Truncated response from Gateway.");
                        throw new ibp31cz(512, message);
                    }
                    switch (oj.b(0).b(1))
                    {
                        case 'U':
                            base.c(0, ibp31d.a("2"));
                            break;
                        
                        case 'Y':
                            base.c(0, ibp31d.a("0"));
                            // For Y, ol takes six characters starting seven from the end; for a
                            // first value 18 characters long, that is offset 11.
                            ol = new ibp31d(oj.b(0).d(), oj.b(0).b() - 7, 6);
                            break;
                        
                        case 'N':
                            base.c(0, ibp31d.a("1"));
                            break;
                        
                        default:
                            base.i = ibp31d.a(ibp31d.a(base.i) + oj.b(0).b(1));
                            break;
                    }
                    // base.l is taken from the first value between index 2 and its length minus 3.
                    base.l = new ibp31d(oj.b(0).a(2, oj.b(0).b() - 3));
                    // A second value longer than five characters adds its character at length
                    // minus 3 to om. A third value feeds base.j through cardValidator.a with a
                    // double quote.
                    if (oj.a() >= 2 && oj.b(1).b() > 5)
                    {
                        om = ibp31d.a(ibp31d.a(om) + oj.b(1).b(oj.b(1).b() - 3));
                    }
                    if (oj.a() >= 3)
                    {
                        base.j = cardValidator.a(oj.b(2), ibp31d.a("\""));
                    }
                    break;
                
                case 4: 
                    // Gateway 4 needs the exact reply TRANSACTION APPROVED followed by CR LF for
                    // slot 0 to be 0; any other text gives 1. Slot 1 gets the whole reply in both
                    // cases.
                    if (response.c().e("TRANSACTION APPROVED\r\n"))
                    {
                        base.c(0, ibp31d.a("0"));
                    }
                    else
                    {
                        base.c(0, ibp31d.a("1"));
                    }
                    base.c(1, response.c());
                    break;
                
                case 10: 
                    ParseResponse(response.c());
                    // Gateway 10 appends base.k to om and then empties base.k.
                    om = ibp31d.a(om, base.k);
                    base.k = ibp31d.a("");
                    break;
                
                case 22: 
                    ParseQuotedResponse(response);
                    break;
                
                case 23: 
                    base.b(GetResponseFieldNames(), response.c());
                    break;
                
                case 24: 
                    // Gateway 24 replaces the reply with response.d(2) before parsing and calling
                    // a9().
                    response.a(response.d(2));
                    ParseResponse(response.c());
                    a9();
                    break;
                
                case 21: 

                case 37: 

                case 55: 
                    // Gateways 21, 37 and 55 read their XML fields under the first child of the
                    // root, /[1].
                    base.a(ibp31by.a[au()].d, response.c(), ibp31d.a("/[1]"));
                    break;
                
                case 26: 
                    ParseDelimitedResponse(response.c(), ',', true);
                    break;
                
                case 54: 
                    ParseDelimitedResponse(response.c(), ',', true);
                    // Gateway 54: a four-character a6() has its first character mapped into
                    // base.j, 1 to P, 2 to M, 3 to N and any other character copied as is. Values
                    // of any other length leave base.j unchanged.
                    if (a6().b() == 4)
                    {
                        switch (a6().b(0))
                        {
                            case '1':
                                base.j = ibp31d.a("P");
                                break;
                            
                            case '2':
                                base.j = ibp31d.a("M");
                                break;
                            
                            case '3':
                                base.j = ibp31d.a("N");
                                break;
                            
                            default:
                                base.j = ibp31d.a("" + a6().b(0));
                                break;
                        }
                    }
                    break;
                
                case 27: 
                    // Gateway 27 maps XML fields from the root, then overwrites slot 1 with the
                    // first message text when the reply has one.
                    ParseXmlResponse(response.c(), ibp31d.a(""));
                    parser.d(true);
                    parser.g(response.c());
                    try
                    {
                        parser.b(ibp31d.a("/EngineDocList/EngineDoc/MessageList/Message/Text"));
                        base.c(1, parser.m());
                    }
                    catch (ibp31ez)
                    {
                    }
                    break;
                
                case 28: 

                case 41: 
                    ParseKeyValueResponse(response);
                    break;
                
                case 29: 
                    // Gateway 29: a QuickResponse element marks an error reply. base.i gets a
                    // fixed prefix plus ProcStatus, base.l gets StatusMsg when present, and break
                    // leaves the switch.
                    parser.aq();
                    parser.d(true);
                    parser.g(response.c());
                    try
                    {
                        parser.b(ibp31d.a("/Response/QuickResponse"));
                        try
                        {
                            parser.b(ibp31d.a("/Response/QuickResponse/ProcStatus"));
                        }
                        catch (ibp31ez ex)
                        {
                            throw new ibp31ez(ex.b(), ibp31d.a("Unable to find ProcStatus in QuickResponse."));
                        }
                        base.i = ibp31d.a(ibp31d.a("Orbital Server Error: "), parser.m());
                        try
                        {
                            parser.b(ibp31d.a("/Response/QuickResponse/StatusMsg"));
                            base.l = parser.m();
                        }
                        catch (ibp31ez)
                        {
                        }
                        break;
                    }
                    catch (ibp31ez)
                    {
                    }
                    // Without QuickResponse, fields are read from /Response/[1] for types 3 and 4
                    // and from the common response block for all other types.
                    if (ai() == 4 || ai() == 3)
                    {
                        path = ibp31d.a("/Response/[1]");
                    }
                    else
                    {
                        path = ibp31d.a("/Response/ACResponse/CommonDataResponse/CommonMandatoryResponse");
                    }
                    base.a(ibp31by.a[au()].d, response.c(), path);
                    break;
                
                case 30: 

                case 42: 

                case 43: 

                case 51: 
                    // Gateways 30, 42, 43 and 51 wrap the reply in a root element so that it
                    // parses as one XML document, then read fields under /root/. base.j keeps
                    // base.j.a(3, 4) when it has four or more characters and is emptied otherwise.
                    builder.b(0);
                    builder.a("<root>").a(ibp31d.a(response.c())).a("</root>");
                    base.a(ibp31by.a[au()].d, builder.b(), ibp31d.a("/root/"));
                    if (base.j.b() >= 4)
                    {
                        base.j = ibp31d.a(base.j.a(3, 4));
                    }
                    else
                    {
                        base.j = ibp31d.a("");
                    }
                    break;
                
                case 47: 

                case 49: 

                case 52: 
                    base.a(ibp31by.a[au()].d, response.c(), ibp31d.a(""));
                    break;
                
                case 31: 
                    // Gateway 31 parses only from the response_order_id marker on, and nothing is
                    // parsed when the marker is missing. Before parsing, the text goes through
                    // a(...) twice, with <br> and newline and then with " = " and =.
                    start = response.d(ibp31au.b(ibp31d.a("response_order_id")));
                    if (start != -1)
                    {
                        response.a(response.d(start));
                        ibp31d text = a(response.c(), ibp31d.a("<br>"), ibp31d.a("\n"));
                        text = a(text, ibp31d.a(" = "), ibp31d.a("="));
                        ParseResponse(text);
                    }
                    break;
                
                case 38: 
                    // Gateway 38 first sets the URL back to its table entry b, which removes the
                    // service path that ApplyGatewayOptions appended for this request.
                    z(ibp31by.a[38].b);
                    ParseResponse(response.c());
                    a9();
                    break;
                
                case 9: 

                case 12: 

                case 13: 

                case 25: 

                case 32: 

                case 33: 

                case 34: 

                case 36: 

                case 39: 

                case 44: 

                case 45: 

                case 46: 
                    ParseResponse(response.c());
                    a9();
                    break;
                
                case 35: 
                    // Gateway 35 needs a readable XML reply with its ncresponse element, or 513 is
                    // thrown. The reply is then rebuilt as name=value lines from parser.d and
                    // parser.c for each index below parser.r() before ParseResponse.
                    try
                    {
                        parser.d(true);
                        parser.g(response.c());
                        parser.b(ibp31d.a("/ogone/ncresponse"));
                    }
                    catch (ibp31ez)
                    {
                        ibp31d message = ibp31d.a("Unable to parse response: Invalid XML");
                        throw new ibp31cz(513, message);
                    }
                    response.b();
                    end = 0;
                    while (end < parser.r())
                    {
                        response.e(parser.d(end).d());
                        response.e(ibp31d.a("=").d());
                        response.e(parser.c(end).d());
                        response.e(ibp31d.a("\n").d());
                        end++;
                    }
                    ParseResponse(response.c());
                    break;
                
                case 40: 
                    // Gateway 40 re-reads the reply from just past its first newline when there is
                    // one and parses it. It then clears om and, if a6() is non-empty, parses a6()
                    // as colon-separated values with a local seven-entry table.
                    start = response.d(ibp31d.a("\n").d());
                    if (start != -1)
                    {
                        response.a(response.d(start + 1));
                    }
                    ParseResponse(response.c());
                    avsData.a(a6().d());
                    om = ibp31d.a("");
                    if (avsData.c().b() != 0)
                    {
                        base.a(new ibp31d[]
                          {
                              ibp31d.a("-1"),
                              ibp31d.a("-1"),
                              ibp31d.a("1"),
                              ibp31d.a("5"),
                              ibp31d.a("-1"),
                              ibp31d.a("-1"),
                              ibp31d.a("7")
                          }, avsData.c(), ':', false);
                    }
                    break;
                
                case 48: 
                    // Gateway 48 has its own XML reader, which also handles the type-dependent
                    // name tables.
                    ParseGoEMerchantResponse(response.c());
                    break;
                
                default:
                    ibp31d gatewayMessage = ibp31d.a("Invalid Gateway or Gateway not specified.");
                    throw new ibp31cz(503, gatewayMessage);
            }
        }
        
        /// <summary>
        /// Parses the reply with ibp31ey after e(false), then checks each pair's name against all
        /// seven names in the gateway's d table. Every match stores the value in that slot through
        /// base.c, so a name listed twice fills both slots. If base.l is still empty afterwards and
        /// parser.a() has text, slot 1 gets that text.
        /// </summary>
        void ParseKeyValueResponse(ibp31bl response)
        {
            var parser = new ibp31ey(((ibp31dh)this).s);
            parser.e(false);
            parser.f(response.c());
            for (int i = 0; i < parser.c(); i++)
            {
                for (int j = 0; j < 7; j++)
                {
                    if (parser.b(i).e(ibp31d.a(ibp31by.a[au()].d[j])))
                    {
                        base.c(j, parser.a(i));
                    }
                }
            }
            if (base.l.b() == 0 && parser.a().b() > 0)
            {
                base.c(1, parser.a());
            }
        }
        
        /// <summary>
        /// ParseResponse, ParseDelimitedResponse and ParseXmlResponse all pass the gateway's d
        /// table from GetResponseFieldNames to the matching base.a overload.
        /// </summary>
        void ParseResponse(ibp31d response)
        {
            base.a(GetResponseFieldNames(), response);
        }
        
        void ParseDelimitedResponse(ibp31d response, char delimiter, bool quoted)
        {
            base.a(GetResponseFieldNames(), response, delimiter, quoted);
        }
        
        ibp31d[] GetResponseFieldNames()
        {
            ibp31d[] result = ibp31by.a[gateway].d;
            return result;
        }
        
        /// <summary>
        /// Gateway 22 replies hold a first line of quoted names followed by quoted values. The line
        /// end is looked up with three separators from ibp31dh in turn, and with none found nothing
        /// is parsed. Names and values are paired by position, so the third quoted name goes with
        /// the third quoted value.
        /// </summary>
        void ParseQuotedResponse(ibp31bl response)
        {
            ibp31d namesLine = ibp31d.a("");
            ibp31d valuesLine = ibp31d.a("");
            int lineEnd = response.d(ibp31dh.k);
            if (lineEnd == -1)
            {
                lineEnd = response.d(ibp31dh.i);
            }
            if (lineEnd == -1)
            {
                lineEnd = response.d(ibp31dh.j);
            }
            if (lineEnd != -1)
            {
                namesLine = ibp31au.b(response.b(0, lineEnd));
                valuesLine = ibp31au.b(response.d(lineEnd + 1));
                var names = new ibp31ca(0);
                var values = new ibp31ca(0);
                ExtractQuotedValues(namesLine, names);
                ExtractQuotedValues(valuesLine, values);
                for (int i = 0; i < names.a(); i++)
                {
                    for (int j = 0; j < 7; j++)
                    {
                        if (ibp31by.a[gateway].d[j].e(ibp31d.a(names.b(i))))
                        {
                            base.c(j, values.b(i));
                        }
                    }
                }
                // For a reply that is not approved, a szReturnCode value is appended to base.l in
                // parentheses: Declined and 05 give "Declined (05)".
                if (!ad())
                {
                    int returnCodeIndex = names.b(ibp31d.a("szReturnCode"));
                    if (returnCodeIndex != -1)
                    {
                        base.l = ibp31d.a(base.l, ibp31d.a(" ("));
                        base.l = ibp31d.a(base.l, values.b(returnCodeIndex));
                        base.l = ibp31d.a(base.l, ibp31d.a(")"));
                    }
                }
            }
        }
        
        /// <summary>
        /// Collects the text between each pair of double quotes, in order: "a","b" gives a and b.
        /// An unmatched last quote ends the scan, and text outside quotes, commas included, is
        /// skipped.
        /// </summary>
        void ExtractQuotedValues(ibp31d line, ibp31ca values)
        {
            int start = -1;
            int end = -1;
            while (end < line.b())
            {
                start = line.a('"', end + 1);
                if (start == -1)
                {
                    break;
                }
                end = line.a('"', start + 1);
                if (end == -1)
                {
                    break;
                }
                values.a(ibp31d.a(line.a(start + 1, end)));
            }
        }
        
        void ParseXmlResponse(ibp31d response, ibp31d path)
        {
            base.a(GetResponseFieldNames(), response, path);
        }
        
        /// <summary>
        /// Adds the per-gateway fields and checks that the generic mapping cannot express. It runs
        /// after BuildRequest and before sending, and gateways not listed here get nothing extra.
        /// </summary>
        void ApplyGatewayOptions()
        {
            ibp31d message;
            int selectedGateway = gateway;
            switch (selectedGateway)
            {
                case 3: 
                    // Gateway 3 adds CVV2Type 1 only when a CVV is set.
                    if (ab().b() > 0)
                    {
                        e(ibp31d.a("CVV2Type"), ibp31d.a("1"));
                    }
                    break;
                
                case 12: 
                    // Gateway 12 always sends the address and zip again under its AVS field names.
                    e(ibp31d.a("ssl_avs_address"), r());
                    e(ibp31d.a("ssl_avs_zip"), ae());
                    if (ab().b() != 0)
                    {
                        e(ibp31d.a(""), ibp31d.a("present"));
                    }
                    break;
                
                case 19: 
                    // Gateway 19 refuses to send without a Referer and throws 511.
                    if (cf().b() == 0)
                    {
                        message = ibp31d.a("For this gateway, Referer must be set to a website that can post requests for the merchant account.");
                        throw new ibp31cz(511, message);
                    }
                    break;
                
                case 24: 
                
                case 25: 
                
                case 27: 
                
                case 29: 
                
                case 35: 
                    // Gateways 24, 25, 27, 29 and 35 need the amount in cents: 1050 passes, while
                    // 10.50 throws 511 before sending.
                    if (av().f(".") != -1)
                    {
                        message = ibp31d.a("For this gateway the TransactionAmount must be formatted as the number of pennies with no decimal point.");
                        throw new ibp31cz(511, message);
                    }
                    break;
                
                case 28: 

                case 41: 
                    // Gateways 28 and 41 call base.q(1); p() makes the same call again before
                    // sending.
                    base.q(1);
                    break;
                
                case 39: 
                    // Gateway 39 sends cvdIndicator 1 with a CVV and 0 without one, and applies
                    // the same cents-only amount rule.
                    if (ab().b() == 0)
                    {
                        e(ibp31d.a("cvdIndicator"), ibp31d.a("0"));
                    }
                    else
                    {
                        e(ibp31d.a("cvdIndicator"), ibp31d.a("1"));
                    }
                    if (av().f(".") != -1)
                    {
                        message = ibp31d.a("For this gateway the TransactionAmount must be formatted as the number of pennies with no decimal point.");
                        throw new ibp31cz(511, message);
                    }
                    break;
                
                case 40: 
                    // Gateway 40 adds Authonly 1 only for type 1.
                    if (ai() == 1)
                    {
                        e(ibp31d.a("Authonly"), ibp31d.a("1"));
                    }
                    break;
                
                case 44: 

                case 45: 
                    // Gateways 44 and 45 get their body rebuilt from every field, numbered 1 to
                    // bs(), as name=value& pairs ending with endofdata&. The rebuild includes the
                    // fields BuildRequest just added, which is why this step runs after it.
                    var builder = new ibp31m();
                    for (int i = 1; i <= bs(); i++)
                    {
                        builder.a(ibp31d.a(base.j(i)));
                        builder.a("=");
                        builder.a(ibp31d.a(base.i(i)));
                        builder.a("&");
                    }
                    builder.a("endofdata&");
                    base.b(ibp31au.b(builder.b()));
                    break;
                
                case 31: 
                    // Gateway 31 adds cvd_indicator 1 only when a CVV is set.
                    if (ab().b() > 0)
                    {
                        e(ibp31d.a("cvd_indicator"), ibp31d.a("1"));
                    }
                    break;
                
                case 38: 
                    // Gateway 38 trims one trailing / from the URL and appends a service path
                    // chosen by type (0 and 1, 4, 2 or 3); types 5 and 6 get no path. The gateway
                    // 38 reply parser sets the table URL back after each reply.
                    if (gatewayUrl.b("/"))
                    {
                        gatewayUrl = ibp31d.a(gatewayUrl.a(0, gatewayUrl.b() - 1));
                    }
                    switch (ai())
                    {
                        case 0:
                        
                        case 1:
                            gatewayUrl = ibp31d.a(gatewayUrl, ibp31d.a("/VPSDirectAuth/PaymentGateway.asp"));
                            break;
                        
                        case 4:
                            gatewayUrl = ibp31d.a(gatewayUrl, ibp31d.a("/vps200/dotransaction.dll?service=VendorAbortTx"));
                            break;
                        
                        case 2:
                            gatewayUrl = ibp31d.a(gatewayUrl, ibp31d.a("/vps200/dotransaction.dll?service=VendorReleaseTx"));
                            break;
                        
                        case 3:
                            gatewayUrl = ibp31d.a(gatewayUrl, ibp31d.a("/vps200/dotransaction.dll?service=VendorRefundTx"));
                            break;
                    }
                    break;
            }
        }
        
        /// <summary>
        /// Maps the 23 field indexes used by the c tables and the ~n~ template tokens: 0 month, 1
        /// year, 2 number, 3 CVV, 4 address, 5 city, 6 country, 7 email, 8 fax, 9 first name, 10
        /// additional name, 11 last name, 12 phone, 13 state, 14 zip, 15 invoice, 16 login, 17
        /// password, 18 amount, 19 description, 20 type, 21 card type, 22 transaction id. Any other
        /// index throws 508.
        /// </summary>
        ibp31d GetFieldValue(int index)
        {
            switch (index)
            {
                case 0: 
                    ibp31d result = ac();
                    return result;
                
                case 1: 
                    ibp31d result2 = u();
                    return result2;
                
                case 2: 
                    ibp31d result3 = x();
                    return result3;
                
                case 3: 
                    ibp31d result4 = ab();
                    return result4;
                
                case 4: 
                    ibp31d result5 = r();
                    return result5;
                
                case 5: 
                    ibp31d result6 = ax();
                    return result6;
                
                case 6: 
                    ibp31d result7 = o();
                    return result7;
                
                case 7: 
                    ibp31d result8 = aj();
                    return result8;
                
                case 8: 
                    ibp31d result9 = y();
                    return result9;
                
                case 9: 
                    ibp31d result10 = at();
                    return result10;
                
                case 10: 
                    ibp31d result11 = @as();
                    return result11;
                
                case 11: 
                    ibp31d result12 = az();
                    return result12;
                
                case 12: 
                    ibp31d result13 = ar();
                    return result13;
                
                case 13: 
                    ibp31d result14 = ag();
                    return result14;
                
                case 14: 
                    ibp31d result15 = ae();
                    return result15;
                
                case 15: 
                    ibp31d result16 = t();
                    return result16;
                
                case 16: 
                    ibp31d result17 = q();
                    return result17;
                
                case 17: 
                    ibp31d result18 = ah();
                    return result18;
                
                case 18: 
                    ibp31d result19 = av();
                    return result19;
                
                case 19: 
                    ibp31d result20 = aq();
                    return result20;
                
                case 20: 
                    // Transaction type and card type are returned as their numbers in text, so
                    // these two are never empty.
                    ibp31d result21 = ibp31d.a(ibp31d.a((object) transactionType));
                    return result21;
                
                case 21: 
                    ibp31d result22 = ibp31d.a(ibp31d.a((object) cardType));
                    return result22;
                
                case 22: 
                    ibp31d result23 = al();
                    return result23;
                
                default: 
                    ibp31d message = ibp31d.a("Error Indexing FieldVals.");
                    throw new ibp31cz(508, message);
            }
        }
        
        /// <summary>
        ///  Returns a string containing the transaction information.
        /// </summary>
        /// <remarks><para> Returns an XML string containing the transaction input and result information.</para></remarks>
        public ibp31d af()
        {
            // The name on card is the first name, a space and the last name, so two empty names
            // give a single space.
            ibp31d nameOnCard = ibp31d.a(ibp31d.a(ibp31d.a(at()) + ' '), az());
            ibp31d avsStreet = ibp31d.a("");
            ibp31d avsZip = ibp31d.a("");
            // Gateway 54 reads a four-character a6(): character 1 gives the zip result and
            // character 2 the street result. 0 or 1 give NotAvailible, 2 or 8 give Pass, anything
            // else Fail, so 1283 gives Pass for both. Any other length leaves both empty.
            if (au() == 54)
            {
                if (a6().b() == 4)
                {
                    avsZip = ibp31d.a("Fail");
                    avsStreet = ibp31d.a("Fail");
                    if (a6().b(1) == '0' || a6().b(1) == '1')
                    {
                        avsZip = ibp31d.a("NotAvailible");
                    }
                    if (a6().b(1) == '2' || a6().b(1) == '8')
                    {
                        avsZip = ibp31d.a("Pass");
                    }
                    if (a6().b(2) == '0' || a6().b(2) == '1')
                    {
                        avsStreet = ibp31d.a("NotAvailible");
                    }
                    if (a6().b(2) == '2' || a6().b(2) == '8')
                    {
                        avsStreet = ibp31d.a("Pass");
                    }
                }
            }
            else
            {
                // Other gateways map the first character of a6(). A gives street Pass and zip
                // Fail, W the reverse, and X and Z Pass for both. E, P, R, S and U give
                // NotAvailible for both, while N and any other character give Fail for both.
                switch (a6().b(0))
                {
                    case 'A':
                        avsStreet = ibp31d.a("Pass");
                        avsZip = ibp31d.a("Fail");
                        break;
                    
                    case 'E':
                        avsStreet = ibp31d.a("NotAvailible");
                        avsZip = ibp31d.a("NotAvailible");
                        break;
                    
                    case 'N':
                        avsStreet = ibp31d.a("Fail");
                        avsZip = ibp31d.a("Fail");
                        break;
                    
                    case 'P':
                        avsStreet = ibp31d.a("NotAvailible");
                        avsZip = ibp31d.a("NotAvailible");
                        break;
                    
                    case 'R':
                        avsStreet = ibp31d.a("NotAvailible");
                        avsZip = ibp31d.a("NotAvailible");
                        break;
                    
                    case 'S':
                        avsStreet = ibp31d.a("NotAvailible");
                        avsZip = ibp31d.a("NotAvailible");
                        break;
                    
                    case 'U':
                        avsStreet = ibp31d.a("NotAvailible");
                        avsZip = ibp31d.a("NotAvailible");
                        break;
                    
                    case 'W':
                        avsStreet = ibp31d.a("Fail");
                        avsZip = ibp31d.a("Pass");
                        break;
                    
                    case 'X':
                        avsStreet = ibp31d.a("Pass");
                        avsZip = ibp31d.a("Pass");
                        break;
                    
                    case 'Z':
                        avsStreet = ibp31d.a("Pass");
                        avsZip = ibp31d.a("Pass");
                        break;
                    
                    default:
                        avsStreet = ibp31d.a("Fail");
                        avsZip = ibp31d.a("Fail");
                        break;
                }
            }
            var builder = new ibp31m();
            // Every element is written even when empty, because all calls pass includeEmpty as
            // true. PaymentStatus is Completed when ad() reports approval and Unknown otherwise.
            builder.a("<CreditCardTxnInfo><CreditCardTxnInputInfo>");
            a(builder, ibp31d.a("CreditCardNumber"), x(), true);
            a(builder, ibp31d.a("ExpirationMonth"), ac(), true);
            a(builder, ibp31d.a("ExpirationYear"), u(), true);
            a(builder, ibp31d.a("NameOnCard"), nameOnCard, true);
            a(builder, ibp31d.a("CreditCardAddress"), r(), true);
            a(builder, ibp31d.a("CreditCardPostalCode"), ae(), true);
            a(builder, ibp31d.a("CommercialCardCode"), ibp31d.a(""), true);
            builder.a("</CreditCardTxnInputInfo><CreditCardTxnResultInfo>");
            a(builder, ibp31d.a("ResultCode"), a4(), true);
            a(builder, ibp31d.a("ResultMessage"), be(), true);
            a(builder, ibp31d.a("CreditCardTransId"), a1(), true);
            a(builder, ibp31d.a("MerchantAccountNumber"), q(), true);
            a(builder, ibp31d.a("AuthorizationCode"), a3(), true);
            a(builder, ibp31d.a("AVSStreet"), avsStreet, true);
            a(builder, ibp31d.a("AVSZip"), avsZip, true);
            a(builder, ibp31d.a("ReconBatchId"), ibp31d.a(""), true);
            a(builder, ibp31d.a("PaymentGroupingCode"), ibp31d.a(""), true);
            a(builder, ibp31d.a("PaymentStatus"), ibp31d.a(ad() ? "Completed" : "Unknown"), true);
            a(builder, ibp31d.a("TxnAuthorizationTime"), ibp31d.a(""), true);
            a(builder, ibp31d.a("TxnAuthorizationStamp"), ibp31d.a(""), true);
            builder.a("</CreditCardTxnResultInfo></CreditCardTxnInfo>");
            ibp31d result = builder.b();
            return result;
        }
        
        /// <summary>
        /// Append an XML element with a parameter/value pair.
        /// </summary>
        /// <param name="builder">Target builder</param>
        /// <param name="name">Name of the element</param>
        /// <param name="value">Value to insert</param>
        /// <param name="includeEmpty">Whether to insert if the value is empty</param>
        internal void a(ibp31m builder, ibp31d name, ibp31d value, bool includeEmpty)
        {
            // Writes <name>value</name>; with includeEmpty false, an empty value writes nothing.
            // Name and value are appended as given, without escaping.
            if (!includeEmpty && value.b() == 0)
            {
                return;
            }
            builder.a("<");
            builder.a(ibp31d.a(name));
            builder.a(">");
            builder.a(ibp31d.a(value));
            builder.a("</");
            builder.a(ibp31d.a(name));
            builder.a(">");
        }
        
        /// <exclude/>
        public override void aw(ibp31d location, bool[] handled)
        {
            // Only stores the location and leaves the handled flags as they are; p() reads it when
            // the transport fails with code 151.
            redirectLocation = location;
        }
        
        /// <exclude/>
        public override void a0(ibp31d name, ibp31d value, ibp31d option1, ibp31d option2, ibp31d option3, bool flag)
        {
            // Forwards the name and value to f(name, value) and discards any ibp31ez it throws, so
            // a pair that f rejects does not stop the caller.
            try
            {
                f(name, value);
            }
            catch (ibp31ez)
            {
            }
        }
        
        /// <summary>
        /// Index 0 holds 00 so that month numbers 1-12 index their names directly; BuildRequest
        /// reaches this table only with a month that the setter already limited to 01-12.
        /// </summary>
        static ibp31d[] monthNames = new ibp31d[]
                        {
                            ibp31d.a("00"),
                            ibp31d.a("January"),
                            ibp31d.a("February"),
                            ibp31d.a("March"),
                            ibp31d.a("April"),
                            ibp31d.a("May"),
                            ibp31d.a("June"),
                            ibp31d.a("July"),
                            ibp31d.a("August"),
                            ibp31d.a("September"),
                            ibp31d.a("October"),
                            ibp31d.a("November"),
                            ibp31d.a("December")
                        };
    }
}
