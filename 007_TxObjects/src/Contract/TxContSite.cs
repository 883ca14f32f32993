/*
 * Loads, validates and saves one site for either a prospect or a customer. The constructor records
 * the IDs, builds the company Database object and loads the site right away. A prospect site ID
 * reads a CONTSITE row, while a customer with a plain site ID reads a CM04 row joined to its CC01
 * contact. Callers then change properties and call SaveContSite, which runs Verify first. It then
 * writes back to whichever table the IDs point at, or inserts a new CONTSITE row. GetAddress and
 * the contract lookups work from the IDs and fields left by that load or save.
 */
using System;
using System.Data;
using MelveZo;
using System.Windows.Forms;
using System.Web;

namespace TxObjects.Contract
{
    public class TxContSite
    {
        /// <summary>
        /// Prospect ID. When it is above zero it takes precedence over the customer ID in most of
        /// the queries built here.
        /// </summary>
        private int                 _prospect;
        private int                 _customer;
        /// <summary>
        /// Site number within CONTSITE for the prospect or customer. When it is above zero, load
        /// and save use CONTSITE rather than CM04.
        /// </summary>
        private int                 _prospectsite;
        /// <summary>
        /// CM04 site number for a customer. It is used only when _prospectsite is not above zero,
        /// and it is reset to 0 after a failed load or a CONTSITE insert.
        /// </summary>
        private int                 _site;
        private string              _name;
        private string              _add1;
        private string              _state;
        private string              _city;
        private string              _pzip;
        private string              _phone;
        private string              _fax;
        private string              _contact;
        private string              _email;
        /// <summary>
        /// Numeric address number. It is 0 when the loaded column is null or no site was found.
        /// </summary>
        private int                 _addrnum;
        private string              _unit;
        private string              _pref;
        private string              _street;
        private string              _direction;

        /// <summary>
        /// Rows from the last load. GetAddress treats anything other than exactly one row as "site
        /// not found". It stays null when the constructor's IDs do not qualify for a load.
        /// </summary>
        private DataTable           _contsite;
        /// <summary>
        /// Built in DatabaseInitialization from the static User settings. Every query and update in
        /// this class goes through it.
        /// </summary>
        private Database            dbMELTEREN_COMP;


