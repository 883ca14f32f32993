/*
 * Groups the data for one contract note report into three value structs, a contract header, a
 * customer block and the note itself, which ContractNoteParams bundles so a caller fills and
 * passes a single value.
 */
using System;
using System.Windows.Forms;
 


namespace TxReport.ReportContractNote
{
    public struct ContractNoteParams
    {
        public HeaderInfo ContractHeaderInfo;
        public CustomerInfo ContractCustomerInfo;
        public NoteInfo ContractNoteInfo;
    }

    public struct CustomerInfo
    {

        public int CustomerNo;
        public String CustomerName;
        public String Address1;
        public String Address2;
        public String Address3;
        public String Address4;
        public String City;
        public String ZipCode;
        public String State;
        public String Phone;
    }

    public struct HeaderInfo
    {
        public int ContractID;
        /// <summary>
        /// Unlike the text fields, the estimated revenue is held as a decimal, so it keeps its
        /// exact amount until it is formatted.
        /// </summary>
        public decimal EstimateRevenue;
        public string Status;
        public string Number;
    }

    public struct NoteInfo
    {
        /// <summary>
        /// Note dates are kept as strings, so no date type checks them here.
        /// </summary>
        public String NoteDate;
        public String NoteUserID;
        public String NoteType;
        public String NoteFollowUp;
        public String NoteSubject;
        public String NoteText;
        public String NoteUserProcessedID;
    }
}
