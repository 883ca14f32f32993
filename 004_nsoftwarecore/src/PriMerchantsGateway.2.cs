using nsoftware.core.j2cs;

namespace nsoftware.core
{
	/// <summary>
	/// Settings for the PriMerchants gateway, number 55; the base address is the same as the sale
	/// address in g.
	/// </summary>
	internal class PriMerchantsGateway : ibp31dk
	{
		public PriMerchantsGateway()
		{
			base.a = 55;
			base.b = ibp31d.a("https://webservices.primerchants.com/creditcard.asmx/CreditCardSale?");
			// Expiration takes the month slot and the year slot is "NULL", so this gateway expects
			// the expiry in one field.
			ibp31d[] array = new ibp31d[23];
			array[0] = ibp31d.a("Expiration");
			array[1] = ibp31d.a("NULL");
			array[2] = ibp31d.a("CardNumber");
			array[3] = ibp31d.a("CVV2");
			array[4] = ibp31d.a("Address");
			array[5] = ibp31d.a("NULL");
			array[6] = ibp31d.a("NULL");
			array[7] = ibp31d.a("NULL");
			array[8] = ibp31d.a("NULL");
			array[9] = ibp31d.a("CardHolderName");
			array[10] = ibp31d.a("NULL");
			array[11] = ibp31d.a("NULL");
			array[12] = ibp31d.a("NULL");
			array[13] = ibp31d.a("NULL");
			array[14] = ibp31d.a("ZipCode");
			array[15] = ibp31d.a("RefID");
			array[16] = ibp31d.a("MerchantID");
			array[17] = ibp31d.a("RegKey");
			array[18] = ibp31d.a("Amount");
			array[19] = ibp31d.a("PaymentDesc");
			array[20] = ibp31d.a("NULL");
			array[21] = ibp31d.a("NULL");
			array[22] = ibp31d.a("TransID");
			base.c = array;
			array = new ibp31d[7];
			array[0] = ibp31d.a("/Status");
			array[1] = ibp31d.a("/Message");
			array[2] = ibp31d.a("/AuthCode");
			array[3] = ibp31d.a("/AVSCode");
			array[4] = ibp31d.a("/TransID");
			array[5] = ibp31d.a("/RefID");
			array[6] = ibp31d.a("/CVV2Code");
			base.d = array;
			// One pair: TrackData is always sent with an empty value, hence f is 1.
			array = new ibp31d[2];
			array[0] = ibp31d.a("TrackData");
			array[1] = ibp31d.a("");
			base.e = array;
			base.f = 1;
			// Per-action addresses; each keeps its trailing "?" so fields can be appended as a
			// query string, and "NULL" marks actions with no address.
			array = new ibp31d[7];
			array[0] = ibp31d.a("https://webservices.primerchants.com/creditcard.asmx/CreditCardSale?");
			array[1] = ibp31d.a("NULL");
			array[2] = ibp31d.a("NULL");
			array[3] = ibp31d.a("https://webservices.primerchants.com/creditcard.asmx/CreditCardCredit?");
			array[4] = ibp31d.a("https://webservices.primerchants.com/creditcard.asmx/VoidCreditCardSale?");
			array[5] = ibp31d.a("https://webservices.primerchants.com/creditcard.asmx/CreditCardVoiceAuthorization?");
			array[6] = ibp31d.a("NULL");
			base.g = array;
			array = new ibp31d[1];
			base.h = array;
			// Both "Authorized" and "Voided" count as approval, so a successful void is also
			// reported as approved.
			array = new ibp31d[3];
			array[0] = ibp31d.a("Authorized");
			array[1] = ibp31d.a("Voided");
			base.i = array;
		}
	}
}