        //--CONTSITE Table - Getter and Setter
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
        public int ProspectSite
        {
            get { return _prospectsite; }
            set { _prospectsite = value; }
        }
        public int Site
        {
            get { return _site; }
            set { _site = value; }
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


        public int Addrnum
        {
            get { return _addrnum; }
            set { _addrnum = value; }
        }
        public string Unit
        {
            get { return _unit; }
            set { _unit = value; }
        }
        public string Pref
        {
            get { return _pref; }
            set { _pref = value; }
        }
        public string Street
        {
            get { return _street; }
            set { _street = value; }
        }
        public string Direction { 
            get { return _direction; } 
            set { _direction = value; } 
        }
 
        //-end CONTSITE Table


        public TxContSite(int prospectID, int customerID, int propectsiteID, int siteID)
        {
            _prospect = prospectID;
            _customer = customerID;
            _prospectsite = propectsiteID;
            _site = siteID;

            // A prospect ID wins, so the customer ID is dropped and later queries see only the
            // prospect. E.g. (5, 9, 2, 0) keeps prospect 5 and prospect site 2, with customer 0.
            if(_prospect > 0) _customer = 0;

            // DatabaseInitialization must run before LoadContSite, which queries through
            // dbMELTEREN_COMP.
            DatabaseInitialization();
            LoadContSite(_prospect, _customer, _prospectsite, _site);
        }

        private void DatabaseInitialization()
        {
            dbMELTEREN_COMP = new Database(User.strServer, 
                                       User.strUserId, 
                                       User.strPassWord, 
                                       User.strDataBase_COMP,
                                       true);
        }
        /// <summary>
        /// Clears every site detail field to empty text or 0, so a failed load keeps no values from
        /// an earlier site. The four ID fields are left as they are.
        /// </summary>
        private void ResetContSite()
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
            _addrnum = 0;
            _unit = "";
            _pref = "";
            _street = "";
            _direction = "";
        }
        /// <summary>
        /// Fills the detail fields from CONTSITE or from CM04, depending on which IDs are set, or
        /// resets them when no single matching row is found.
        /// </summary>
        private void LoadContSite(int prospectID, int customerID, int prospectsiteID, int siteID)
        {
            // Loads only when there is a site to find: a prospect or customer with a prospect site
            // ID, or a customer with a CM04 site ID. E.g. (0, 9, 0, 3) passes the second clause
            // and reads CM04 for customer 9, site 3. By contrast, (5, 0, 0, 3) fails both clauses
            // and just resets.
            if ((((prospectID > 0) || (customerID > 0)) && (prospectsiteID > 0)) || ((customerID > 0) && (siteID > 0)))
            {
                _contsite = new DataTable();
                // A prospect site ID takes precedence, so CONTSITE is read even when a CM04 site
                // ID is also given.
                if (prospectsiteID > 0)
                {
                    if (prospectID > 0)
                    {
                        _contsite = dbMELTEREN_COMP.GetDataView("SELECT * FROM CONTSITE WHERE CONTSITE_PROSPECT = " + prospectID.ToString() + " and CONTSITE_SITE=" + prospectsiteID.ToString(), "CS").Table;
                    }
                    else
                    {
                        _contsite = dbMELTEREN_COMP.GetDataView("SELECT * FROM CONTSITE WHERE CONTSITE_CUST = " + customerID.ToString() + " and CONTSITE_SITE=" + prospectsiteID.ToString(), "CS").Table;
                    }
                }
                else if (siteID > 0 && customerID > 0)
                {
                    // The contact name is built from the CC01 first and last names, each null
                    // turned into empty text and joined by a space. The left join keeps the site
                    // row when no CC01 contact matches.
                    _contsite = dbMELTEREN_COMP.GetDataView("SELECT *,isnull(CC01_FNAME,'')+' '+isnull(CC01_LNAME,'') as CM04_contact,CC01_Email FROM CM04 left outer join CC01 on CM04_CONT=CC01_NUM WHERE CM04_CUST = " + customerID.ToString() + " and CM04_SITE=" + siteID.ToString(), "CS").Table;
                }

                // Zero matches and several matches both count as not found: the fields are reset
                // and _site is cleared. _prospectsite keeps its value, so a later SaveContSite
                // still takes its CONTSITE update branch.
                if (_contsite.Rows.Count == 0 || _contsite.Rows.Count > 1)
                {
                    _site = 0;
                    ResetContSite();
                }
                else if (prospectsiteID > 0)
                {
                    // Each column maps to its field, with DBNull turned into empty text, so loaded
                    // string fields are never null.
                    _name = _contsite.Rows[0]["CONTSITE_NAME"] != System.DBNull.Value ? _contsite.Rows[0]["CONTSITE_NAME"].ToString() : "";
                    _add1 = _contsite.Rows[0]["CONTSITE_add1"] != System.DBNull.Value ? _contsite.Rows[0]["CONTSITE_add1"].ToString() : "";
                    _state = _contsite.Rows[0]["CONTSITE_stat"] != System.DBNull.Value ? _contsite.Rows[0]["CONTSITE_stat"].ToString() : "";
                    _city = _contsite.Rows[0]["CONTSITE_city"] != System.DBNull.Value ? _contsite.Rows[0]["CONTSITE_city"].ToString() : "";
                    _pzip = _contsite.Rows[0]["CONTSITE_pzip"] != System.DBNull.Value ? _contsite.Rows[0]["CONTSITE_pzip"].ToString() : "";
                    _phone = _contsite.Rows[0]["CONTSITE_phon"] != System.DBNull.Value ? _contsite.Rows[0]["CONTSITE_phon"].ToString() : "";
                    _fax = _contsite.Rows[0]["CONTSITE_fax"] != System.DBNull.Value ? _contsite.Rows[0]["CONTSITE_fax"].ToString() : "";
                    _contact = _contsite.Rows[0]["CONTSITE_contact"] != System.DBNull.Value ? _contsite.Rows[0]["CONTSITE_contact"].ToString() : "";
                    _email = _contsite.Rows[0]["CONTSITE_email"] != System.DBNull.Value ? _contsite.Rows[0]["CONTSITE_email"].ToString() : "";
                    // The address number is parsed from its text form and defaults to 0 when null.
                    // A non-numeric value would make Int32.Parse throw.
                    _addrnum = _contsite.Rows[0]["CONTSITE_ANUM"] != System.DBNull.Value ? Int32.Parse(_contsite.Rows[0]["CONTSITE_ANUM"].ToString()) : 0;
                    _unit = _contsite.Rows[0]["CONTSITE_UNIT"] != System.DBNull.Value ? _contsite.Rows[0]["CONTSITE_UNIT"].ToString() : "";
                    _pref = _contsite.Rows[0]["CONTSITE_SPFX"] != System.DBNull.Value ? _contsite.Rows[0]["CONTSITE_SPFX"].ToString() : "";
                    _street = _contsite.Rows[0]["CONTSITE_ROAD"] != System.DBNull.Value ? _contsite.Rows[0]["CONTSITE_ROAD"].ToString() : "";
                    _direction = _contsite.Rows[0]["CONTSITE_NESW"] != System.DBNull.Value ? _contsite.Rows[0]["CONTSITE_NESW"].ToString() : "";
                }
                else
                {
                    // The CM04 columns map onto the same fields. CM04_ADD2 feeds Address1, and the
                    // contact and email come from the joined CC01 columns.
                    _name = _contsite.Rows[0]["CM04_NAME"] != System.DBNull.Value ? _contsite.Rows[0]["CM04_NAME"].ToString() : "";
                    _add1 = _contsite.Rows[0]["CM04_ADD2"] != System.DBNull.Value ? _contsite.Rows[0]["CM04_ADD2"].ToString() : "";
                    _state = _contsite.Rows[0]["CM04_stat"] != System.DBNull.Value ? _contsite.Rows[0]["CM04_stat"].ToString() : "";
                    _city = _contsite.Rows[0]["CM04_city"] != System.DBNull.Value ? _contsite.Rows[0]["CM04_city"].ToString() : "";
                    _pzip = _contsite.Rows[0]["CM04_pzip"] != System.DBNull.Value ? _contsite.Rows[0]["CM04_pzip"].ToString() : "";
                    _phone = _contsite.Rows[0]["CM04_phon"] != System.DBNull.Value ? _contsite.Rows[0]["CM04_phon"].ToString() : "";
                    _fax = _contsite.Rows[0]["CM04_fax"] != System.DBNull.Value ? _contsite.Rows[0]["CM04_fax"].ToString() : "";
                    _contact = _contsite.Rows[0]["CM04_contact"] != System.DBNull.Value ? _contsite.Rows[0]["CM04_contact"].ToString() : "";
                    _email = _contsite.Rows[0]["CC01_email"] != System.DBNull.Value ? _contsite.Rows[0]["CC01_email"].ToString() : "";

                    _addrnum = _contsite.Rows[0]["CM04_ANUM"] != System.DBNull.Value ? Int32.Parse(_contsite.Rows[0]["CM04_ANUM"].ToString()) : 0;
                    _unit = _contsite.Rows[0]["CM04_UNIT"] != System.DBNull.Value ? _contsite.Rows[0]["CM04_UNIT"].ToString() : "";
                    _pref = _contsite.Rows[0]["CM04_SPFX"] != System.DBNull.Value ? _contsite.Rows[0]["CM04_SPFX"].ToString() : "";
                    _street = _contsite.Rows[0]["CM04_ROAD"] != System.DBNull.Value ? _contsite.Rows[0]["CM04_ROAD"].ToString() : "";
                    _direction = _contsite.Rows[0]["CM04_NESW"] != System.DBNull.Value ? _contsite.Rows[0]["CM04_NESW"].ToString() : "";
                }
            }
            else
            {
                // IDs that do not identify a site leave every detail field empty.
                ResetContSite();
            }
        }
        /// <summary>
        /// Gives the next free site number for the prospect, or for the customer when there is no
        /// prospect. It is the highest existing CONTSITE_SITE plus one, or 1 when none exist. E.g.
        /// sites 1, 2 and 4 give 5.
        /// </summary>
        private int GetNextProspectSiteID(int prospectID, int customerID)
        {
            return (int)dbMELTEREN_COMP.ExcuteScalar("select isnull(max(CONTSITE_SITE),0)+1 as newSiteID from CONTSITE where " + (prospectID > 0 ? "CONTSITE_PROSPECT=" + prospectID.ToString() : "CONTSITE_CUST=" + customerID.ToString()));
        }


