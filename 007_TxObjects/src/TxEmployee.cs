/*
 * Loads one rm04 row, chosen by its rm04_numb value, into read-only properties, and steps through
 * all rm04 rows in the order the unsorted query returns them. Setting Employee or calling the
 * numbered constructor runs _setEmployeeInfo, which fills the fields from a single-row query.
 * First, Last, Prev and Next fetch the whole table into _dsAllEmployees only when
 * _bIsDatSetAllEmployees is false, pick a number and then assign it through Employee. Every load
 * clears that flag, so the next navigation call fetches the full table again.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using MelveZo;
using MelveZo.MessageDialogs;

namespace TxObjects
{
    public class TxEmployee : TxCode
    {
        private int _employee;
        private string _firstName;
        private string _lastName;
        private decimal _cost1;
        private decimal _cost2;
        private string _email;
        private string _phone;
        private string _auxNumber;
        /// <summary>
        /// Created by _establishConnection in both constructors; every query in this class goes
        /// through it.
        /// </summary>
        private Database _dbData;

        /// <summary>
        /// True only between _getAllEmployeesDataSet and the next _setEmployeeInfo, which clears
        /// it.
        /// </summary>
        private Boolean _bIsDatSetAllEmployees;
        private DataSet _dsAllEmployees;

        public Int32 Employee
        { 
            get 
            { 
                return _employee; 
            }
            set 
            {
                // The number is stored before the lookup, so it stays set even when no row or
                // several rows match.
                _employee = value;
                _setEmployeeInfo();
            }
        }

        public string FirstName
        {
            get
            {
                return _firstName;
            }
        }

        public string LastName
        {
            get
            {
                return _lastName;
            }
        }

        public decimal Cost1
        {
            get
            {
                return _cost1;
            }
        }

        public decimal Cost2
        {
            get
            {
                return _cost2;
            }
        }

        public string Email
        {
            get
            {
                return _email;
            }
        }

        public string Phone
        {
            get
            {
                return _phone;
            }
        }

        public string AuxNumber
        {
            get
            {
                return _auxNumber;
            }
        }
         
        /// <summary>
        /// Starts with no current row: the number is 0, and every text and cost field stays at its
        /// default until a number is set.
        /// </summary>
        public TxEmployee()
        {
            _employee = 0;
            _establishConnection();
        }

        public TxEmployee(Int32 nEmployee)
        {
            _employee = nEmployee;
            _establishConnection();
            _setEmployeeInfo();
        }        

        private void _establishConnection()
        {
            _dbData = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);
        }

        private void _setEmployeeInfo()
        {
            // Zero and negative numbers skip the lookup, so the fields keep their earlier values.
            if (_employee > 0)
            {
                string strSql = "SELECT * FROM rm04 WHERE rm04_numb = " + _employee.ToString();
                DataSet ds = _dbData.GetDataSet(strSql);

                // If the number is missing, a message is shown and the fields are cleared. If it is
                // duplicated, only a message is shown and the earlier field values are kept.
                if (ds.Tables[0].Rows.Count == 0)
                {
                    TxMessageDialog.Show("Employee Number not found", "Error");
                    _firstName = "";
                    _lastName = "";
                    _email = "";
                    _phone = "";
                    _auxNumber = "";
                    _cost1 = 0.00M;
                    _cost2 = 0.00M;
                }
                else if (ds.Tables[0].Rows.Count > 1)
                {
                    TxMessageDialog.Show("Duplicates were found", "Error");
                }
                else
                {
                    DataRow dr = ds.Tables[0].Rows[0];
                    _active = (Boolean)dr["rm04_active"];
                    _firstName = dr["rm04_fnam"].ToString();
                    _lastName = dr["rm04_lnam"].ToString();
                    _email = dr["rm04_email"].ToString();
                    _phone = dr["rm04_phone"].ToString();
                    _auxNumber = dr["rm04_empnum"].ToString();
                    // An empty string also covers a database null, since DBNull converts to "", so
                    // a missing cost becomes 0.00.
                    if (dr["rm04_cst1"].ToString().Equals(""))
                    {
                        _cost1 = 0.00M;
                    }
                    else
                    {
                        _cost1 = Convert.ToDecimal(dr["rm04_cst1"].ToString());
                    }
                    if (dr["rm04_cst2"].ToString().Equals(""))
                    {
                        _cost2 = 0.00M;
                    }
                    else
                    {
                        _cost2 = Convert.ToDecimal(dr["rm04_cst2"].ToString());
                    }
                }                
            }
            // Runs after every load, including loads that find no row, so navigation always works
            // from a fresh full-table fetch.
            _bIsDatSetAllEmployees = false;
        }

        private void _getAllEmployeesDataSet()
        {
            _dsAllEmployees = _dbData.GetDataSet("SELECT * FROM rm04");            
            _bIsDatSetAllEmployees = true;
        }

        public void First()
        {            
            if (!_bIsDatSetAllEmployees)
            {
              _getAllEmployeesDataSet();
            }
            Int32 nEmployee = 0;
            // On an empty table the number stays 0, and assigning 0 leaves the current fields
            // unchanged.
            if (_dsAllEmployees.Tables[0].Rows.Count > 0)
            {
                DataRow dr = _dsAllEmployees.Tables[0].Rows[0];
                nEmployee = Convert.ToInt32(dr["rm04_numb"].ToString());
            }
            Employee = nEmployee;                                                                            
        }

        public void Last()
        {                        
            if (!_bIsDatSetAllEmployees)
            {
                _getAllEmployeesDataSet();
            }
            Int32 nEmployee = 0;
            Int32 nRowCount = _dsAllEmployees.Tables[0].Rows.Count;
            if (nRowCount > 0)
            {                
                // The last row is at index count-1; with rows 3, 7, 9 the count is 3 and index 2
                // gives 9.
                DataRow dr = _dsAllEmployees.Tables[0].Rows[nRowCount-1];
                nEmployee = Convert.ToInt32(dr["rm04_numb"].ToString());
            }
            Employee = nEmployee;
        }

        /// <summary>
        /// Moves back one row. With rows 3, 7, 9 and current 7 it moves to 3, and at 3 it stays
        /// put.
        /// </summary>
        public void Prev()
        {
            // A zero current number has no position in the list, so Prev falls back to the first
            // row.
            if (_employee == 0)
            {
                First();
                return;
            }

            if (!_bIsDatSetAllEmployees)
            {
                _getAllEmployeesDataSet();
            }
            Int32 nEmployee = 0;
            // nEmployee trails one row behind the scan. If the current number is not found, the
            // loop ends on the last row's number and Prev moves there.
            foreach (DataRow dr in _dsAllEmployees.Tables[0].Rows)
            {
                if (dr["rm04_numb"].ToString().Equals(_employee.ToString()))
                {
                    break;
                }
                nEmployee = Convert.ToInt32(dr["rm04_numb"].ToString());
            }
            // Zero means the current row is the first one, or the table is empty, so nothing
            // changes.
            if (nEmployee != 0)
            {
                Employee = nEmployee;
            }
        }

        /// <summary>
        /// Moves forward one row. With rows 3, 7, 9 and current 7 it moves to 9. At 9, or when 7 is
        /// missing from the list, it stays put.
        /// </summary>
        public void Next()
        {
            if (_employee == 0)
            {
                First();
                return;
            }

            if (!_bIsDatSetAllEmployees)
            {
                _getAllEmployeesDataSet();
            }
            Int32 nEmployee = 0;
            Boolean bNextOne = false;
            // bNextOne is set on the matching row and takes effect on the following iteration,
            // which reads that row's number.
            foreach (DataRow dr in _dsAllEmployees.Tables[0].Rows)
            {
                if (bNextOne)
                {
                    nEmployee = Convert.ToInt32(dr["rm04_numb"].ToString());
                    break;
                }
                if (dr["rm04_numb"].ToString().Equals(_employee.ToString()))
                {
                    bNextOne = true;
                }
            }
            if (nEmployee != 0)
            {
                Employee = nEmployee;
            }
        }

    }
}
