/*
 * Read-only view of a customer: identity, contact and address lines, sales rep, credit limit, tax
 * jurisdiction, currency, billing master and COD flag. Every member is a getter, so consumers
 * can't change a customer through it.
 */
using System;

namespace TxObjects
{
    public interface TxICustomer
    {
        int Number { get; }
        String Name { get; }
        TxCode Type { get; }
        String Address1 { get; }
        String Address2 { get; }
        String Address3 { get; }
        String Address4 { get; }
        String City { get; }
        String State { get; }
        String ZipCode { get; }
        String PhoneNumber { get; }
        String FaxNumber { get; }
        Int32 SalesRepCode { get; }
        Decimal CreditLimit { get; }
        TxTaxJurisdiction TaxJurisdiction { get; }
        TxCode Currency { get; }
        Int32 BillToMaster { get; }
        String Email { get; }
        Boolean COD { get; }
    }
}
