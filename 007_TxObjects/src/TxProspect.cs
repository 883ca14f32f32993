/*
 * Loads one prospect row from cp03 by its ID, left-joined to cc01 for the contact's name parts,
 * and exposes the columns as read-only properties. The default constructor only prepares the
 * adapter and sets Number to -1 and Name to "undefined"; the other string fields stay null until a
 * refresh. The keyed constructor resets the fields and calls RefreshAllCustomerInfo, which
 * rewrites the select text, fills a fresh table and sets Number to -1 when zero or several rows
 * come back. Type is built lazily from the loaded row, and GetAddress formats its text from the
 * same stored table.
 */
using System;
using System.Data.SqlClient;
using MelveZo;
using MelveZo.MessageDialogs;
using System.Windows.Forms;
using System.Data;

#pragma warning disable 105

namespace TxObjects
{
    public class TxProspect
    {
        /// <summary>
        /// Prospect ID of the loaded row, or -1 when no single row was found.
        /// </summary>
        private Int32 _number;
        private string _name;
        private TxCustomerType _type;
        private string _address1;
        private string _address2;
        private string _address3;
        private string _address4;
        private string _state;
        private string _city;
        private string _zipCode;
        private string _phone;
        private string _fax;
        private string _contact;
        private Int32 _salesRepCode;
        private string _contactName;
        private string _email;
        /// <summary>
        /// Result table of the last refresh. Type and GetAddress read its first row directly
        /// instead of the copied string fields.
        /// </summary>
        private System.Data.DataTable _cp03;
        private System.Data.SqlClient.SqlDataAdapter _sqlDA_cp03;
        private System.Data.SqlClient.SqlConnection _sqlConn_MELTEREN_COMP;
        private System.Data.SqlClient.SqlCommand _sqlSelect_cp03;
        private Database dbMELTEREN_COMP;

        public int Number { get { return _number; } }
        public string Name { get { return _name; } }
        /// <summary>
        /// Returns a TxCustomerType through the TxCode property type. It is built on first read
        /// from cp03_type, or as a default when there is no table or no rows. Only the row count is
        /// checked, so a multi-row result still uses the first row.
        /// </summary>
        public TxCode Type
        {
            get
            {
                if (_type == null)
                {
                    if (_cp03 != null && _cp03.Rows.Count > 0)
                    {
                        _type = new TxCustomerType(_cp03.Rows[0]["cp03_type"].ToString());
                    }
                    else { _type = new TxCustomerType(); }
                }
                return _type;
            }
        }
        public string Address1 { get { return _address1; } }
        public string Address2 { get { return _address2; } }
        public string Address3 { get { return _address3; } }
        public string Address4 { get { return _address4; } }
        public string City { get { return _city; } }
        public string State { get { return _state; } }
        public string ZipCode { get { return _zipCode; } }
        public string PhoneNumber { get { return _phone; } }
        public string FaxNumber { get { return _fax; } }
        public string Contact { get { return _contact; } }
        public int SalesRepCode { get { return _salesRepCode; } }
        public string ContactName { get { return _contactName; } }
        public string Email { get { return _email; } }

        /// <summary>
        /// Constructor
        /// </summary>
        public TxProspect()
        {
            // This constructor never queries and never resets, so the string fields other than
            // Name stay null.
            _number = -1;
            _name = "undefined";
            this._sqlConn_MELTEREN_COMP = new System.Data.SqlClient.SqlConnection();
            this._sqlDA_cp03 = new System.Data.SqlClient.SqlDataAdapter();
            this._sqlSelect_cp03 = new System.Data.SqlClient.SqlCommand();

            dbMELTEREN_COMP = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
            this._sqlConn_MELTEREN_COMP.ConnectionString = dbMELTEREN_COMP.GetConnection().ConnectionString;

            this._sqlSelect_cp03.Connection = this._sqlConn_MELTEREN_COMP;

            this._sqlDA_cp03.SelectCommand = this._sqlSelect_cp03;
        }
        public TxProspect(Int32 custNum)
        {
            _number = custNum;
            // Resetting before the adapter setup turns every string field into "" rather than
            // null, even if the refresh below finds nothing.
            this.ResetAllCustomerInfo();
            this._sqlConn_MELTEREN_COMP = new System.Data.SqlClient.SqlConnection();
            this._sqlDA_cp03 = new System.Data.SqlClient.SqlDataAdapter();
            this._sqlSelect_cp03 = new System.Data.SqlClient.SqlCommand();

            dbMELTEREN_COMP = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
            this._sqlConn_MELTEREN_COMP.ConnectionString = dbMELTEREN_COMP.GetConnection().ConnectionString;

            this._sqlSelect_cp03.Connection = this._sqlConn_MELTEREN_COMP;

            this._sqlDA_cp03.SelectCommand = this._sqlSelect_cp03;

            this.RefreshAllCustomerInfo(_number);
        }