        /// <summary>
        /// Builds a display address as address line, newline, city, comma, state, space, zip. A
        /// separator is added only when text already precedes it. E.g. "1 Main St", "Springfield",
        /// "IL", "62701" gives "1 Main St\nSpringfield, IL 62701". The current field values are
        /// used, but the one-row check refers to the loaded table.
        /// </summary>
        public string GetAddress()
        {
            if (_contsite != null && _contsite.Rows.Count == 1)
            {
                string address = "";
                if (_add1 != null) address = address + _add1;

                if (_city != null)
                {
                    if (address.Length > 0) address = address + "\n";
                    address = address + _city;
                }

                if (_state != null)
                {
                    if (address.Length > 0) address = address + ", ";
                    address = address + _state;
                }

                if (_pzip != null)
                {
                    if (address.Length > 0) address = address + " ";
                    address = address + _pzip;
                }

                return address;
            }
            else
            {
                return "Unable to find site.";
            }
        }
        /// <summary>
        /// Returns 0 after updating an existing site, or the new site number after an insert. When
        /// validation fails it returns Verify's negative code and nothing is written. Every string
        /// field goes through Replace, so none may be null at this point.
        /// </summary>
        public int SaveContSite()
        {
            string sql = "";

            int valid = Verify();
            if (valid == 0)
            {
                // A prospect site means the row lives in CONTSITE, keyed by prospect or customer
                // plus site number.
                if (_prospectsite > 0)
                {
                    // Single quotes are doubled for the SQL literals. The zip loses dashes and
                    // spaces, and phone and fax lose parentheses, dashes and spaces, so "(555)
                    // 123-4567" is stored as "5551234567".
                    sql = "Update CONTSITE " +
                          "Set CONTSITE_NAME='" + _name.Replace("'", "''") + "'," +
                                "CONTSITE_add1='" + _add1.Replace("'", "''") + "'," +
                                "CONTSITE_city='" + _city.Replace("'", "''") + "'," +
                                "CONTSITE_stat='" + _state.Replace("'", "''") + "'," +
                                "CONTSITE_pzip='" + _pzip.Replace("-", "").Replace(" ", "").Replace("'", "''") + "', " +
                                "CONTSITE_phon='" + _phone.Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "").Replace("'", "''") + "', " +
                                "CONTSITE_fax='" + _fax.Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "").Replace("'", "''") + "'," + "\n " +
                                "CONTSITE_contact='" + _contact.Replace("'", "''") + "'," +
                                "CONTSITE_email='" + _email.Replace("'", "''") + "', " +
                                "CONTSITE_ANUM=" + _addrnum.ToString() + "," +
                                "CONTSITE_UNIT='" + _unit.Replace("'", "''") + "'," +
                                "CONTSITE_SPFX='" + _pref.Replace("'", "''") + "'," +
                                "CONTSITE_ROAD='" + _street.Replace("'", "''") + "'," +
                                "CONTSITE_NESW='" + _direction.Replace("'", "''") + "' \n" +
                          "WHERE " + (_prospect > 0 ? "CONTSITE_PROSPECT= " + _prospect.ToString() : "CONTSITE_CUST=" + _customer.ToString()) + " and CONTSITE_SITE= " + _prospectsite.ToString();

                    dbMELTEREN_COMP.ExcuteSqlNonQuery(sql);

                    return 0;
                }
                else if (_site > 0)
                {
                    // The CM04 update writes the same address fields but not contact or email,
                    // which came from CC01 when loading.
                    sql = "Update CM04 " +
                         "Set CM04_NAME='" + _name.Replace("'", "''") + "'," +
                             "CM04_ADD2='" + _add1.Replace("'", "''") + "'," +
                             "CM04_city='" + _city.Replace("'", "''") + "'," +
                             "CM04_stat='" + _state.Replace("'", "''") + "'," +
                             "CM04_pzip='" + _pzip.Replace("-", "").Replace(" ", "").Replace("'", "''") + "', " +
                             "CM04_phon='" + _phone.Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "").Replace("'", "''") + "'," +
                             "CM04_fax='" + _fax.Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "").Replace("'", "''") + "'" + "\n" +
                             ", CM04_ANUM=" + _addrnum.ToString() + "," +
                             "CM04_UNIT='" + _unit.Replace("'", "''") + "'," +
                             "CM04_SPFX='" + _pref.Replace("'", "''") + "'," +
                             "CM04_ROAD='" + _street.Replace("'", "''") + "'," +
                             "CM04_NESW='" + _direction.Replace("'", "''") + "' \n" +
                         "WHERE CM04_CUST=" + _customer.ToString() + " and Cm04_SITE= " + _site.ToString();

