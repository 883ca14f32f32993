/*
 * Fills the inherited tables of one payment-gateway profile with fixed literals, and does nothing
 * else. Each literal goes through ibp31d.a and the result is stored, so every instance carries
 * identical tables. The tables hold request field names, response keys, extra request entries,
 * per-operation endpoint strings and result strings. Slot positions match the sibling constructors
 * in this document, so an index denotes the same kind of field in each.
 */
#pragma warning disable 1591

using nsoftware.core.j2cs;

namespace nsoftware.core {
    ////**
    //* IBizPayPRIMERCHANTS...
    //* This is the SDK that integrates with PRIMER CHANTS Gateway!!
    //*/
    //*  PRIMERCHANTS url: https://webservices.primerchants.com/creditcard.asmx
    //*  CheckoutVariables: Expiration|NULL|CardNumber|CVV2|Address|NULL|NULL|NULL|NULL|CardHolderName|NULL|NULL|NULL|NULL|ZipCode|RefID|MerchantID|RegKey|Amount|PaymentDesc|NULL|NULL|TransID
    internal class ibp31c2 : ibp31dk {

        public ibp31c2() {
            this.a = 55;
            this.b = ibp31d.a("https://webservices.primerchants.com/creditcard.asmx/CreditCardSale?");
            // The 23 request slots follow the order in the class comment. Slot 0 carries one
            // expiration name and slot 1 holds the literal "NULL", the same split ibp31fw uses.
            // Slot 2 is the card number and slot 18 the amount, as in every sibling.
            this.c = new ibp31d[23];
            this.c[0] = ibp31d.a("Expiration");
            this.c[1] = ibp31d.a("NULL");
            this.c[2] = ibp31d.a("CardNumber");
            this.c[3] = ibp31d.a("CVV2");
            this.c[4] = ibp31d.a("Address");
            this.c[5] = ibp31d.a("NULL");
            this.c[6] = ibp31d.a("NULL");
            this.c[7] = ibp31d.a("NULL");
            this.c[8] = ibp31d.a("NULL");
            this.c[9] = ibp31d.a("CardHolderName");
            this.c[10] = ibp31d.a("NULL");
            this.c[11] = ibp31d.a("NULL");
            this.c[12] = ibp31d.a("NULL");
            this.c[13] = ibp31d.a("NULL");
            this.c[14] = ibp31d.a("ZipCode");
            this.c[15] = ibp31d.a("RefID");
            this.c[16] = ibp31d.a("MerchantID");
            this.c[17] = ibp31d.a("RegKey");
            this.c[18] = ibp31d.a("Amount");
            this.c[19] = ibp31d.a("PaymentDesc");
            this.c[20] = ibp31d.a("NULL");
            this.c[21] = ibp31d.a("NULL");
            this.c[22] = ibp31d.a("TransID");
            // These response keys begin with a slash, unlike the bare keys in the siblings. Slots
            // 4 and 5 reuse the TransID and RefID names from request slots 22 and 15.
            this.d = new ibp31d[7];
            this.d[0] = ibp31d.a("/Status");
            this.d[1] = ibp31d.a("/Message");
            this.d[2] = ibp31d.a("/AuthCode");
            this.d[3] = ibp31d.a("/AVSCode");
            this.d[4] = ibp31d.a("/TransID");
            this.d[5] = ibp31d.a("/RefID");
            this.d[6] = ibp31d.a("/CVV2Code");
            this.e = new ibp31d[2];
            this.e[0] = ibp31d.a("TrackData");
            this.e[1] = ibp31d.a("");
            // f is 1, half of e's two entries. Every constructor here keeps that ratio; ibp31fw,
            // for example, has 14 entries and f = 7.
            this.f = 1;
            // g[0] repeats the literal given to b. Slots 0, 3 and 4 line up with the sale, credit
            // and void words that ibp31cn and ibp31fw place in the same slots.
            this.g = new ibp31d[7];
            this.g[0] = ibp31d.a("https://webservices.primerchants.com/creditcard.asmx/CreditCardSale?");
            this.g[1] = ibp31d.a("NULL");
            this.g[2] = ibp31d.a("NULL");
            this.g[3] = ibp31d.a("https://webservices.primerchants.com/creditcard.asmx/CreditCardCredit?");
            this.g[4] = ibp31d.a("https://webservices.primerchants.com/creditcard.asmx/VoidCreditCardSale?");
            this.g[5] = ibp31d.a("https://webservices.primerchants.com/creditcard.asmx/CreditCardVoiceAuthorization?");
            this.g[6] = ibp31d.a("NULL");
            // Nothing is assigned to h, so h[0] stays a null reference rather than the four-letter
            // string "NULL" used elsewhere.
            this.h = new ibp31d[1];
            // i gets three slots but only the first two are set, so i[2] remains null.
            this.i = new ibp31d[3];
            this.i[0] = ibp31d.a("Authorized");
            this.i[1] = ibp31d.a("Voided");
        }

    }

}

#pragma warning restore 1591
