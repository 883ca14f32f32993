/*
 * Holds one contact record for either a prospect (CONTPROSPECT) or an existing customer (CM03,
 * left-joined to CC01 for contact name and email). The constructor opens a database handle and
 * loads the record by ID at once, and a prospect ID takes priority over a customer ID in both
 * loading and saving. Callers edit the properties and then call SaveContProspect, which runs
 * Verify and only issues SQL when Verify returns zero. When both IDs are zero, saving inserts a
 * new prospect and stores its identity in Prospect.
 */
using System;
using System.Data;
using MelveZo;

namespace TxObjects.Contract
{
    public class TxContProspect
    {
        private int _prospect;
        private int _customer;
        private string _name;
        private string _add1;
        private string _state;
        private string _city;
        private string _pzip;
        private string _phone;
        private string _fax;
        private string _contact;
        private string _email;
        private bool _addveri;
        /// <summary>
        /// Only filled when a prospect row is loaded. Customer rows and saving never set it, and
        /// CreatedDate has no setter.
        /// </summary>
        private DateTime? _createddate;
        /// <summary>
        /// Result of the last load. GetAddress uses its row count to decide whether a record was
        /// found. It stays null when both IDs were zero, and SaveContProspect does not refresh it.
        /// </summary>
        private DataTable _contprospect;
        private Database dbMELTEREN_COMP;

        #region Properities
        public int Prospect
        {
            get { return _prospect; }
            set { _prospect = value; }
        }

