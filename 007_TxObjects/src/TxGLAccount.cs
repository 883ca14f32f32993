/*
 * Finds a GL account code and loads its code, active flag and description from table CM24 into
 * fields inherited from TxCode. Each Set overload taking a billing cycle, a service type and one
 * more code queries a CM23 table, chosen by the kind of the third code and by bRebate. It tries
 * seven WHERE combinations from most to least specific, and the first that returns exactly one row
 * supplies the GLNU passed to Set(string). Queries run through the inherited command and data
 * adapter on the connection set up by _Connection, filling _cm23 or _cm24. A failed query is shown
 * in a message dialog and leaves the table empty, so it reads as no match.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using MelveZo;

namespace TxObjects
{
    public class TxGLAccount : TxCode
    {
        /// <summary>
        /// Holds the result of the CM24 account lookup and is cleared before every fill.
        /// </summary>
        DataTable _cm24 = new DataTable();
        /// <summary>
        /// Holds the GLNU result of each CM23 query and is cleared before every fill.
        /// </summary>
        DataTable _cm23 = new DataTable();

        /// <summary>
        /// Opens no connection. Set(string) opens its own, but the four-argument Set overloads
        /// query before that point and need _Connection to have run first, as the other
        /// constructors ensure.
        /// </summary>
        public TxGLAccount()
        { }

        /// <summary>
        /// Passes the table name CM24 and the code to TxCode and adds no work of its own.
        /// </summary>
        public TxGLAccount(string strGLAcc)
            : base("CM24", strGLAcc)
        { }

        /// <summary>
        /// Each of these four constructors opens the connection and then resolves the account from
        /// the given codes. They differ only in the kind of third code, and so in the CM23 table
        /// searched.
        /// </summary>
        public TxGLAccount(TxBillingCycle txBillingCycle, TxServiceType txServiceType, TxActivityType txActivityType, bool bRebate)
        {
            _Connection();
            this.Set(txBillingCycle, txServiceType, txActivityType, bRebate);
        }
        public TxGLAccount(TxBillingCycle txBillingCycle, TxServiceType txServiceType, TxMaterial txMaterial, bool bRebate)
        {
            _Connection();
            this.Set(txBillingCycle, txServiceType, txMaterial, bRebate);
        }
        public TxGLAccount(TxBillingCycle txBillingCycle, TxServiceType txServiceType, TxMiscTransactionType txMiscTransaction, bool bRebate)
        {
            _Connection();
            this.Set(txBillingCycle, txServiceType, txMiscTransaction, bRebate);
        }
        public TxGLAccount(TxBillingCycle txBillingCycle, TxServiceType txServiceType, TxTaxType txTaxType, bool bRebate)
        {
            _Connection();
            this.Set(txBillingCycle, txServiceType, txTaxType, bRebate);
        }


        /// <summary>
        /// Builds a new connection from the user settings for the default company database. Each
        /// call replaces the previous connection object in the inherited field.
        /// </summary>
        private void _Connection()
        {
            // Set connection to MelteRen_Comp database
            _sqlConn_MELTEREN_COMP =
                    new MelveZo.Database(MelveZo.User.strServer,
                            MelveZo.User.strUserId,
                            MelveZo.User.strPassWord,
                            MelveZo.User.strDataBase_COMP, true).GetConnection();
            // _Fill and _FillCM23 set only CommandText, so this assignment is what gives their
            // queries a connection.
            _sqlSelect_code.Connection = _sqlConn_MELTEREN_COMP;

        }
        /// <summary>
        /// Clearing first matters because Fill adds rows to a table that already holds some, and
        /// Set(string) accepts only a count of exactly one.
        /// </summary>
        private void _Fill(string strSelect)
        {
            _sqlSelect_code.CommandText = strSelect;
            _cm24.Clear();
            _sqlDA_code.SelectCommand = _sqlSelect_code;
            try
            {
                _sqlDA_code.Fill(_cm24);
            }
            catch (Exception e)
            {

                // The error is only shown. _cm24 stays empty, and Set(string) carries on as if no
                // row matched.
                MelveZo.MessageDialogs.TxMessageDialog.Show(e.Message);
            }
        }
        /// <summary>
        /// Works like _Fill but for _cm23. A failed query leaves zero rows, so the Set loops treat
        /// it as no match and try the next combination.
        /// </summary>
        private void _FillCM23(string strSelect)
        {
            _sqlSelect_code.CommandText = strSelect;
            _cm23.Clear();
            _sqlDA_code.SelectCommand = _sqlSelect_code;
            try
            {
                _sqlDA_code.Fill(_cm23);
            }
            catch (Exception e)
            {

                MelveZo.MessageDialogs.TxMessageDialog.Show(e.Message);
            }
        }
        /// <summary>
        /// Returns the predicate tails appended after the BILL, SERV and third-code column names,
        /// each either " = '&lt;code&gt;'" or " IS NULL". iCount chooses which columns become IS
        /// NULL: 0 none, 1 billing, 2 service, 3 code, 4 billing and service, 5 billing and code, 6
        /// service and code. None of 0 to 6 makes all three NULL.
        /// </summary>
        private void _SetStringVar(int iCount,
                    TxBillingCycle txBillingCycle, TxServiceType txServiceType, TxCode txCode,
                    out string strBillingCycle, out string strServiceType, out string strCode)
        {
            strBillingCycle = "";
            strServiceType = "";
            strCode = "";

            // All three codes are read before iCount is checked, so every argument must be
            // non-null even when its column ends as IS NULL. Each Set overload checks this before
            // calling.
            string strBill = " = '" + CommonUtility.CheckSingleQuotation(txBillingCycle.Code) + "'";
            string strServ = " = '" + CommonUtility.CheckSingleQuotation(txServiceType.Code) + "'";
            string strCd = " = '" + CommonUtility.CheckSingleQuotation(txCode.Code) + "'";

            if (iCount == 0)
            {
                strBillingCycle = strBill;
                strServiceType = strServ;
                strCode = strCd;
            }

            if (iCount == 1)
            {
                strBillingCycle = " IS NULL";
                strServiceType = strServ;
                strCode = strCd;
            }
            if (iCount == 2)
            {
                strBillingCycle = strBill;
                strServiceType = " IS NULL";
                strCode = strCd;
            }
            if (iCount == 3)
            {
                strBillingCycle = strBill;
                strServiceType = strServ;
                strCode = " IS NULL";
            }
            if (iCount == 4)
            {
                strBillingCycle = " IS NULL";
                strServiceType = " IS NULL";
                strCode = strCd;
            }
            // Example: with codes "M", "S" and "A", iCount 5 gives " IS NULL", " = 'S'" and " IS
            // NULL", so only rows with NULL billing and code columns and service 'S' match.
            if (iCount == 5)
            {
                strBillingCycle = " IS NULL";
                strServiceType = strServ;
                strCode = " IS NULL";
            }
            if (iCount == 6)
            {
                strBillingCycle = strBill;
                strServiceType = " IS NULL";
                strCode = " IS NULL";
            }


        }

        /// <summary>
        /// Clears the code, active flag and description before querying. A missing code, or more
        /// than one matching row, leaves the account blank and inactive.
        /// </summary>
        public void Set(string strGLAcc)
        {
            // Opens a fresh connection on each call, so this overload also works on an instance
            // made with the parameterless constructor.
            _Connection();

            string strSelect = "SELECT * FROM CM24 WHERE CM24_CODE = '" + CommonUtility.CheckSingleQuotation(strGLAcc) + "'";
            this._Fill(strSelect);
            _code = "";
            _active = false;
            _desc = "";
            if (_cm24.Rows.Count == 1)
            {
                _code = _cm24.Rows[0]["CM24_CODE"].ToString();
                // A NULL active column leaves _active false.
                if (_cm24.Rows[0]["CM24_ACTIVE"] != DBNull.Value)
                    _active = Convert.ToBoolean(_cm24.Rows[0]["CM24_ACTIVE"]);
                _desc = _cm24.Rows[0]["CM24_DESC"].ToString();
            }

        }
        public void Set(TxBillingCycle txBillingCycle, TxServiceType txServiceType, TxActivityType txActivityType, bool bRebate)
        {
            string strSQL;
            string strGLNU;

            // Null arguments skip the search entirely, and Set(string) is then called with an
            // empty code.
            if (txBillingCycle == null || txServiceType == null || txActivityType == null)
            {
                strGLNU = "";
            }
            else
            {
                strGLNU = "";

                // Determine which parameters to extract during SQL Select: or if all 3
                string strBillingCycle;
                string strServiceType;
                string strActivityType;

                // Tries the seven combinations in order, most specific first, and break keeps the
                // first one that yields exactly one row. Zero rows, or more than one, move on to
                // the next combination.
                for (int iCount = 0; iCount <= 6; iCount++)
                {
                    this._SetStringVar(iCount, txBillingCycle, txServiceType, txActivityType,
                           out strBillingCycle, out strServiceType, out strActivityType);

                    // Get GL Number for this Activity Type
                    // Determine which table to get the GL Code from
                    if (bRebate == true)
                    {
                        strSQL = "SELECT CM23A_R_GLNU AS GLNU FROM CM23A_R"
                            + " WHERE CM23A_R_BILL" + strBillingCycle
                            + " AND CM23A_R_SERV" + strServiceType
                            + " AND CM23A_R_ACTV" + strActivityType;
                    }
                    else
                    {
                        strSQL = "SELECT CM23A_GLNU AS GLNU FROM CM23A"
                            + " WHERE CM23A_BILL" + strBillingCycle
                            + " AND CM23A_SERV" + strServiceType
                            + " AND CM23A_ACTV" + strActivityType;
                    }

                    this._FillCM23(strSQL);
                    if (_cm23.Rows.Count == 1)
                    {
                        strGLNU = _cm23.Rows[0]["GLNU"].ToString();
                        break;
                    }
                }
            }

            // If no combination matched, strGLNU is still empty at this point.
            this.Set(strGLNU);
        }
        /// <summary>
        /// Runs the same search as the activity-type overload, against CM23B or CM23B_R, with the
        /// material code matched in the MATL column.
        /// </summary>
        public void Set(TxBillingCycle txBillingCycle, TxServiceType txServiceType, TxMaterial txMaterial, bool bRebate)
        {
            string strSQL;
            string strGLNU;

            if (txBillingCycle == null || txServiceType == null || txMaterial == null)
            {
                strGLNU = "";
            }
            else
            {
                strGLNU = "";

                // Determine which parameters to extract during SQL Select: or if all 3
                string strBillingCycle;
                string strServiceType;
                string strMaterial;

                for (int iCount = 0; iCount <= 6; iCount++)
                {
                    this._SetStringVar(iCount, txBillingCycle, txServiceType, txMaterial,
                           out strBillingCycle, out strServiceType, out strMaterial);

                    // Get GL Number for this Material Type
                    // Determine which table to get the GL Code from
                    if (bRebate == true)
                    {
                        strSQL = "SELECT CM23B_R_GLNU AS GLNU FROM CM23B_R"
                            + " WHERE CM23B_R_BILL" + strBillingCycle
                            + " AND CM23B_R_SERV" + strServiceType
                            + " AND CM23B_R_MATL" + strMaterial;
                    }
                    else
                    {
                        strSQL = "SELECT CM23B_GLNU AS GLNU FROM CM23B"
                        + " WHERE CM23B_BILL" + strBillingCycle
                        + " AND CM23B_SERV" + strServiceType
                        + " AND CM23B_MATL" + strMaterial;

                    }
                    this._FillCM23(strSQL);
                    if (_cm23.Rows.Count == 1)
                    {
                        strGLNU = _cm23.Rows[0]["GLNU"].ToString();
                        break;
                    }
                }
            }

            this.Set(strGLNU);
        }
        /// <summary>
        /// Runs the same search against CM23C or CM23C_R, matching the MISC column.
        /// </summary>
        public void Set(TxBillingCycle txBillingCycle, TxServiceType txServiceType, TxMiscTransactionType txMiscTransaction, bool bRebate)
        {
            string strSQL;
            string strGLNU;

            if (txBillingCycle == null || txServiceType == null || txMiscTransaction == null)
            {
                strGLNU = "";
            }
            else
            {
                strGLNU = "";

                // Determine which parameters to extract during SQL Select: or if all 3
                string strBillingCycle;
                string strServiceType;
                string strMiscTransaction;

                for (int iCount = 0; iCount <= 6; iCount++)
                {
                    this._SetStringVar(iCount, txBillingCycle, txServiceType, txMiscTransaction,
                           out strBillingCycle, out strServiceType, out strMiscTransaction);

                    // Get GL Number for this MiscTransaction Type
                    // Determine which table to get the GL Code from
                    if (bRebate == true)
                    {
                        strSQL = "SELECT CM23C_R_GLNU AS GLNU FROM CM23C_R"
                            + " WHERE CM23C_R_BILL" + strBillingCycle
                            + " AND CM23C_R_SERV" + strServiceType
                            + " AND CM23C_R_MISC" + strMiscTransaction;
                    }
                    else
                    {
                        strSQL = "SELECT CM23C_GLNU AS GLNU FROM CM23C"
                            + " WHERE CM23C_BILL" + strBillingCycle
                            + " AND CM23C_SERV" + strServiceType
                            + " AND CM23C_MISC" + strMiscTransaction;
                    }

                    this._FillCM23(strSQL);
                    if (_cm23.Rows.Count == 1)
                    {
                        strGLNU = _cm23.Rows[0]["GLNU"].ToString();
                        break;
                    }
                }
            }

            this.Set(strGLNU);
        }
        /// <summary>
        /// Runs the same search against CM23D or CM23D_R, matching the TAX column.
        /// </summary>
        public void Set(TxBillingCycle txBillingCycle, TxServiceType txServiceType, TxTaxType txTaxType, bool bRebate)
        {
            string strSQL;
            string strGLNU;

            if (txBillingCycle == null || txServiceType == null || txTaxType == null)
            {
                strGLNU = "";
            }
            else
            {
                strGLNU = "";

                // Determine which parameters to extract during SQL Select: or if all 3
                string strBillingCycle;
                string strServiceType;
                string strTaxType;

                for (int iCount = 0; iCount <= 6; iCount++)
                {
                    this._SetStringVar(iCount, txBillingCycle, txServiceType, txTaxType,
                           out strBillingCycle, out strServiceType, out strTaxType);

                    // Get GL Number for this Tax Type
                    // Determine which table to get the GL Code from
                    if (bRebate == true)
                    {
                        strSQL = "SELECT CM23D_R_GLNU AS GLNU FROM CM23D_R"
                            + " WHERE CM23D_R_BILL" + strBillingCycle
                            + " AND CM23D_R_SERV" + strServiceType
                            + " AND CM23D_R_TAX" + strTaxType;
                    }
                    else
                    {
                        strSQL = "SELECT CM23D_GLNU AS GLNU FROM CM23D"
                            + " WHERE CM23D_BILL" + strBillingCycle
                            + " AND CM23D_SERV" + strServiceType
                            + " AND CM23D_TAX" + strTaxType;
                    }

                    this._FillCM23(strSQL);
                    if (_cm23.Rows.Count == 1)
                    {
                        strGLNU = _cm23.Rows[0]["GLNU"].ToString();
                        break;
                    }
                }
            }

            this.Set(strGLNU);
        }
    }
}