        #region ##### Customer Information Functions #####

        /// <summary>
        /// Queries the database for all customer information and assigns the values to the Customer object's properties.
        /// </summary>
        /// <param name="custNum">The customer's database ID.</param>
        /// <returns>void</returns>
    
        public void RefreshAllCustomerInfo(int custNum)
        {
            // The reset runs first, so a failed or empty load leaves empty strings instead of the
            // previous prospect's values.
            this.ResetAllCustomerInfo();
            // A new table is needed because Fill adds rows to an existing one, which would
            // otherwise turn a second refresh into a multi-row result.
            this._cp03 = new System.Data.DataTable();
            this._sqlSelect_cp03.CommandText = "SELECT cp03.*, CC01_FNAME ,CC01_MNAME,CC01_LNAME FROM (SELECT * FROM Cp03 WHERE CP03_ID = " + custNum + ") cp03 ";
            // The left outer join keeps a prospect that has no matching cc01 contact. Its CC01
            // name columns then come back null.
            this._sqlSelect_cp03.CommandText += "LEFT OUTER JOIN cc01 ON cp03.Cp03_CONT = cc01.CC01_NUM ";
            try
            {
                // On failure the message is shown and the empty table falls into the zero-row
                // branch, which sets Number to -1.
                this._sqlDA_cp03.Fill(this._cp03);
            }
            catch (Exception ex)
            {
                TxMessageDialog.Show(ex.Message);
            }
            if (this._cp03.Rows.Count == 0)
            {
                this._number = -1;
                return;
            }
            else if (this._cp03.Rows.Count > 1)
            {
                TxMessageDialog.Show("Error:  Returned more than one customer.  Something is wrong in the database.", "Database Error");
                this._number = -1;
                return;
            }

            // Assign Properties //
            this._number = custNum;
            this._name = this._cp03.Rows[0]["cp03_name"].ToString();
            // Clearing the type makes the Type property rebuild it from the new row.
            this._type = null;
            this._address1 = this._cp03.Rows[0]["cp03_add1"].ToString();
            this._address2 = this._cp03.Rows[0]["cp03_add2"].ToString();
            this._address3 = this._cp03.Rows[0]["cp03_add3"].ToString();
            this._address4 = this._cp03.Rows[0]["cp03_add4"].ToString();
            this._state = this._cp03.Rows[0]["cp03_stat"].ToString();
            this._city = this._cp03.Rows[0]["cp03_city"].ToString();
            this._zipCode = this._cp03.Rows[0]["cp03_pzip"].ToString();
            this._phone = this._cp03.Rows[0]["cp03_phon"].ToString();
            this._fax = this._cp03.Rows[0]["cp03_fax"].ToString();
            // Forms "Last, First Middle". DBNull.ToString gives "", so a prospect without a
            // contact produces ", " followed by a space. That is the ",  " string the next test
            // clears.
            this._contactName = this._cp03.Rows[0]["CC01_LNAME"].ToString() + ", " + this._cp03.Rows[0]["CC01_FNAME"].ToString() + " " + this._cp03.Rows[0]["CC01_MNAME"].ToString();
            if (this._contactName == ",  ")
            {
                this._contactName = "";
            }
            this._contact = this._cp03.Rows[0]["cp03_cont"].ToString();
            this._email = this._cp03.Rows[0]["cp03_email"].ToString();
            // The cast works only for an int column. A null value leaves the reset default of 0.
            if (this._cp03.Rows[0]["cp03_srep"] != System.DBNull.Value)
            {
                this._salesRepCode = (System.Int32)this._cp03.Rows[0]["cp03_srep"];
            }
        }
        public String GetAddress()
        {
            return this.GetAddress(true);
        }

