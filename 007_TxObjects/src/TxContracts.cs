/*
 * Holds a contract header (customer, name, cash flag, direction, note, date range, origin,
 * generator) and an in-memory list of material rate lines, and writes the header to the LF10H
 * table. New contracts come from the static factories, which all go through the eleven-argument
 * constructor that creates the empty materials list and opens a Database on the MelveZo.User
 * connection settings. SaveContract chooses between INSERT and UPDATE by whether the id is still
 * -1, and after an insert it keeps the new identity so later saves update the same row. The nested
 * ContractMaterial lines are built read-only through CreateNewMaterial and attached with
 * AddMaterial.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Globalization;
using MelveZo;

namespace TxObjects
{
    public class TxContracts
    {
        #region public enum

        public enum ContractType
        {
            GateRate = 0,
            CustomerContract = 1
        }
        /// <summary>
        /// Direction of the contract; SaveContract writes its numeric value (Inbound 1, Outbound 0)
        /// into LF10H_INBOUND through GetHashCode.
        /// </summary>
        public enum BoundType
        {
            Inbound = 1,
            Outbound = 0
        }
        #endregion

        #region private members of TxContracts

        /// <summary>
        /// -1 marks a contract not yet inserted; SaveContract replaces it with the identity
        /// returned by the insert.
        /// </summary>
        private int _id;
        /// <summary>
        /// -1 means no customer and is saved as SQL null.
        /// </summary>
        private int _cust;
        private string _name;
        private bool _cashOnly;
        private BoundType _boundType;
        private string _note;
        private DateTime _startDate;
        private DateTime _endDate;
        private ContractType _contractType;
        private string _origin;
        private string _generator;
        /// <summary>
        /// Material lines are held only in memory by AddMaterial; SaveContract writes header
        /// columns only.
        /// </summary>
        private ArrayList _contractMaterials;
        #endregion

        #region Database Member

        /// <summary>
        /// Built from the MelveZo.User server, user, password and database settings in the
        /// eleven-argument constructor; SaveContract runs its commands through it.
        /// </summary>
        private Database _m_db_Comp;
        #endregion
        #region public properities

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public int Cust
        {
            get { return _cust; }
            set { _cust = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public bool CashOnly
        {
            get { return _cashOnly; }
            set { _cashOnly = value; }
        }
        public BoundType Type
        {
            get { return _boundType; }
            set { _boundType = value; }
        }
        public string Note
        {
            get { return _note; }
            set { _note = value; }
        }
        public DateTime StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }
        public DateTime EndDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }
        public ContractType ContType
        {
            get { return _contractType; }
            set { _contractType = value; }
        }
        public string Origin
        {
            get { return _origin; }
            set { _origin = value; }
        }

        public string Generator
        {
            get { return _generator; }
            set { _generator = value; }
        }
        /// <summary>
        /// The getter hands out the live list, so callers can add or remove entries directly as
        /// well as through AddMaterial.
        /// </summary>
        public ArrayList ContractMaterials
        {
            get { return _contractMaterials; }
        }
        

        #endregion

        #region constructors of TxContract

        private TxContracts()
        { }
        /// <summary>
        /// Every factory that builds a new contract comes through here, and this is where the
        /// materials list and the database connection are created.
        /// </summary>
        private TxContracts(int id, int cust, string name, bool cashOnly, BoundType boundType, string note,
                           DateTime startDate, DateTime endDate, ContractType contractType, string origin, string generator)
        {
            _id = id;
            _cust = cust;
            _name = name;
            _cashOnly = cashOnly;
            _boundType = boundType;
            _note = note;
            _startDate = startDate;
            _endDate = endDate;
            _contractType = contractType;
            _origin = origin;
            _generator = generator;
            _contractMaterials = new ArrayList();
            _m_db_Comp = new Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, true);
        }
        #endregion

        #region public static functions
        public static TxContracts LoadGateRate(int id)
        {
            return new TxContracts();
        }
         public static TxContracts LoadCustomerContract(int id)
        {
            return new TxContracts();
        }
        /// <summary>
        /// Blank gate-rate contract: id and customer -1, empty strings, both dates set to today,
        /// inbound direction.
        /// </summary>
        public static TxContracts CreateNewGateContract()
        {
            return new TxContracts(-1, -1, "", false, BoundType.Inbound, "", DateTime.Today, DateTime.Today, ContractType.GateRate, "", "");
        }
        /// <summary>
        /// Takes the caller's values but leaves customer at -1, so it saves as null, and origin and
        /// generator empty.
        /// </summary>
        public static TxContracts CreateNewGateContract(string name, bool cashOnly, BoundType boundType, string note,
                                                        DateTime startDate, DateTime endDate, ContractType contractType)
        {
            return new TxContracts(-1, -1, name, cashOnly, boundType, note, startDate, endDate, contractType, "", "");
        }
        /// <summary>
        /// Customer-bound contract; the id is -1 so the first SaveContract inserts it.
        /// </summary>
        public static TxContracts CreateNewCustContract(int cust, string name, bool cashOnly, BoundType boundType, string note,
                                                        DateTime startDate, DateTime endDate, ContractType contractType, string origin, string generator)
        {
            return new TxContracts(-1, cust, name, cashOnly, boundType, note, startDate, endDate, contractType, origin, generator);
        }
        #endregion
        #region public functions
        /// <summary>
        /// Writes the header to LF10H, inserting when _id is -1 and otherwise updating the row
        /// whose LF10H_ID equals _id; returns true on both paths.
        /// </summary>
        public bool SaveContract()
        {
            string cmdText = "";
            // -1 becomes the literal null so the column is stored as SQL NULL rather than the
            // number -1.
            string cust = (_cust == -1) ? "null" : _cust.ToString();

            if (_id == -1)
            {
                cmdText += "INSERT INTO LF10H (LF10H_CUST, LF10H_NAME, LF10H_CASH, LF10H_INBOUND, LF10H_NOTE, LF10H_SDTE, LF10H_EDTE, ";
                // Boolean GetHashCode yields 1 for true and 0 for false, giving a bit value; every
                // text field passes through SqlText before being placed inside quotes.
                cmdText += "LF10H_ORIG, LF10H_WSTC ) VALUES ( " + cust + ",'" + SqlText(_name) + "', " + _cashOnly.GetHashCode() + ", ";
                // Dates use invariant yyyyMMdd so the text sent to the server does not depend on
                // the thread's culture.
                cmdText += _boundType.GetHashCode() + ", '" + SqlText(_note) + "', '" + _startDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "', '";
                // SELECT SCOPE_IDENTITY() in the same batch returns the identity generated by this
                // insert, which ExecuteScalar then reads.
                cmdText += _endDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "', '" + SqlText(_origin) + "', '" + SqlText(_generator) + "'  ); " + "SELECT SCOPE_IDENTITY() ";
                // Keeping the new id means a second SaveContract on this object takes the UPDATE
                // branch instead of inserting another row.
                _id = Convert.ToInt32(_m_db_Comp.ExecuteScalar(cmdText));
            }
            else
            {
                cmdText += "UPDATE LF10H SET ";
                cmdText += "LF10H_CUST = " + cust;
                cmdText += ",LF10H_NAME = '" + SqlText(_name) + "'";
                cmdText += ",LF10H_CASH = " + _cashOnly.GetHashCode();
                cmdText += ",LF10H_INBOUND = " + _boundType.GetHashCode();
                cmdText += ",LF10H_NOTE = '" + SqlText(_note) + "'";
                cmdText += ",LF10H_SDTE ='" + _startDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "'";
                cmdText += ",LF10H_EDTE ='" + _endDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "'";
                cmdText += ",LF10H_ORIG = '" + SqlText(_origin) + "'";
                cmdText += ",LF10H_WSTC = '" + SqlText(_generator) + "'";
                // Only the row with this contract's id is changed; if no such row exists the
                // update affects nothing.
                cmdText += " WHERE LF10H_ID = " + _id;

                _m_db_Comp.ExcuteSqlNonQuery(cmdText);
            }
            return true;
        }
        public bool AddMaterial(ContractMaterial material)
        {
            _contractMaterials.Add(material);
            return true;
        }
        /// <summary>
        /// Builds a Flat line with link -1 and zero quantities, appends it to the list and returns
        /// it so the caller keeps a reference.
        /// </summary>
        public ContractMaterial AddMaterial(string matl, decimal rate, string buom, string tuom, decimal max, decimal min, DateTime effd)
        {
            ContractMaterial newMaterial = ContractMaterial.CreateNewMaterial(matl, rate, buom, tuom, max, min, effd);
            this.AddMaterial(newMaterial);
            return newMaterial;
        }

        #endregion

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. it's
        /// becomes it''s; null stays null, which string concatenation turns into an empty literal.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region TxContractMaterial
        /// <summary>
        /// One material rate line of a contract; fields are set only through the constructor and
        /// exposed read-only.
        /// </summary>
        public class ContractMaterial
        {
            #region ENUM
            public enum RateType
            {
                Flat = 0,
                SlidingTier = 1,
                FlatTier = 2,
                Variable = 3
            }
            #endregion

            #region Private member of TxContractMaterial
            /// <summary>
            /// -1 for lines created by CreateNewMaterial.
            /// </summary>
            private int _link;
            private string _matl;
            private decimal _rate;
            private string _buom;
            private string _tuom;
            private decimal _bqty;
            private decimal _tqty;
            private decimal _bamt;
            private decimal _max;
            private decimal _min;
            private string _fmla;
            private DateTime _effd;
            private RateType _rateType;
            #endregion

            #region public properties of TxContractMaterial

            public int Link
            {
                get { return _link; }
            }
            public string Matl
            {
                get { return _matl; }
            }
            public decimal Rate
            {
                get { return _rate; }
            }
            public string Buom
            {
                get { return _buom; }
            }
            public string Tuom
            {
                get { return _tuom; }
            }
            public decimal Bqty
            {
                get { return _bqty; }
            }
            public decimal Tqty
            {
                get { return _tqty; }
            }
            public decimal Bamt
            {
                get { return _bamt; }
            }
            public decimal Max
            {
                get { return _max; }
            }
            public decimal Min
            {
                get { return _min; }
            }
            public string Fmla
            {
                get { return _fmla; }
            }
            public DateTime Effd
            {
                get { return _effd; }
            }
            public RateType RateTypes
            {
                get { return _rateType; }
            }
            #endregion

            private ContractMaterial(int link, string matl, decimal rate, string buom, string tuom, decimal bqty, decimal tqty, decimal bamt, decimal max, decimal min, string fmla, DateTime effd)
            {
                _link = link;
                _matl = matl;
                _rate = rate;
                _buom = buom;
                _tuom = tuom;
                _bqty = bqty;
                _tqty = tqty;
                _bamt = bamt;
                _max = max;
                _min = min;
                _fmla = fmla;
                _effd = effd;
                // Every line starts as Flat, and no member changes the rate type afterwards.
                _rateType = RateType.Flat;
            }

            public static ContractMaterial CreateNewMaterial(string matl, decimal rate, string buom, string tuom, decimal max, decimal min, DateTime effd)
            {
                // Quantities and amount start at zero and the formula empty; only rate, units,
                // limits and effective date come from the caller.
                return new ContractMaterial(-1, matl, rate, buom, tuom, 0, 0, 0, max, min, "", effd);
            }
            public bool SaveMaterial()
            {
                return true;
            }
        }
        #endregion
    }
}
