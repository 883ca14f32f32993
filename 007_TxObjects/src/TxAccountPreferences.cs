/*
 * Loads one preference record from CP01 for a customer, or for a customer and site, and exposes
 * its fields read-only. The constructor queries first and then resets every field to its default.
 * It copies column values only when exactly one row came back, so no match or several matches
 * leave the defaults, with ID -1. A column holding NULL keeps that field's default.
 */
using MelveZo;
using System;
using System.Data;

namespace TxObjects
{
    public class TxAccountPreferences
    {
        private int _id;
        private int _customer;
        private int _site;
        private bool _printPrices; 
        private bool _cashOnly;
        private bool _intercompany;
        private bool _weightConfirmation;
        private int _accountType;
        private bool _loadCount;
        private int _ticketType;
        private bool _billIndividually;
        private int _paymentTerms;
        private bool _contraReceivable;

        public int ID { get { return _id; } }
        public int Customer { get { return _customer; } }
        public int Site { get { return _site; } }
        public bool PrintPrices { get { return _printPrices; } }
        public bool CashOnly { get { return _cashOnly; } }
        public bool Intercompany { get { return _intercompany; } }
        public bool WeightConfirmation { get { return _weightConfirmation; } }
        public int AccountType { get { return _accountType; } }
        public bool LoadCount { get { return _loadCount; } }
        public int TicketType { get { return _ticketType; } }
        public bool BillIndividually { get { return _billIndividually; } }

        //Payment terms on account/site preferences
        public int PaymentTerms { get { return _paymentTerms; } }

        public bool ContraReceivable { get { return _contraReceivable; } }

        private DataSet _ds = new DataSet();
        Database _m_dbComp = new Database(User.strServer,
                                               User.strUserId,
                                               User.strPassWord,
                                               User.strDataBase_COMP);

        /// <summary>
        /// Default instance with no database read; ID is -1.
        /// </summary>
        public TxAccountPreferences()
        {
            _resetPrivateMembers();
        }

        public TxAccountPreferences(int customer, int site)
        {
            string sql;

            // Site 0 drops the site filter, so a customer with preferences for several sites
            // matches more than one row and keeps the defaults.
            if (site == 0)
                sql =  "SELECT * FROM CP01 WHERE CP01_CUST = " + customer.ToString();
            else
                sql = "SELECT * FROM CP01 WHERE CP01_CUST = " + customer.ToString() + " AND CP01_SITE = " + site.ToString();
            _ds = _m_dbComp.GetDataSet(sql);

            // Resetting before the refresh lets any field whose column is NULL keep its default.
            _resetPrivateMembers();
            
            //Preferences are only loaded when exactly one row is found.
            if (_ds.Tables[0].Rows.Count == 1)
                _refreshPrivateMembers();
        }

        /// <summary>
        /// ID -1 marks that no record was loaded; every other field becomes 0 or false.
        /// </summary>
        private void _resetPrivateMembers()
        {
            _id = -1;
            _customer = 0;
            _site = 0;
            _printPrices = false;
            _cashOnly = false;
            _intercompany = false;
            _weightConfirmation = false;
            _accountType = 0;
            _loadCount = false;
            _ticketType = 0;
            _billIndividually = false;
            _paymentTerms = 0;
            _contraReceivable = false;
        }

        /// <summary>
        /// Reads row 0 only. Each column is cast directly to int or bool, so its database type must
        /// match that cast or the cast throws.
        /// </summary>
        private void _refreshPrivateMembers()
        {
            if (_ds.Tables[0].Rows[0]["CP01_ID"] != DBNull.Value)
                _id = (int)_ds.Tables[0].Rows[0]["CP01_ID"];

            if (_ds.Tables[0].Rows[0]["CP01_CUST"] != DBNull.Value)
                _customer = (int)_ds.Tables[0].Rows[0]["CP01_CUST"];

            if (_ds.Tables[0].Rows[0]["CP01_SITE"] != DBNull.Value)
                _site = (int)_ds.Tables[0].Rows[0]["CP01_SITE"];

            if (_ds.Tables[0].Rows[0]["CP01_PRTPRICE"] != DBNull.Value)
                _printPrices = (bool)_ds.Tables[0].Rows[0]["CP01_PRTPRICE"];

            if (_ds.Tables[0].Rows[0]["CP01_CASHONLY"] != DBNull.Value)
                _cashOnly = (bool)_ds.Tables[0].Rows[0]["CP01_CASHONLY"];

            if (_ds.Tables[0].Rows[0]["CP01_INTERCO"] != DBNull.Value)
                _intercompany = (bool)_ds.Tables[0].Rows[0]["CP01_INTERCO"];

            if (_ds.Tables[0].Rows[0]["CP01_CONFIRM"] != DBNull.Value)
                _weightConfirmation = (bool)_ds.Tables[0].Rows[0]["CP01_CONFIRM"];

            if (_ds.Tables[0].Rows[0]["CP01_ACCTTYPE"] != DBNull.Value)
                _accountType = (int)_ds.Tables[0].Rows[0]["CP01_ACCTTYPE"];
         
            if (_ds.Tables[0].Rows[0]["CP01_LOADCOUNT"] != DBNull.Value)
                _loadCount = (bool)_ds.Tables[0].Rows[0]["CP01_LOADCOUNT"];

            if (_ds.Tables[0].Rows[0]["CP01_TICKTYPE"] != DBNull.Value)
                _ticketType = (int)_ds.Tables[0].Rows[0]["CP01_TICKTYPE"];

            if (_ds.Tables[0].Rows[0]["CP01_BILLINDV"] != DBNull.Value)
                _billIndividually = (bool)_ds.Tables[0].Rows[0]["CP01_BILLINDV"];

            //Payment terms on account/site preferences
            if (_ds.Tables[0].Rows[0]["CP01_PAYTERMS"] != DBNull.Value)
                _paymentTerms = (int)_ds.Tables[0].Rows[0]["CP01_PAYTERMS"];

            if (_ds.Tables[0].Rows[0]["CP01_CONTRA"] != DBNull.Value)
                _contraReceivable = (bool)_ds.Tables[0].Rows[0]["CP01_CONTRA"];
        }
    }
}