        /// <summary>
        /// Joins the non-null address parts with ", " and puts a single space before the zip. For
        /// example, add1 "A", add2 null, city "C", state "S" and zip "Z" give "A, C, S Z". It reads
        /// _cp03 directly, so the result reflects the last refresh.
        /// </summary>
        public String GetAddress(bool getFullAddress)
        {
            if (this._cp03.Rows.Count == 1) //If we returned a customer rather than multiple customers or no customer
            {
                String tempStr = "";
                if (this._cp03.Rows[0]["cp03_add1"] != System.DBNull.Value) //If not null
                {
                    tempStr = tempStr + this._cp03.Rows[0]["cp03_add1"].ToString();
                }
                if (this._cp03.Rows[0]["cp03_add2"] != System.DBNull.Value) //If not null
                {
                    if (tempStr.Length > 0)
                    {
                        tempStr = tempStr + ", ";
                    }
                    tempStr = tempStr + this._cp03.Rows[0]["cp03_add2"].ToString();
                }
                if (getFullAddress == true)
                {
                    if (this._cp03.Rows[0]["cp03_add3"] != System.DBNull.Value) //If not null
                    {
                        if (tempStr.Length > 0)
                        {
                            tempStr = tempStr + ", ";
                        }
                        tempStr = tempStr + this._cp03.Rows[0]["cp03_add3"].ToString();
                    }
                    if (this._cp03.Rows[0]["cp03_add4"] != System.DBNull.Value) //If not null
                    {
                        if (tempStr.Length > 0)
                        {
                            tempStr = tempStr + ", ";
                        }
                        tempStr = tempStr + this._cp03.Rows[0]["cp03_add4"].ToString();
                    }
                }
                if (this._cp03.Rows[0]["cp03_city"] != System.DBNull.Value) //If not null
                {
                    if (tempStr.Length > 0)
                    {
                        tempStr = tempStr + ", ";
                    }
                    tempStr = tempStr + this._cp03.Rows[0]["cp03_city"].ToString();
                }
                if (this._cp03.Rows[0]["cp03_stat"] != System.DBNull.Value) //If not null
                {
                    if (tempStr.Length > 0)
                    {
                        tempStr = tempStr + ", ";
                    }
                    tempStr = tempStr + this._cp03.Rows[0]["cp03_stat"].ToString();
                }
                if (this._cp03.Rows[0]["cp03_pzip"] != System.DBNull.Value) //If not null
                {
                    if (tempStr.Length > 0)
                    {
                        tempStr = tempStr + " ";
                    }
                    tempStr = tempStr + this._cp03.Rows[0]["cp03_pzip"].ToString();
                }
                return tempStr;
            }
            else //If we returned multiple or no customers
            {
                // A row count other than one, meaning a miss or a duplicate, shows a dialog and
                // returns a fixed message string instead of throwing.
                TxMessageDialog.Show("Unable to return the address of a customer that does not exist.", "No Customer");
                return "Unable to find customer.";
            }
        }

        /// <summary>
        /// Sets every string field to "" and the sales rep code to 0. Number and the stored table
        /// are not changed.
        /// </summary>
        private void ResetAllCustomerInfo()
        {
            this._name = "";
            this._type = null;
            this._address1 = "";
            this._address2 = "";
            this._address3 = "";
            this._address4 = "";
            this._state = "";
            this._city = "";
            this._zipCode = "";
            this._phone = "";
            this._fax = "";
            this._contact = "";
            this._contactName = "";
            this._email = "";
            this._salesRepCode = 0;
        }

        #endregion
    }
}
