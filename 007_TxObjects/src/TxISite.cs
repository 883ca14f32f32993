/*
 * Read-only view of a site: a street address split into number, unit, prefix, road and direction,
 * further address lines, a separate mailing address, and billing fields. All members are getters.
 * Unlike TxICustomer, Currency is typed TxCurrency rather than TxCode.
 */
using System;

namespace TxObjects
{
    public interface TxISite
    {
        int Number { get; }
        String Name { get; }
        int AddressNumber { get; }
        String UnitNumber { get; }
        String StreetPrefix { get; }
        String RoadName { get; }
        String Direction { get; }
        String Address2 { get; }
        String Address3 { get; }
        String Address4 { get; }
        String Address5 { get; }
        String City { get; }
        String State { get; }
        String ZipCode { get; }
        String PhoneNumber { get; }
        String FaxNumber { get; }
        TxBusinessType BusinessCode { get; }
        String MailingName { get; }
        String MailingAddress1 { get; }
        String MailingAddress2 { get; }
        String MailingCity { get; }
        String MailingState { get; }
        String MailingZipCode { get; }
        Int32 BillToMaster { get; }
        TxTaxJurisdiction TaxJurisdiction { get; }
        Decimal CreditLimit { get; }
        TxCurrency Currency { get; }
        String Email { get; }
    }
}