                    dbMELTEREN_COMP.ExcuteSqlNonQuery(sql);

                    return 0;
                }
                else
                {
                    // With neither site ID set, a new CONTSITE row is added under the prospect or
                    // customer with the next site number.
                    int newProspectSiteID = GetNextProspectSiteID(_prospect, _customer);
                    sql = "Insert into CONTSITE (" + (_prospect > 0 ? "CONTSITE_PROSPECT" : "CONTSITE_CUST") + ", CONTSITE_SITE,CONTSITE_NAME,CONTSITE_add1,CONTSITE_city,CONTSITE_stat,CONTSITE_pzip,CONTSITE_phon,CONTSITE_fax,CONTSITE_contact,CONTSITE_email,CONTSITE_ANUM,CONTSITE_UNIT,CONTSITE_SPFX,CONTSITE_ROAD,CONTSITE_NESW) \n" +
                               "values (" + (_prospect > 0 ? _prospect : _customer).ToString() + "," + newProspectSiteID.ToString() + ",'" + _name.Replace("'", "''") + "','" + _add1.Replace("'", "''") + "','" + _city.Replace("'", "''") + "','" + _state.Replace("'", "''") + "','" + _pzip.Replace("-", "").Replace(" ", "").Replace("'", "''") + "','" + _phone.Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "").Replace("'", "''") + "', '" + _fax.Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "").Replace("'", "''") + "','" + _contact.Replace("'", "''") + "','" + _email.Replace("'", "''") + "'," + _addrnum.ToString() + ",'" + _unit.Replace("'", "''") + "','" + _pref.Replace("'", "''") + "','" + _street.Replace("'", "''") + "','" + _direction.Replace("'", "''") + "') ";

                    dbMELTEREN_COMP.ExcuteSqlNonQuery(sql);

                    // Switching to the new prospect site makes later saves update this row instead
                    // of inserting another.
                    _prospectsite = newProspectSiteID;
                    _site = 0;

                    return newProspectSiteID;
                }
            }
            else
            {
                return valid;
            }
        }
        /// <summary>
        /// Adds one decimal digit per failed check and returns the negated sum, or 0 when all
        /// checks pass. The digits are: 100000 unknown prospect or customer, 10000 both or neither
        /// set, 1000 blank name, 100 bad phone, 10 bad fax, 1 bad email. E.g. a blank name plus a
        /// bad fax gives -1010.
        /// </summary>
        public int Verify()
        {
            int valid = 0;
            bool chkEmail=false;

            // This runs a count query, so Verify needs dbMELTEREN_COMP to be ready.
            if(!CheckCustomerProspect(_prospect, _customer)) {
                valid += 100000;
            }
            if((((_prospect>0) && (_customer>0)) || (_prospect<=0 && _customer<=0))) {
                valid += 10000;
            }
            if (_name == null || _name.Trim() == "") {
                valid += 1000;
            } 
            // Phone and fax are optional; only non-empty values are checked.
            if (_phone != "" && _phone != null) {
                if (!CommonUtility.IsPhone(_phone))
                {
                    valid += 100;
                }
            }
            if (_fax != "" && _fax != null) {
                if (!CommonUtility.IsPhone(_fax)) {
                    valid += 10;
                }
            }
            if (_email != "" && _email != null) {
                // Several addresses may be given, separated by semicolons. Any failing entry adds
                // the email digit exactly once, however many entries fail.
                string[] emails = _email.Split(';');
                foreach (string email in emails) {
                    if (CommonUtility.IsValidEmail(email)){
                    }
                    else {
                        chkEmail = true;
                    }
                }

                if (chkEmail) valid += 1;
            }

            return (valid*-1);
        }

        /// <summary>
        /// Returns the CONTH rows for this site, using the first key that applies, in order:
        /// prospect with prospect site, customer with prospect site, customer with CM04 site. When
        /// none applies it returns an empty DataView.
        /// </summary>
        public DataView GetSiteContract()
        {
            DataView dv = new DataView();
            if(_prospect>0 && _prospectsite>0)
            {
                dv = dbMELTEREN_COMP.GetDataView("select * from CONTH where CONTH_PROSPECT="+_prospect.ToString()+" and CONTH_PROSSITE=" + _prospectsite.ToString(),"Contracts");
            }
            else if(_customer>0 && _prospectsite>0)
            {
                dv = dbMELTEREN_COMP.GetDataView("select * from CONTH where CONTH_CUST=" + _customer.ToString() + " and CONTH_PROSSITE=" + _prospectsite.ToString(),"Contracts");
            }
            else if(_customer>0 && _site>0)
            {
                dv = dbMELTEREN_COMP.GetDataView("select * from CONTH where CONTH_CUST=" + _customer.ToString() + " and CONTH_SITE=" + _site.ToString(),"Contracts");
            }
            return dv;
        }
        /// <summary>
        /// Joins the CONTH_ID of each contract from GetSiteContract with commas, e.g. "12,15".
        /// Returns empty text when there are none.
        /// </summary>
        public string GetSiteContractIDs()
        {
            string ids = "";
            DataView dv = GetSiteContract();

            if (dv.Count > 0) {
                foreach (DataRowView dr in dv) {
                    if (ids == "") {
                        ids = ids + dr["CONTH_ID"].ToString();
                    }
                    else {
                        ids = ids + "," + dr["CONTH_ID"].ToString();
                    }
                }
            }

            return ids;
        }

        /// <summary>
        /// Returns true when at least one row exists for the prospect in CONTPROSPECT, or, when
        /// there is no prospect, for the customer in CM04. The branch is chosen from the _prospect
        /// field, while the IDs in the queries come from the parameters.
        /// </summary>
        private bool CheckCustomerProspect(int prospect, int customer)
        {
            bool success = false;
            int count = 0;

            if (_prospect > 0)
            {
                count = Int32.Parse(dbMELTEREN_COMP.ExcuteScalar("Select count(*) from CONTPROSPECT where CONTPROSPECT_PROSPECT=" + prospect.ToString()).ToString());
            }
            else
            {
                count = Int32.Parse(dbMELTEREN_COMP.ExcuteScalar("Select count(*) from CM04 where CM04_CUST=" + customer.ToString()).ToString());
            }

            if (count > 0)
            {
                success = true;
            }

            return success;
        }

    }
}