        public int Customer
        {
            get { return _customer; }
            set { _customer = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Address1
        {
            get { return _add1; }
            set { _add1 = value; }
        }

        public string City
        {
            get { return _city; }
            set { _city = value; }
        }

        public string State
        {
            get { return _state; }
            set { _state = value; }
        }

        public string ZipCode
        {
            get { return _pzip; }
            set { _pzip = value; }
        }

        public string PhoneNumber
        {
            get { return _phone; }
            set { _phone = value; }
        }

        public string FaxNumber
        {
            get { return _fax; }
            set { _fax = value; }
        }

        public string Contact
        {
            get { return _contact; }
            set { _contact = value; }
        }

        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        public DateTime? CreatedDate
        {
            get { return _createddate; }
        }

        public bool AddVeri
        {
            get { return _addveri; }
            set { _addveri = value; }
        }

        #endregion

        /// <summary>
        /// Pass 0 for both IDs to start an empty record that SaveContProspect will insert.
        /// DatabaseInitialization must run before LoadContProspect, because loading queries
        /// dbMELTEREN_COMP.
        /// </summary>
        public TxContProspect(int prospectID,int customerID)
        {
            _prospect = prospectID;
            _customer = customerID;
            DatabaseInitialization();
            LoadContProspect(_prospect, _customer);
        }

        private void DatabaseInitialization()
        {
             // Built from the static User connection settings. Every query and save in this class
             // goes through this handle.
             dbMELTEREN_COMP = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
             
        }

        /// <summary>
        /// Clears fields to empty strings rather than null, so Verify's empty-string checks skip
        /// the optional fields. The IDs are not touched here.
        /// </summary>
        private void ResetContProspect()
        {
            _name = "";
            _add1 = "";
            _state = "";
            _city = "";
            _pzip = "";
            _phone = "";
            _fax = "";
            _contact = "";
            _email = "";
            _createddate = null;
            _addveri = false;
        }

        private void LoadContProspect(int prospectID, int customerID)
        {

            // A zero or negative value for both IDs skips the query and leaves an empty record.
            if (prospectID > 0 || customerID > 0)
            {
                _contprospect = new DataTable();
                // For customers, the contact name is built from the CC01 first and last names with
                // isnull. With FNAME "Ann" and LNAME null it becomes "Ann ". The left join keeps
                // the customer even when no contact row matches.
                if (prospectID > 0)
                    _contprospect = dbMELTEREN_COMP.GetDataView("SELECT * FROM CONTPROSPECT WHERE CONTPROSPECT_PROSPECT = " + prospectID.ToString(),"CP").Table;
                else
                    _contprospect = dbMELTEREN_COMP.GetDataView("SELECT *,isnull(CC01_FNAME,'')+' '+isnull(CC01_LNAME,'') as CM03_contact,CC01_EMAIL FROM CM03 left outer join CC01 on CM03_CONT=CC01_NUM and CM03_CUST=CC01_CUST WHERE CM03_CUST = " + customerID.ToString(), "CP").Table;


                // Zero or duplicate rows zero both IDs, so a later SaveContProspect on this
                // instance inserts a new prospect instead of updating.
                if (_contprospect.Rows.Count != 1)
                {
                    _prospect = 0;
                    _customer = 0;
                    ResetContProspect();
                    return;
                }

                // Null text columns become "" so the properties never return null after a
                // successful load.
                if (prospectID > 0)
                {
                    _name = _contprospect.Rows[0]["CONTPROSPECT_NAME"] != DBNull.Value ? _contprospect.Rows[0]["CONTPROSPECT_NAME"].ToString() : "";
                    _add1 = _contprospect.Rows[0]["contprospect_add1"] != DBNull.Value ? _contprospect.Rows[0]["contprospect_add1"].ToString() : "";
                    _state = _contprospect.Rows[0]["contprospect_stat"] != DBNull.Value ? _contprospect.Rows[0]["contprospect_stat"].ToString() : "";
                    _city = _contprospect.Rows[0]["contprospect_city"] != DBNull.Value ? _contprospect.Rows[0]["contprospect_city"].ToString() : "";
                    _pzip = _contprospect.Rows[0]["contprospect_pzip"] != DBNull.Value ? _contprospect.Rows[0]["contprospect_pzip"].ToString() : "";
                    _phone = _contprospect.Rows[0]["contprospect_phon"] != DBNull.Value ? _contprospect.Rows[0]["contprospect_phon"].ToString() : "";
                    _fax = _contprospect.Rows[0]["contprospect_fax"] != DBNull.Value ? _contprospect.Rows[0]["contprospect_fax"].ToString() : "";
                    _contact = _contprospect.Rows[0]["contprospect_contact"] != DBNull.Value ? _contprospect.Rows[0]["contprospect_contact"].ToString() : "";
                    _email = _contprospect.Rows[0]["contprospect_email"] != DBNull.Value ? _contprospect.Rows[0]["contprospect_email"].ToString() : "";
                    _addveri = (bool)_contprospect.Rows[0]["CONTPROSPECT_ADDVERI"];
                    // When the date column is null, the field keeps its previous value, which is
                    // null for a new instance.
                    if (_contprospect.Rows[0]["contprospect_CREATEDTE"] != DBNull.Value)
                        _createddate = (DateTime)_contprospect.Rows[0]["contprospect_CREATEDTE"];
                }
                else
                {
                    // The customer branch reads CM03 columns plus the computed CM03_contact and
                    // the joined CC01 email, and sets no created date.
                    _name = _contprospect.Rows[0]["CM03_NAME"] != DBNull.Value ? _contprospect.Rows[0]["CM03_NAME"].ToString() : "";
                    _add1 = _contprospect.Rows[0]["CM03_add1"] != DBNull.Value ? _contprospect.Rows[0]["CM03_add1"].ToString() : "";
                    _state = _contprospect.Rows[0]["CM03_stat"] != DBNull.Value ? _contprospect.Rows[0]["CM03_stat"].ToString() : "";
                    _city = _contprospect.Rows[0]["CM03_city"] != DBNull.Value ? _contprospect.Rows[0]["CM03_city"].ToString() : "";
                    _pzip = _contprospect.Rows[0]["CM03_pzip"] != DBNull.Value ? _contprospect.Rows[0]["CM03_pzip"].ToString() : "";
                    _phone = _contprospect.Rows[0]["CM03_phon"] != DBNull.Value ? _contprospect.Rows[0]["CM03_phon"].ToString() : "";
                    _fax = _contprospect.Rows[0]["CM03_fax"] != DBNull.Value ? _contprospect.Rows[0]["CM03_fax"].ToString() : "";
                    _contact = _contprospect.Rows[0]["CM03_contact"] != DBNull.Value ? _contprospect.Rows[0]["CM03_contact"].ToString() : "";
                    _email = _contprospect.Rows[0]["CC01_email"] != DBNull.Value ? _contprospect.Rows[0]["CC01_email"].ToString() : "";
                    _addveri = (bool)_contprospect.Rows[0]["CM03_ADDVERI"];

                }
            }
            else
                ResetContProspect();
        }

        /// <summary>
        /// Joins the parts as "add1\ncity, state zip", adding each separator only when text already
        /// precedes it. For example "12 Main St", "Springfield", "IL", "62701" gives "12 Main
        /// St\nSpringfield, IL 62701". Empty parts still get separators after them, so add1 "A"
        /// with an empty city gives "A\n, IL".
        /// </summary>
        public string GetAddress()
        {
            // Only a load that found exactly one row yields an address. Otherwise a fixed message
            // is returned instead of an empty string.
            if (_contprospect != null && _contprospect.Rows.Count ==1)
            {
                string _add ="";
                if (_add1 != null)
                    _add += _add1;
                if (_city != null)
                {
                    if (_add.Length > 0)
                        _add += "\n";
                    _add += _city;
                }
                if (_state != null)
                {
                    if (_add.Length > 0)
                        _add += ", ";
                    _add += _state;
                }
                if (_pzip != null)
                {
                    if (_add.Length > 0)
                        _add += " ";
                    _add += _pzip;
                }

                return _add;
            }
            else
                return "Unable to find prospect/customer.";
        }

        /// <summary>
        /// Returns 0 after an update, the new identity after an insert, or Verify's negative code.
        /// Callers can tell the three outcomes apart by sign.
        /// </summary>
        public int SaveContProspect()
        {
            string _strSql ="";
            int _verireturn = Verify();
            if (_verireturn ==0)
            {
                // Nulls become "" so the Replace calls below can run. _name is not coerced because
                // Verify returns nonzero for a null name, so this point is only reached with a
                // name.
                _add1 = _add1 ?? ""; _city = _city ?? ""; _state = _state ?? ""; _pzip = _pzip ?? "";
                _phone = _phone ?? ""; _fax = _fax ?? ""; _contact = _contact ?? ""; _email = _email ?? "";
                // The prospect update is checked first. The customer update is used only when no
                // prospect ID is set.
                if (this._prospect >0)
                {
                    // Before storing, the zip loses hyphens and spaces, and the phone and fax lose
                    // parentheses, hyphens and spaces. For example "(555) 123-4567" becomes
                    // "5551234567". Single quotes are doubled to fit inside SQL string literals.
                    _strSql = "Update CONTPROSPECT Set CONTPROSPECT_NAME='" + _name.Replace("'", "''") + "',contprospect_add1='" + _add1.Replace("'", "''") + "'," +
                                "contprospect_city='" + _city.Replace("'", "''") + "',contprospect_stat='" + _state.Replace("'", "''") + "',contprospect_pzip='" + _pzip.Replace("-", "").Replace(" ", "").Replace("'", "''") + "'," +
                                "contprospect_phon='" + _phone.Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "").Replace("'", "''") + "', contprospect_fax='" + _fax.Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "").Replace("'", "''") +
                                "',contprospect_contact='" + _contact.Replace("'", "''") + "',contprospect_email='" + _email.Replace("'", "''") + "',contprospect_addveri=" + (_addveri ? "1" : "0") +
                                "  WHERE CONTPROSPECT_PROSPECT= " + _prospect.ToString();

                    dbMELTEREN_COMP.ExcuteSqlNonQuery(_strSql);
                    return 0;
                }
                else if  (this._customer >0)
                {
                    // The customer update writes no contact or email columns, because those values
                    // came from the CC01 join. Edits to Contact and Email are not saved for
                    // customers.
                    _strSql = "Update CM03 Set CM03_NAME='" + _name.Replace("'", "''") + "',CM03_add1='" + _add1.Replace("'", "''") + "'," +
                               "CM03_city='" + _city.Replace("'", "''") + "',CM03_stat='" + _state.Replace("'", "''") + "',CM03_pzip='" + _pzip.Replace("-", "").Replace(" ", "").Replace("'", "''") + "'," +
                               "CM03_phon='" + _phone.Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "").Replace("'", "''") + "', CM03_fax='" + _fax.Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "").Replace("'", "''") + "',cm03_addveri=" + (_addveri ? "1" : "0") +"  WHERE CM03_CUST= " + _customer.ToString();

                    dbMELTEREN_COMP.ExcuteSqlNonQuery(_strSql);
                    return 0;
                }
                else
                {
                    // The created date is today's date as text from ToShortDateString. The
                    // trailing SELECT of @@IDENTITY runs in the same batch, so ExecuteScalar
                    // returns the new key.
                    _strSql = "Insert into CONTPROSPECT (CONTPROSPECT_NAME,contprospect_add1,contprospect_city,contprospect_stat,contprospect_pzip,contprospect_phon,contprospect_fax,contprospect_contact,contprospect_email,CONTPROSPECT_CREATEDTE,contprospect_addveri ) " +
                               "values ('" + _name.Replace("'", "''") + "','" + _add1.Replace("'", "''") + "','" + _city.Replace("'", "''") + "','" + _state.Replace("'", "''") + "','" + _pzip.Replace("-", "").Replace(" ", "").Replace("'", "''") + "','" + _phone.Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "").Replace("'", "''") + "', '" + _fax.Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "").Replace("'", "''") + "','" + _contact.Replace("'", "''") + "','" + _email.Replace("'", "''") + "','" + DateTime.Now.ToShortDateString() + "'," +(_addveri ? "1" : "0") +") SELECT cast(@@IDENTITY as int)";
                    // Storing the new key means a second save on this instance updates the
                    // inserted row instead of inserting again.
                    _prospect = (int)dbMELTEREN_COMP.ExecuteScalar(_strSql);
                    return _prospect;
                }
            }

            return _verireturn;
        }

        /// <summary>
        /// Each failed check adds one decimal digit: name 1000, phone 100, fax 10, email 1. A
        /// missing name plus a bad email gives 1001, returned as -1001. Empty or null phone, fax
        /// and email are treated as optional and skipped.
        /// </summary>
        public int Verify()
        {
            int _verireturn = 0;
            bool _isbaderrorreset = false;
            #region Name Verification
            if (_name == null || _name.Trim() == "")
                _verireturn += 1000;
            #endregion
            #region Phone Verification
            if (_phone != "" && _phone != null && !CommonUtility.IsPhone(_phone))
                _verireturn += 100;
            #endregion
            #region Fax Verification
            if (_fax != "" && _fax != null && !CommonUtility.IsPhone(_fax))
                _verireturn += 10;
            #endregion
            #region Email Verification
            if (_email != "" && _email != null)
            {
                // Email is read as a semicolon-separated list. Any invalid entry sets the flag,
                // which adds 1 only once however many entries fail.
                string[] _emails = _email.Split(';');
                foreach (string _email1 in _emails)
                {
                    if (!CommonUtility.IsValidEmail(_email1))
                        _isbaderrorreset = true;
                }
                if (_isbaderrorreset)
                    _verireturn += 1;
            }
            #endregion

            // Negating keeps failures below zero, apart from SaveContProspect's 0 for success and
            // its positive new IDs.
            return _verireturn * -1;
        }
    }
}
