/*
 * Builds an empty data set whose only table, ImportTickets, has a fixed list of typed columns.
 * Code that fills or reads the set finds the table by that name. Each column's values must fit its
 * type, since a row rejects a value that cannot be converted to it.
 */
using System;
using System.Data;

namespace TxReport.ReportImportDisposalTickets
{
    /// <summary>
    /// Imported disposal tickets: TxImportTickets adds one ImportTickets row per ticket, and
    /// Report_ImportDisposalTickets prints them and writes them to IT01.
    /// </summary>
    public class Dataset_ImportDisposalTickets : DataSet
    {
        public Dataset_ImportDisposalTickets()
        {
            this.DataSetName = "Dataset_ImportDisposalTickets";
            DataTable dt = this.Tables.Add("ImportTickets");
            // Columns are created with default settings, so they accept DBNull and any field left
            // unset on a new row reads as DBNull.
            dt.Columns.Add("Customer", typeof(int));
            dt.Columns.Add("Site", typeof(int));
            dt.Columns.Add("Service", typeof(int));
            // Quantities and amounts are decimal, so sums and products of them keep exact base-ten
            // cents.
            dt.Columns.Add("DisposalQty", typeof(decimal));
            dt.Columns.Add("DisposalAmt", typeof(decimal));
            dt.Columns.Add("BillingQty", typeof(decimal));
            dt.Columns.Add("BillingAmt", typeof(decimal));
            dt.Columns.Add("Date", typeof(DateTime));
            dt.Columns.Add("Route", typeof(int));
            dt.Columns.Add("Number", typeof(string));
            dt.Columns.Add("RejectionReason", typeof(string));
            dt.Columns.Add("Rejected", typeof(bool));
            dt.Columns.Add("SiteName", typeof(string));
            dt.Columns.Add("ServiceType", typeof(string));
            dt.Columns.Add("ServiceSize", typeof(decimal));
            dt.Columns.Add("HasCap", typeof(bool));
            dt.Columns.Add("CapType", typeof(int));
            dt.Columns.Add("CapAmount", typeof(decimal));
            dt.Columns.Add("CapLifts", typeof(decimal));
            dt.Columns.Add("CapUOM", typeof(string));
            dt.Columns.Add("Company", typeof(string));
            // TimeIn and TimeOut are separate DateTime columns from Date, so each value carries
            // its own date part.
            dt.Columns.Add("TimeIn", typeof(DateTime));
            dt.Columns.Add("TimeOut", typeof(DateTime));
            dt.Columns.Add("Leed", typeof(bool));
            dt.Columns.Add("BatchNum", typeof(int));
        }
    }
}
