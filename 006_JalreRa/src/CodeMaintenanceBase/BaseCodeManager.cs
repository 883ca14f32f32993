/*
 * Drives a code-maintenance screen: it binds a table of code rows to a TxDataGrid, checks the cell
 * the user has just left when told the current cell changed, writes the grid back to the database,
 * and turns row changes into readable messages for TxLog. A grid constructor runs _Initialize,
 * which sets bTransferAccess from IsReadOnly, builds the column styles in InitGrid and then loads
 * the rows through PopulateGridBySql, which records originalRowCount. That count is the shared
 * rule for the rest: rows below it came from the database and are updated by code key with the
 * code cell locked, while rows at or above it are new and inserted. SaveGridToDB calls the
 * overridable Save and, when it succeeds, reloads the grid, which resets that count. The logging
 * methods compare each DataRow's Original and Current versions, turn stored codes into
 * descriptions through lookup DataViews whose columns follow a NAME_CODE/NAME_DESC pattern, and
 * write one sentence per change.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using MelveZo;
using MelveZo.TxLogging;
using MelveZo.MessageDialogs;
using TxObjects;
using System.Reflection;
using System.IO;

namespace JalreRa.CodeMaintenanceBase
{
    /// <summary>
    /// Holds the grid, the loaded DataSet and table, and the flags that the styling, validation,
    /// save and log methods share; the instance methods that touch rows assume PopulateGridBySql
    /// has already filled myTable and bound the grid.
    /// </summary>
    public class BaseCodeManager : Database
    {
        /// <summary>
        /// Grid that is painted, validated and read from. PopulateGridBySql binds it to
        /// myTable.DefaultView, yet UpdateAppTax and IsFlatTaxSelected cast its DataSource to
        /// DataTable, so those two expect a caller to have bound a DataTable instead, with a
        /// Boolean flag in column 3.
        /// </summary>
        protected TxInterface.TxDataGrid txdgCodeList;
        /// <summary>
        /// Opened and closed only inside UpdateDB, where it carries that method's transaction;
        /// other queries go through the base-class helpers.
        /// </summary>
        protected SqlConnection conn;
        protected int m_visibleRows = 31;
        /// <summary>
        /// Table loaded by PopulateGridBySql and replaced on each reload. UpdateDB, _saveTableDB
        /// and isBothCodeDescThere walk myTable.Rows by index, while the colouring and log methods
        /// read myTable.DefaultView, whose order follows any grid sort.
        /// </summary>
        public DataTable myTable;
        public DataSet myDataSet;
        /// <summary>
        /// Row count right after the last load. Indexes below it mean rows that exist in the
        /// database (UPDATE, code cell locked); indexes at or above it mean rows the user added
        /// (INSERT). For example, with 10 rows loaded and 2 added, rows 10 and 11 are inserted.
        /// </summary>
        protected int originalRowCount;
        /// <summary>
        /// Column index of the Boolean active flag that ColourInActiveCells reads from the view; a
        /// value of 100 or more turns the red colouring off for grids without such a column.
        /// </summary>
        protected int nActiveCol = 2;
        public string tablename = "";
        public string groupTypeTable = "";
        public string groupTable = "";
        public string groupTableCodeField = "";
        public string groupTableTypeField = "";
        /// <summary>
        /// When equal to "EmployeeCode", handle_CurrentCellChanged adds the amount checks on
        /// columns 3 and 4 and the e-mail check on column 5.
        /// </summary>
        public string CodeTableNameForSpecialValidating = "";
        /// <summary>
        /// Chooses the back colour ColourInActiveCells gives the current row: a pale yellow when
        /// true, white when false.
        /// </summary>
        public bool HighlightRow = true;
        public string revenueCodeTable = "";
        public bool _changed = true;

        /// <summary>
        /// Set in _Initialize from IsReadOnly; when false, ColourInActiveCells marks every cell
        /// uneditable.
        /// </summary>
        public bool bTransferAccess = true;
        /// <summary>
        /// Used by IsReadOnly alone, to ask whether the user may edit a given transfer process.
        /// </summary>
        TxCompany txComp = new TxCompany(true);

        /// <summary>
        /// Connects with the company database named in User but builds no grid, so this constructor
        /// leaves txdgCodeList and myTable unset until a caller assigns and loads them.
        /// </summary>
        public BaseCodeManager()
            : base(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true)
        {
            conn = GetConnection();
        }

        /// <summary>
        /// Binds codeListGrid to the company-database table named by tablename through _Initialize.
        /// </summary>
        public BaseCodeManager(TxInterface.TxDataGrid codeListGrid, string tablename)
            : base(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true)
        {
            _Initialize(codeListGrid, tablename);
        }

        /// <summary>
        /// Stores revenueTable before _Initialize runs, so any override of InitGrid or
        /// PopulateGridFromDB invoked from there already sees revenueCodeTable.
        /// </summary>
        public BaseCodeManager(TxInterface.TxDataGrid codeListGrid, string tablename, string revenueTable, bool b)
            : base(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true)
        {
            revenueCodeTable = revenueTable;
            _Initialize(codeListGrid, tablename);
        }

        /// <summary>
        /// Same as the grid constructor but reads from the database named by strDatabase instead of
        /// the company database.
        /// </summary>
        public BaseCodeManager(TxInterface.TxDataGrid codeListGrid, string tablename, string strDatabase)
            : base(User.strServer, User.strUserId, User.strPassWord, strDatabase, true)
        {
            _Initialize(codeListGrid, tablename);
        }


        /// <summary>
        /// The order matters: the grid is stored before InitGrid styles it, tablename before
        /// IsReadOnly reads it, and bTransferAccess is set before the first paint consults it.
        /// InitGrid runs before the load so the table style whose MappingName equals the table name
        /// is in place when PopulateGridBySql binds the view.
        /// </summary>
        private void _Initialize(TxInterface.TxDataGrid codeListGrid, string tablename)
        {
            txdgCodeList = codeListGrid;
            txdgCodeList.Show();

            conn = GetConnection();
            this.tablename = tablename;
            bTransferAccess = !IsReadOnly(this.tablename);

            InitGrid(tablename);
            PopulateGridFromDB(tablename);
        }

        /// <summary>
        /// Replaces the grid's styles with three columns bound to tablename+"_code", "_desc" and
        /// "_active", so the table must have columns with those names. Widths are fractions of the
        /// grid width minus one pixel each: a 500-pixel grid gives 49, 404 and 34, 487 in all.
        /// </summary>
        public virtual void InitGrid(string tablename)
        {
            txdgCodeList.TableStyles.Clear();
            txdgCodeList.CaptionVisible = false;

            TxInterface.TextBoxColumn tbcolCode = new TxInterface.TextBoxColumn();
            tbcolCode.Format = "";
            tbcolCode.FormatInfo = null;
            tbcolCode.MappingName = tablename + "_code";
            tbcolCode.Width = (int)(txdgCodeList.Width * 0.1) - 1;
            tbcolCode.HeaderText = "Code";
            // UnEditableColumn locks the code of rows loaded from the database and then applies
            // ColourInActiveCells as well.
            tbcolCode.CellFormatHandler += new TxInterface.CellFormatEventHandler(UnEditableColumn);
            // Codes are limited to two characters and typed in upper case, which matches the
            // ToUpper comparisons in IsCodeUnique and the upper-casing in UpdateDB.
            tbcolCode.TextBox.MaxLength = 2;
            tbcolCode.Alignment = HorizontalAlignment.Center;
            tbcolCode.TextBox.CharacterCasing = CharacterCasing.Upper;


            TxInterface.TextBoxColumn tbcolDesc = new TxInterface.TextBoxColumn();
            tbcolDesc.Format = "";
            tbcolDesc.FormatInfo = null;
            tbcolDesc.MappingName = tablename + "_desc";
            tbcolDesc.Width = (int)(txdgCodeList.Width * 0.81) - 1;
            tbcolDesc.HeaderText = "Description";
            // The description cell only gets the inactive colouring and the access rule; it stays
            // editable on rows loaded from the database.
            tbcolDesc.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColourInActiveCells);
            tbcolDesc.TextBox.MaxLength = 40;



            TxInterface.BoolColumn tbcolActive = new TxInterface.BoolColumn();
            tbcolActive.FalseValue = false;
            tbcolActive.MappingName = tablename + "_active";
            tbcolActive.NullValue = System.DBNull.Value;
            tbcolActive.TrueValue = true;
            tbcolActive.Width = (int)(txdgCodeList.Width * 0.07) - 1;
            tbcolActive.HeaderText = "Active";
            tbcolActive.AllowNull = false;
            tbcolActive.TrueValue = true;
            tbcolActive.SingleClickCheckBoxChange = true;
            tbcolActive.Alignment = HorizontalAlignment.Center;
            tbcolActive.CellFormatHandler += new TxInterface.CellFormatEventHandler(ColourInActiveCells);

            TxInterface.TableStylesCollection myTableColl = new TxInterface.TableStylesCollection();
            myTableColl.GridColumnStyles.Add(tbcolCode);
            myTableColl.GridColumnStyles.Add(tbcolDesc);
            myTableColl.GridColumnStyles.Add(tbcolActive);
            // MappingName must equal the DataTable's name, which PopulateGridBySql fetches as
            // strTable, for the grid to apply this style to the bound view.
            myTableColl.MappingName = tablename;
            myTableColl.RowHeadersVisible = false;
            myTableColl.AllowSorting = true;

            txdgCodeList.TableStyles.Add(myTableColl);
        }

        /// <summary>
        /// Reloads every row of strTable and then calls the postPopulateGridFromDb hook;
        /// SaveGridToDB calls it after a successful save, which also resets originalRowCount.
        /// </summary>
        public virtual void PopulateGridFromDB(string strTable)
        {
            string select = "SELECT * FROM " + strTable;
            PopulateGridBySql(strTable, select);

            postPopulateGridFromDb();
        }

        /// <summary>
        /// Empty hook run after each full reload, for derived classes that must adjust the freshly
        /// bound table.
        /// </summary>
        public virtual void postPopulateGridFromDb()
        { }

        /// <summary>
        /// Replaces myDataSet and myTable with the result of select, sets column defaults for new
        /// rows, binds the grid to the table's DefaultView and records originalRowCount. With
        /// string code and description columns a new row starts as code " ", description " ",
        /// active true; isBothCodeDescThere and UpdateDB trim the code, so such a row counts as
        /// blank and is not written.
        /// </summary>
        public virtual void PopulateGridBySql(string strTable, string select)
        {
            myDataSet = GetDataSet(select, strTable);
            // GetDataSet is given strTable as the table name, so the result is fetched back by
            // that name, the same name InitGrid used for the style's MappingName.
            myTable = myDataSet.Tables[strTable];
            for (int i = 0; i < myTable.Columns.Count; i++)
            {
                // Types are matched by full type name; columns of other types, such as Int32 or
                // DateTime, get no default here.
                if (myTable.Columns[i].DataType.ToString().Equals("System.Boolean"))
                {
                    myTable.Columns[i].DefaultValue = true;
                }
                else if (myTable.Columns[i].DataType.ToString().Equals("System.String"))
                {
                    myTable.Columns[i].DefaultValue = " ";
                }
                else if (myTable.Columns[i].DataType.ToString().Equals("System.Decimal"))
                {
                    myTable.Columns[i].DefaultValue = 0;
                }

            }
            // CD02 needs CD02_NAT to start false; this runs after the loop so it overrides
            // whatever default the loop gave that column.
            if (strTable.ToUpper() == "CD02")
            {
                myTable.Columns["CD02_NAT"].DefaultValue = false;
            }

            // Rows cannot be removed through the view; the delete helpers below take SQL instead.
            myTable.DefaultView.AllowDelete = false;
            this.txdgCodeList.DataSource = myTable.DefaultView;
            // Taken before any user edit, so it counts only database rows; UnEditableColumn,
            // UpdateDB and _saveTableDB compare row indexes against it.
            originalRowCount = myTable.Rows.Count;
        }

        /// <summary>
        /// Writes every table, row and value of ds to the console, one row per line with
        /// tab-separated values.
        /// </summary>
        private void _PrintValues(DataSet ds, string label)
        {
            Console.WriteLine("<br>" + label);
            foreach (DataTable table in ds.Tables)
            {
                Console.WriteLine("TableName: " + table.TableName);
                foreach (DataRow row in table.Rows)
                {
                    foreach (DataColumn column in table.Columns)
                    {
                        Console.Write("\t " + row[column]);
                    }
                    Console.Write("\n");
                }
            }
        }

        /// <summary>
        /// Removes every row of strTable through the base-class ExcuteSqlNonQuery; the statement
        /// has no WHERE clause.
        /// </summary>
        protected virtual void _DeleteDB(string strTable)
        {
            string strSql = "DELETE FROM " + strTable;
            ExcuteSqlNonQuery(strSql);
        }

        /// <summary>
        /// Runs a caller-built statement; a SqlException is rethrown to the caller, so unlike
        /// UpdateDB no dialog is shown here.
        /// </summary>
        public void DeleteRecordBySql(string strSql)
        {
            try
            {
                ExecuteSqlNonQuery(strSql);
            }
            catch (System.Data.SqlClient.SqlException se)
            {
                throw se;
            }
        }

        /// <summary>
        /// Writes myTable back to strTable, where strField1, strField2 and strField3 name the
        /// database columns that take row columns 0 (code), 1 (description) and 2 (active).
        /// Validation runs first and returns false without writing; otherwise all rows go through
        /// one transaction, and any exception shows its message and returns false before Commit.
        /// The finally block closes conn on every path, including the early return before Open,
        /// which SqlConnection.Close allows.
        /// </summary>
        protected bool UpdateDB(string strTable, string strField1, string strField2, string strField3)
        {
            SqlTransaction sqlTransaction;

            try
            {

                if (!isBothCodeDescThere())
                {
                    return false;
                }

                string strSql = "";
                conn.Open();

                sqlTransaction = conn.BeginTransaction();

                for (int i = 0; i < myTable.Rows.Count; i++)
                {

                    // Codes are sent upper-cased. Rows whose trimmed code is empty or "0" are
                    // skipped, which keeps the blank rows PopulateGridBySql defaults to out of the
                    // database.
                    string strCode = myTable.Rows[i][0].ToString().ToUpper();
                    string strDesc = myTable.Rows[i][1].ToString();
                    // A true flag prints as "True", so only a true value becomes "1"; false or
                    // DBNull becomes "0".
                    string strActive = myTable.Rows[i][2].ToString().ToUpper().Equals("TRUE") ? "1" : "0";

                    if (!strCode.Trim().Equals("") && !strCode.Trim().Equals("0"))
                    {
                        // The row index against originalRowCount chooses the statement: with 5
                        // rows loaded, indexes 0 to 4 are updated and index 5 onward inserted.
                        if (i < originalRowCount)
                        {
                            // The update is keyed on the code, which still matches the stored row
                            // because UnEditableColumn keeps loaded codes from being edited.
                            strSql = "UPDATE " + strTable
                                + " SET " + strField2 + "=@desc, " + strField3 + "=@active"
                                + " WHERE (" + strField1 + "=@code)";
                        }
                        else
                        {
                            strSql = "INSERT INTO " + strTable
                                + " (" + strField1 + ", " + strField2 + ", " + strField3 + " )"
                                + "VALUES(@code, @desc, @active)";
                        }
                        // Values go in as parameters; only the table and column names are spliced
                        // into the SQL text.
                        SqlCommand myCommand = new SqlCommand(strSql, conn, sqlTransaction);
                        myCommand.Parameters.AddWithValue("@code", strCode);
                        myCommand.Parameters.AddWithValue("@desc", strDesc);
                        myCommand.Parameters.AddWithValue("@active", strActive == "1" ? 1 : 0);

                        myCommand.ExecuteNonQuery();

                        // The notification is sent once per written row, not once per save, for
                        // tables registered in TxGlobalDataView.
                        if(TxGlobalDataView.InGlobalDataView(strTable))
                        {
                            TxGlobalDataView.NotifyChanges(strTable);
                        }
                    }
                }
                sqlTransaction.Commit();
                // Runs after Commit, so a failed save logs nothing; myTable's row states still
                // show the edits, which is what the single-argument CodeMaintLog compares.
                CodeMaintLog(strTable);
            }
            catch (Exception e)
            {
                TxMessageDialog.Show(e.Message);
                return false;
            }
            finally
            {
                conn.Close();
            }

            return true;
        }
        /// <summary>
        /// Default save writes nothing and reports success; derived classes can override it to call
        /// UpdateDB or _saveTableDB.
        /// </summary>
        public virtual bool Save()
        {
            return true;
        }

        /// <summary>
        /// On success the grid is reloaded, which discards row states and resets originalRowCount
        /// so newly inserted rows become locked loaded rows; on failure the edits stay in the grid
        /// for the user to correct.
        /// </summary>
        public bool SaveGridToDB()
        {
            bool b = Save();
            if (b)
            {
                PopulateGridFromDB(tablename);
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Validates the cell the user has just left. The caller passes that cell as
        /// oldCurrentRow/oldCurrentCol; the method reads the new current cell into
        /// newCurrentRow/newCurrentCol, runs the checks on the old one, then copies new into old so
        /// the next call checks this cell. A failed check clears the value, shows a warning, moves
        /// the current cell back and makes the result false. Any exception, such as a blank amount
        /// that double.Parse rejects, is swallowed with no message, and the positions are still
        /// updated.
        /// </summary>
        public virtual bool handle_CurrentCellChanged(ref TxInterface.TxDataGrid txdgCodeList, ref int newCurrentRow, ref int newCurrentCol, ref int oldCurrentRow, ref int oldCurrentCol)
        {
            bool returnStatus = true;
            newCurrentRow = txdgCodeList.CurrentCell.RowNumber;
            newCurrentCol = txdgCodeList.CurrentCell.ColumnNumber;
            string str;
            string email;
            Regex rx;
            int indexFirst;
            int indexLast;

            try
            {
                //check for characters ', which is not allowed in Code
                if (oldCurrentCol == 0)
                {
                    str = "";
                    // Column 0 is the code; a single quote anywhere in it is refused and the cell
                    // is emptied.
                    str = txdgCodeList[oldCurrentRow, oldCurrentCol].ToString().ToUpper();
                    if (str.IndexOf("'") >= 0)
                    {
                        TxMessageDialog.Show("' character is not allowed in the code!", "Warning");
                        txdgCodeList[oldCurrentRow, oldCurrentCol] = "";
                        //
                        // Move to the cell which caused the error
                        //
                        txdgCodeList.CurrentCell = new DataGridCell(oldCurrentRow, oldCurrentCol);
                        returnStatus = false;
                    }
                }

                //
                // To prevent enter two same code, and new code
                //
                if ((oldCurrentCol == 0) && !IsCodeUnique(oldCurrentRow, oldCurrentCol))
                {
                    TxMessageDialog.Show("Cannot save a duplicate code: "
                        + txdgCodeList[oldCurrentRow, oldCurrentCol].ToString(), "Warning");
                    // The reset value follows the column type: a String code becomes empty and an
                    // Int32 code becomes 0; other types keep the duplicate value while focus still
                    // returns to the cell.
                    if (myTable.Columns[oldCurrentCol].DataType.ToString().Equals("System.String"))
                    {
                        txdgCodeList[oldCurrentRow, oldCurrentCol] = "";
                    }
                    else if (myTable.Columns[oldCurrentCol].DataType.ToString().Equals("System.Int32"))
                    {
                        txdgCodeList[oldCurrentRow, oldCurrentCol] = 0;
                    }
                    //
                    // Move to the cell which caused the error
                    //
                    txdgCodeList.CurrentCell = new DataGridCell(oldCurrentRow, oldCurrentCol);
                    returnStatus = false;
                }


                if (CodeTableNameForSpecialValidating.Equals("EmployeeCode"))
                {
                    // Columns 3 and 4 take amounts with an upper limit: 100000000 is over
                    // 99999999.99 and is reset to 0, while 99999999.99 itself passes.
                    if ((oldCurrentCol == 3) || (oldCurrentCol == 4))
                    {
                        if (double.Parse(txdgCodeList[oldCurrentRow, oldCurrentCol].ToString()) > 99999999.99)
                        {
                            TxMessageDialog.Show("Value must be less than 99,999,999.99", "Invalid Amount");
                            txdgCodeList[oldCurrentRow, oldCurrentCol] = 0;
                            //
                            // Move to the cell which caused the error
                            //
                            txdgCodeList.CurrentCell = new DataGridCell(oldCurrentRow, oldCurrentCol);
                            returnStatus = false;
                        }
                    }
                    if (oldCurrentCol == 5)
                    {
                        email = txdgCodeList[oldCurrentRow, oldCurrentCol].ToString().Trim();
                        rx = new Regex(@"[A-Za-z0-9]+@[A-Za-z0-9]+\.[A-Za-z]+");
                        if (!rx.IsMatch(email) && !email.Equals(""))
                        {
                            TxMessageDialog.Show("The email address is not valid!", "Warning");
                            txdgCodeList[oldCurrentRow, oldCurrentCol] = "";
                            //
                            // Move to the cell which caused the error
                            //
                            txdgCodeList.CurrentCell = new DataGridCell(oldCurrentRow, oldCurrentCol);
                            returnStatus = false;
                        }
                        else
                        {
                            indexFirst = email.IndexOf("@");
                            indexLast = email.LastIndexOf("@");
                            if (indexFirst != indexLast)
                            {
                                TxMessageDialog.Show("The email address is not valid!", "Warning");
                                txdgCodeList[oldCurrentRow, oldCurrentCol] = "";
                                //
                                // Move to the cell which caused the error
                                //
                                txdgCodeList.CurrentCell = new DataGridCell(oldCurrentRow, oldCurrentCol);
                                returnStatus = false;
                            }
                        }

                    }
                }
            }
            catch (Exception)
            {
            }
            // Runs even when a check failed, so the next call treats the cell that was current on
            // entry to this call as the one to validate.
            oldCurrentRow = newCurrentRow;
            oldCurrentCol = newCurrentCol;
            return returnStatus;
        }

        /// <summary>
        /// Same quote rule as the grid's code column, for a code typed into a separate control: the
        /// text is cleared and focus returned to it.
        /// </summary>
        public bool CodeValidation(Control ctrl)
        {
            if (ctrl.Text.IndexOf("'") >= 0)
            {
                TxMessageDialog.Show("' character is not allowed in the code!", "Warning");
                ctrl.Text = "";
                ctrl.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Counts grid rows in column col whose upper-cased text equals sNewEntry, including the
        /// row being edited, and reports false only on a second match; sNewEntry must already be
        /// upper case to match anything. With codes "AB", "CD", "AB" and sNewEntry "AB", the third
        /// row is the second match and the result is false.
        /// </summary>
        public virtual bool IsCodeUnique(string sNewEntry, int row, int col)
        {
            int occurances = 0;
            for (int i = 0; i < myTable.Rows.Count; i++)
            {
                string str = txdgCodeList[i, col].ToString().ToUpper();
                if (sNewEntry.Equals(str))
                {
                    occurances++;
                    if (occurances > 1)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Compares the code in (row, col) with the same column of every other row, ignoring case:
        /// rows "ab" and "AB" clash. A blank code, or a cell that cannot be read, counts as unique,
        /// so empty new rows raise no duplicate warning.
        /// </summary>
        public virtual bool IsCodeUnique(int row, int col)
        {
            string newCode = "";
            try
            {
                newCode = txdgCodeList[row, col].ToString().ToUpper();
            }
            catch (Exception)
            {
                return true;
            }

            if (newCode.Trim().Equals(""))
            {
                return true;
            }

            for (int i = 0; i < myTable.Rows.Count; i++)
            {
                if (i != row)
                {
                    string oldCode = txdgCodeList[i, col].ToString().ToUpper();
                    if (newCode.Equals(oldCode))
                    {
                        return false;
                    }

                }
            }
            return true;
        }

        /// <summary>
        /// Returns the first column of each selected row joined with tabs, including a trailing
        /// tab: two rows "A" and "B" give "A\tB\t". strWhere is appended after a space and may be
        /// empty. On a failed query the message is shown and the text gathered so far is returned.
        /// </summary>
        public string _GetComboString(string colname, string tablename, string strWhere)
        {
            string select = "SELECT " + colname + " FROM " + tablename + " " + strWhere;
            string desc = "";
            try
            {
                DataSet myDataSet = GetDataSet(select);
                foreach (DataRow dr in myDataSet.Tables[0].Rows)
                {
                    desc = desc + dr[0].ToString() + "\t";
                }
            }
            catch (Exception e)
            {
                TxMessageDialog.Show(e.Message);
            }
            return desc;

        }

        /// <summary>
        /// Returns the first column of the last row the query returns, or an empty string when
        /// there are no rows or the query fails (after showing its message).
        /// </summary>
        protected string _ConvertQuery(string select)
        {
            String desc = "";
            try
            {
                DataSet myDataSet = GetDataSet(select);
                foreach (DataRow dr in myDataSet.Tables[0].Rows)
                {
                    desc = dr[0].ToString();
                }
            }
            catch (Exception e)
            {
                TxMessageDialog.Show(e.Message);
            }
            return desc;

        }


        /// <summary>
        /// Answers whether a code table has no usable rows. A name starting with lowercase "cd02"
        /// counts CD02 rows whose type is the fifth character, so "cd02P" counts type 'P'. Other
        /// names count rows, limited to active ones when a column named tablename+"_active" exists
        /// anywhere in the database's syscolumns. Any error, including a name shorter than four
        /// characters or exactly "cd02", is shown and the result stays true.
        /// </summary>
        public bool CheckEmptyOfTable(string tablename)
        {
            bool empty = true;
            int rowcnt;
            try
            {
                string sql = "";
                if (tablename.Substring(0, 4).Equals("cd02"))
                {
                    sql = "select count(*) from cd02 where cd02_type='" + tablename.Substring(4, 1) + "'";
                }
                else
                {
                    sql = "select count(*) from " + tablename;
                    if (Convert.ToInt32(ExecuteScalar("SELECT COUNT(*) FROM syscolumns WHERE name = '" + tablename + "_active'")) > 0)
                    {
                        sql += " where " + tablename + "_active=1";
                    }
                }
                DataSet myDataSet = GetDataSet(sql);
                // A COUNT query yields one row; the result is true exactly when that count is 0.
                foreach (DataRow dr in myDataSet.Tables[0].Rows)
                {
                    rowcnt = int.Parse(dr[0].ToString());
                    if (rowcnt == 0)
                    {
                        empty = true;
                    }
                    else
                    {
                        empty = false;
                    }
                }
            }
            catch (Exception e)
            {
                TxMessageDialog.Show(e.Message);
            }
            return empty;
        }

        /// <summary>
        /// Ticks the rows of a checklist grid that are linked to code. The grid's DataSource must
        /// be a DataTable with the linked key in column 0 and a Boolean flag in column 3. All flags
        /// are cleared first, then each field2 value read from table where field1 equals code sets
        /// the flag on every row whose column 0 matches; a null code is treated as empty.
        /// </summary>
        public void MarkApplicableTaxGrid(ref TxInterface.TxDataGrid txdgAppTaxes, string code, string field1, string field2, string table)
        {
            foreach (DataRow dr in ((DataTable)txdgAppTaxes.DataSource).Rows)
            {
                dr[3] = false;
            }
            string sql = "select " + field2 + " from " + table + " where " + field1 + "='" + CommonUtility.CheckSingleQuotation(code ?? "") + "'";
            DataSet myDataSet = GetDataSet(sql, table);
            foreach (DataRow dr in myDataSet.Tables[0].Rows)
            {
                foreach (DataRow dr1 in ((DataTable)txdgAppTaxes.DataSource).Rows)
                {
                    if (dr1[0].ToString().Equals(dr[0].ToString()))
                    {
                        dr1[3] = true;
                    }

                }
            }
            // Moves to the first row when the list is not empty.
            if (((DataTable)txdgAppTaxes.DataSource).Rows.Count > 0)
            {
                txdgAppTaxes.CurrentRowIndex = 0;
            }
        }


        /// <summary>
        /// Same marking as the overload above, then stores in dtBackup a copy of the marked table,
        /// data included, so the caller keeps the state as loaded before the user changes any
        /// ticks.
        /// </summary>
        public void MarkApplicableTaxGrid(ref DataTable dtBackup, ref TxInterface.TxDataGrid txdgAppTaxes, string code, string field1, string field2, string table)
        {
            foreach (DataRow dr in ((DataTable)txdgAppTaxes.DataSource).Rows)
            {
                dr[3] = false;
            }
            string sql = "select " + field2 + " from " + table + " where " + field1 + "='" + CommonUtility.CheckSingleQuotation(code ?? "") + "'";
            DataSet myDataSet = GetDataSet(sql, table);
            foreach (DataRow dr in myDataSet.Tables[0].Rows)
            {
                foreach (DataRow dr1 in ((DataTable)txdgAppTaxes.DataSource).Rows)
                {
                    if (dr1[0].ToString().Equals(dr[0].ToString()))
                    {
                        dr1[3] = true;
                    }

                }
            }
            dtBackup = ((DataTable)txdgAppTaxes.DataSource).Copy();
            if (((DataTable)txdgAppTaxes.DataSource).Rows.Count > 0)
            {
                txdgAppTaxes.CurrentRowIndex = 0;
            }
        }

        /// <summary>
        /// Locks cells of rows loaded from the database (index below originalRowCount) while
        /// leaving new rows editable, then applies the colouring and access rule as well.
        /// </summary>
        protected void UnEditableColumn(object sender, TxInterface.CellFormatEventArgs e)
        {
            if (e.Row < originalRowCount)
            {
                e.UnEditable = true;
            }
            //
            //Colour Inactive cells
            //
            ColourInActiveCells(sender, e);
        }
        /// <summary>
        /// Lists every unit-of-measure row (code, description, active) as a DataView.
        /// </summary>
        public DataView _GetUOM()
        {
            return _GetUOMByConditon("");
        }
        /// <summary>
        /// condition is appended directly after "cd04" with no space, so it must begin with one, as
        /// in " WHERE cd04_active = 1"; an empty string returns all rows.
        /// </summary>
        public DataView _GetUOMByConditon(string condition)
        {
            String select = "SELECT cd04_code, cd04_desc, cd04_active FROM cd04" + condition;
            return GetDataViewBySql(select, "cd04");
        }

        public DataView GetDataViewBySql(string select, string tablename)
        {
            return GetDataView(select, tablename);
        }


        /// <summary>
        /// Per-cell format callback. Inactive rows get red text by reading the flag in column
        /// nActiveCol of myTable.DefaultView, which follows the grid's displayed order. Rows at or
        /// past myTable.Rows.Count, such as the grid's blank new-row line, are skipped. A null or
        /// non-Boolean flag makes the cast fail, and the exception is rethrown with a message
        /// naming this class.
        /// </summary>
        protected void ColourInActiveCells(object sender, TxInterface.CellFormatEventArgs e)
        {
            if (nActiveCol < 100)
            {
                if (e.Row < myTable.Rows.Count)
                {
                    try
                    {
                        if (!((bool)myTable.DefaultView[e.Row][nActiveCol]))
                        {
                            e.ForeBrush = Brushes.Red;
                        }
                    }
                    catch (InvalidCastException ex)
                    {
                        throw new InvalidCastException("BaseCodeManager: Failed on casting a cell data type to boolean.", ex);
                    }
                }
            }

            // The current row's background is set for every column passing through here, so the
            // highlight spans the whole row.
            if (e.Row == txdgCodeList.CurrentRowIndex)
            {
                if (HighlightRow)
                {
                    e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
                }
                else
                {
                    e.BackBrush = new SolidBrush(Color.White);
                }
            }

            // Only ever adds the read-only state: a cell already locked by UnEditableColumn stays
            // locked even with full access, and without access every cell is locked.
            if (!e.UnEditable)
            {
                e.UnEditable = !bTransferAccess;
            }
        }


        /// <summary>
        /// Empty hook for switching a form's buttons and labels into add mode.
        /// </summary>
        public virtual void ChangeToNew(Button btnAddNew, Label lblCode, Label lblDescription, Label lblGroupType, Button btnSaveChanges)
        { }



        /// <summary>
        /// Empty hook for switching the same controls back into view mode.
        /// </summary>
        public virtual void ChangeToView(Button btnAddNew, System.Windows.Forms.Label lblCode, System.Windows.Forms.Label lblDescription, System.Windows.Forms.Label lblGroupType, Button btnSaveChanges)
        { }



        /// <summary>
        /// Replaces the link rows for code in tablename: it deletes every row whose field1 equals
        /// code, then inserts one (code, key) pair for each grid row whose column-3 flag is true,
        /// taking the key from column 0. The statements go through ExcuteSqlNonQuery one by one,
        /// with no transaction in this method, and the grid's DataSource must be a DataTable.
        /// </summary>
        public void UpdateAppTax(string code, string field1, string field2, string tablename)
        {
            string safeCode = CommonUtility.CheckSingleQuotation(code ?? "");
            string strSql = "DELETE FROM " + tablename + " WHERE " + field1 + "='" + safeCode + "'";
            ExcuteSqlNonQuery(strSql);
            foreach (DataRow dr in ((DataTable)txdgCodeList.DataSource).Rows)
            {
                if ((bool)dr[3])
                {
                    string taxcode = CommonUtility.CheckSingleQuotation(dr[0].ToString());
                    strSql = "INSERT INTO " + tablename + " (" + field1 + ", " + field2 + ") values ( '" + safeCode + "', '" + taxcode + "')";
                    ExcuteSqlNonQuery(strSql);
                }
            }
        }


        /// <summary>
        /// Returns true at the first ticked row whose CM20_CODE names a tax of type "F"; a
        /// TxTaxType is built for each ticked row until then, and false means no ticked row had
        /// that type.
        /// </summary>
        public bool IsFlatTaxSelected()
        {
            foreach (DataRow dr in ((DataTable)txdgCodeList.DataSource).Rows)
            {
                if ((bool)dr[3])
                {
                    TxTaxType tax = new TxTaxType(dr["CM20_CODE"].ToString());
                    if (tax.Type == "F")
                    {
                        return true;
                    }

                }
            }

            return false;
        }


        /// <summary>
        /// Sets only the first two columns; the others take the defaults PopulateGridBySql set when
        /// table is myTable.
        /// </summary>
        public void CreateNewRow(ref DataTable table, string code, string desc)
        {
            DataRow dr = table.NewRow();
            dr[0] = code;
            dr[1] = desc;
            table.Rows.Add(dr);
        }

        /// <summary>
        /// Row-by-row checks before a save, stopping at the first failure with a warning and focus
        /// on the offending cell. A code with a quote fails. A blank or "0" code fails when a
        /// description is present, and a non-blank code fails when the description is blank, so "0"
        /// with no description reports the missing description. A row blank in both passes and is
        /// later skipped by UpdateDB.
        /// </summary>
        public bool isBothCodeDescThere()
        {
            for (int i = 0; i < myTable.Rows.Count; i++)
            {
                string strCode = myTable.Rows[i][0].ToString();
                string strDesc = CommonUtility.CheckSingleQuotation(myTable.Rows[i][1].ToString());

                //check for characters ', which is not allowed in Code
                if (strCode.IndexOf("'") >= 0)
                {
                    TxMessageDialog.Show("' character is not allowed in the code!", "Warning");
                    txdgCodeList.CurrentCell = new DataGridCell(i, 0);
                    return false;
                }

                if (strCode.Trim().Equals("") || strCode.Trim().Equals("0"))
                {
                    if (!strDesc.Trim().Equals(""))
                    {
                        TxMessageDialog.Show("Code is required!", "Warning");
                        txdgCodeList.CurrentCell = new DataGridCell(i, 0);
                        return false;
                    }
                }

                if (!strCode.Trim().Equals("") && (strDesc.Trim().Equals("")))
                {
                    TxMessageDialog.Show("Description is required!", "Warning");
                    txdgCodeList.CurrentCell = new DataGridCell(i, 1);
                    return false;
                }

            }
            return true;
        }


        /// <summary>
        /// Moves the current cell to column 0 of the first row whose codeColumn value equals
        /// strCode exactly; the comparison is case-sensitive and the index is the row's position in
        /// myTable.Rows. No match leaves the current cell where it is.
        /// </summary>
        public void SetRowFocus(int codeColumn, string strCode)
        {
            for (int i = 0; i < myTable.Rows.Count; i++)
            {
                if (myTable.Rows[i][codeColumn].ToString() == strCode)
                {
                    txdgCodeList.CurrentCell = new DataGridCell(i, 0);
                    break;
                }
            }
        }

        /// <summary>
        /// Default hook accepting every change; derived classes can override it to refuse a change
        /// for code.
        /// </summary>
        public virtual bool IsValidChange(string code, TxInterface.TxDataGrid txdgCodeGroup)
        {
            return true;
        }


        /// <summary>
        /// Checks that each column named in strArrColName holds a non-blank value in every row. The
        /// names must exist both in myTable and in the grid's first table style, whose header
        /// supplies the warning text; the first empty cell found, row by row, is focused and false
        /// is returned.
        /// </summary>
        protected bool _isRequiredColumnFilled(TxInterface.TxDataGrid txdgDatagrid, string[] strArrColName)
        {
            bool returnStatus = true;
            for (int i = 0; i < myTable.Rows.Count; i++)
            {
                foreach (string strCol in strArrColName)
                {
                    if ((myTable.Rows[i][strCol] == DBNull.Value) || (myTable.Rows[i][strCol].ToString().Trim().Length <= 0))
                    {
                        string strHeaderName = txdgDatagrid.TableStyles[0].GridColumnStyles[strCol].HeaderText;
                        TxMessageDialog.Show(strHeaderName + " is required!", "Warning");
                        txdgDatagrid.CurrentCell = new DataGridCell(i, myTable.Columns[strCol].Ordinal);
                        returnStatus = false;
                        return returnStatus;
                    }
                }
            }
            return returnStatus;
        }

        /// <summary>
        /// Generic save: after the code/description and required-column checks, each row is sent
        /// through UpdateRecord or InsertRecord, chosen by its index against originalRowCount.
        /// strArrRequiredUpdateCol lists database column names in the same order as myTable's
        /// columns, because entry k is paired with column k. Unlike UpdateDB, this method opens no
        /// transaction and writes no log; any exception shows its message and returns false.
        /// </summary>
        protected bool _saveTableDB(TxInterface.TxDataGrid txdgDatagrid, string strTableName, string[] strArrRequiredCol, string[] strArrRequiredUpdateCol)
        {
            try
            {
                if (!isBothCodeDescThere())
                {
                    return false;
                }

                if (!_isRequiredColumnFilled(txdgDatagrid, strArrRequiredCol))
                {
                    return false;
                }

                string strRequiredUpdateCol = "";
                // Builds the column list for INSERT: {"X_CODE","X_DESC","X_ACTIVE"} becomes
                // "X_CODE,X_DESC,X_ACTIVE".
                if (strArrRequiredUpdateCol.Length > 0)
                {
                    strRequiredUpdateCol = strArrRequiredUpdateCol[0];
                    for (int i = 1; i < strArrRequiredUpdateCol.Length; i++)
                    {
                        strRequiredUpdateCol = strRequiredUpdateCol + "," + strArrRequiredUpdateCol[i];
                    }
                }


                //
                //Update Record
                //
                for (int i = 0; i < myTable.Rows.Count; i++)
                {
                    if (i < originalRowCount)
                    {
                        string strUpdateSet = "";
                        string strUpdateWhere = "";
                        if (myTable.Columns.Count > 1)
                        {

                            // The SET clause takes columns 1 onward and the WHERE clause column 0,
                            // each value formatted by its column type. An array shorter than the
                            // column count throws here, which the catch turns into a message and
                            // false.
                            strUpdateSet = strArrRequiredUpdateCol[1] + "=" + CommonUtility.GetFormattedValuesForDatabaseOps(myTable.Columns[1].DataType, myTable.Rows[i][1]);
                            strUpdateWhere = strArrRequiredUpdateCol[0] + "=" + CommonUtility.GetFormattedValuesForDatabaseOps(myTable.Columns[0].DataType, myTable.Rows[i][0]);

                            for (int iy = 2; iy < myTable.Columns.Count; iy++)
                            {
                                strUpdateSet = strUpdateSet + "," + strArrRequiredUpdateCol[iy] + "=" + CommonUtility.GetFormattedValuesForDatabaseOps(myTable.Columns[iy].DataType, myTable.Rows[i][iy]);

                            }

                            UpdateRecord(strTableName, strUpdateSet, strUpdateWhere);
                        }
                    }
                    else
                    {
                        //
                        // Insert New Record
                        //
                        string strInsertValues = "";

                        // Values are listed in myTable's column order, matching the column list
                        // built above.
                        if (myTable.Columns.Count > 0)
                        {
                            strInsertValues = CommonUtility.GetFormattedValuesForDatabaseOps(myTable.Columns[0].DataType, myTable.Rows[i][0]);
                            for (int iz = 1; iz < myTable.Columns.Count; iz++)
                            {
                                strInsertValues = strInsertValues + "," + CommonUtility.GetFormattedValuesForDatabaseOps(myTable.Columns[iz].DataType, myTable.Rows[i][iz]);
                            }
                            InsertRecord(strTableName, strRequiredUpdateCol, strInsertValues);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                TxMessageDialog.Show(ex.Message);
                return false;
            }

            return true;
        }



        /// <summary>
        /// Writes one deletion message for the row at view index row of myTable.DefaultView. It
        /// reads that row's Original version, so it must be called while the row is still in the
        /// view; a row added since the last load has no Original version and the read throws, which
        /// the try at the end turns into no message. The switch sets the caption, the suffix of the
        /// column that names the row (desc, "_code" unless changed), and for compound tables the
        /// fields and lookup views used to spell the row out.
        /// </summary>
        public void DeleteLog(string tablename, int row)
        {
            string label = "";
            bool written = true;
            string desc = "_code";
            DataView lookupDV = null;
            DataView lookupDV1 = null;
            DataView lookupDV2 = null;
            DataView lookupDV3 = null;
            // Each fields entry is "COLUMN|kind|SOURCE": kind 1 replaces the value with the
            // description found in the lookup view whose table is SOURCE, kind 0 keeps the value
            // (reformatting dates), and kind 2 writes SOURCE(value), so
            // "CM23D_INTE|2|Intercompany" with value True becomes "Intercompany(True)".
            ArrayList fields = new ArrayList();
            ArrayList lookupDVs = new ArrayList();

            // A negative index means no row is selected, so there is nothing to describe.
            if (row < 0)
            {
                return;
            }

            // Case labels are upper case, so the name is folded first; the comparisons after the
            // switch rely on the same form.
            tablename = tablename.ToUpper();

            switch (tablename)
            {
                case "CD24":
                    label = "Origins/Destinations: ";
                    break;
                case "CM14":
                    desc = "_serv";
                    lookupDV = GetDataView("select * from cd05", "CD05");
                    lookupDV1 = GetDataView("select * from cm12", "CM12");
                    fields.Add("CM14_SERV|1|CD05");
                    fields.Add("CM14_ACTV|1|CM12");
                    lookupDVs.Add(lookupDV);
                    lookupDVs.Add(lookupDV1);
                    label = "Activity Group Invoice: ";
                    break;
                case "CM14A":
                    desc = "_serv";
                    lookupDV = GetDataView("select * from cd05", "CD05");
                    lookupDV1 = GetDataView("select * from lm04", "lm04");
                    fields.Add("CM14A_SERV|1|CD05");
                    fields.Add("CM14A_MATL|1|LM04");
                    lookupDVs.Add(lookupDV);
                    lookupDVs.Add(lookupDV1);
                    label = "Material Group Invoice: ";
                    break;
                case "MT00":
                    label = "Misc. Transaction: ";
                    break;
                case "CD09":
                    label = "Tax Jurisdiction: ";
                    break;
                case "LM04":
                    label = "Materials/Commodities: ";
                    break;
                case "CM20":
                    label = "Tax Code: ";
                    break;
                case "SY05":
                    label = "Invoice Print Parameter: ";
                    desc = "_type";
                    break;
                case "CD38":
                    label = "Part Location: ";
                    break;
                case "CD47":
                    label = "Inventory Adjustment Reason: ";
                    break;
                case "CD44":
                    label = "Subsystem: ";
                    break;
                case "CD46":
                    label = "Part Type: ";
                    break;
                case "CD49":
                    label = "Void Reason: ";
                    break;
                case "CD48":
                    label = "Job Status: ";
                    break;
                case "CD43":
                    label = "Severity Code: ";
                    break;
                case "CD37":
                    label = "Labor Type: ";
                    break;
                case "CD41":
                    label = "Repair Site: ";
                    break;
                case "CD40":
                    label = "Repair Reason: ";
                    break;
                case "CD39":
                    label = "Repair Priority: ";
                    break;
                case "CD51":
                    label = "Cost Category: ";
                    break;
                case "LF04":
                    label = "Waste Generator: ";
                    break;
                case "SL01":
                    label = "Route Start Location: ";
                    desc = "_name";
                    break;
                case "LM09":
                    label = "Import Ticket Code: ";
                    // Lookup views must expose SOURCE_CODE and SOURCE_DESC columns, where SOURCE
                    // is the view's table name, so queries alias their columns to that pattern.
                    lookupDV = GetDataView("SELECT LM01_DSTE AS LM01_CODE, LM01_NAME AS LM01_DESC from LM01", "LM01");
                    fields.Add("LM09_CODE|0|LM01");
                    fields.Add("LM09_WFACILITY|0|LM01");
                    fields.Add("LM09_CUST|0|LM01");
                    fields.Add("LM09_FACILITY|1|LM01");
                    lookupDVs.Add(lookupDV);
                    break;
                case "CD16":
                    label = "Container Type: ";
                    break;
                case "TR01":
                    label = "Vehicle: ";
                    desc = "_numb";
                    break;
                case "CD14":
                    label = "Route Type: ";
                    break;
                case "RM04":
                    // The caption depends on which software type User.iHaulIt names.
                    if (User.iHaulIt == (int)User.SoftwareType.Manage_iT)
                    {
                        label = "Employee: ";
                    }
                    else
                    {
                        label = "Driver/Helper: ";
                    }
                    desc = "_numb";
                    break;
                case "CM12":
                    label = "Activity: ";
                    break;
                case "CD17":
                    label = "Billing Cycle: ";
                    break;
                case "CD34P":
                    label = "Contract Status: ";
                    break;
                case "BK01":
                    label = "Broker: ";
                    desc = "_name";
                    break;
                case "CD05":
                    label = "Service Type: ";
                    break;
                case "RM06":
                    label = "Map Name: ";
                    break;
                case "CD15":
                    label = "Unusable Reason: ";
                    break;
                case "CD01":
                    label = "Business Type: ";
                    break;
                case "CD29":
                    label = "Competitor: ";
                    break;
                case "CD31P":
                    label = "Commission: ";
                    break;
                case "CD50":
                    label = "Service Category: ";
                    break;
                case "CD10":
                    label = "Mileage Jurisdiction: ";
                    break;
                case "CD22":
                    label = "Downtime Reason: ";
                    break;
                case "FC02":
                    label = "Fuel Type: ";
                    break;
                case "CD30":
                    label = "Container Yard: ";
                    break;
                case "CD32":
                    label = "Container Style: ";
                    break;
                case "CD04":
                    label = "Unit of Measure: ";
                    break;
                case "LM06":
                    label = "Unit Conversion Factor: ";
                    lookupDV = GetDataView("SELECT * FROM CD04", "CD04");
                    fields.Add("LM06_UOM1|1|CD04");
                    fields.Add("LM06_UOM2|1|CD04");
                    lookupDVs.Add(lookupDV);
                    break;
                case "CD11":
                    label = "Customer Type: ";
                    break;
                case "CD07":
                    label = "Sales Rep.: ";
                    break;
                case "CD03":
                    label = "Stop/Suspend Reason: ";
                    break;
                case "CD12":
                    label = "Change Reason: ";
                    break;
                case "CD31":
                    label = "Exemption Reason: ";
                    break;
                case "CD23":
                    label = "Void Reason: ";
                    break;
                case "CD28":
                    label = "Scale Adjustment Reason: ";
                    break;
                case "CD27":
                    label = "Ticket Type: ";
                    break;
                case "CD13":
                    label = "Vehicle Type: ";
                    break;
                case "CD26":
                    label = "Special Waste Approval: ";
                    break;
                case "CD18":
                    label = "Customer Issue Type: ";
                    break;
                case "CD19":
                    label = "Customer Issue Urgency: ";
                    break;
                case "CD02":
                    // The CD02 caption depends on the stored type of the row being removed, read
                    // from the grid's bound view: 'A' gives one caption, any other value the
                    // other. This read happens before the try below, so its exceptions reach the
                    // caller.
                    DataRowView drv = ((DataView)txdgCodeList.DataSource)[row];
                    string type = "A";
                    type = drv.Row[tablename + "_type", DataRowVersion.Original].ToString();
                    if (type == "A")
                    {
                        label = "Adjustment Reason: ";
                    }
                    else
                    {
                        label = "Payment Type: ";
                    }
                    break;
                case "MELTEREN_DATA.DBO.CCCODES":
                    desc = "cccodes_code";
                    label = "Credit Card Type: ";
                    break;
                case "CD08":
                    label = "Currency: ";
                    break;
                case "CM24":
                    label = "General Ledge: ";
                    break;
                case "CD35":
                    label = "Invoice Action: ";
                    break;
                case "CD52":
                    label = "Collection Agent: ";
                    break;
                case "CM23G":
                    desc = "_inte";
                    label = "Control Account: ";
                    DataSet ds = new DataSet();
                    // Loads an XML resource from an assembly file opened by relative path and
                    // copies its CODE/DESC rows into a temporary table in the same batch, so the
                    // lookup uses the usual SOURCE_CODE/SOURCE_DESC path under the name RTPE.
                    Assembly asm = Assembly.LoadFrom("SysSecurity.dll");
                    Stream sm = asm.GetManifestResourceStream("SysSecurity.CodeMaintenance.Codes.ReceivableType.xml");
                    ds.ReadXml(sm);
                    DataView dtdv = ds.Tables[0].DefaultView;
                    string sql = "CREATE TABLE #RTPE (RTPE_CODE VARCHAR(20), RTPE_DESC VARCHAR(50)) ";
                    foreach (DataRowView drv1 in dtdv)
                    {
                        sql += "INSERT INTO #RTPE (RTPE_CODE,RTPE_DESC) VALUES ('" + drv1["CODE"].ToString() + "','" + drv1["DESC"].ToString() + "')";
                    }
                    sql += "SELECT * FROM #RTPE";
                    lookupDV = GetDataView(sql, "RTPE");
                    lookupDV1 = GetDataView("SELECT CM24_CODE, (CM24_CODE + '-' + CM24_DESC) AS CM24_DESC FROM CM24", "CM24");
                    fields.Add("CM23G_INTE|1|RTPE");
                    fields.Add("CM23G_GLNU|1|CM24");
                    lookupDVs.Add(lookupDV);
                    lookupDVs.Add(lookupDV1);
                    break;
                case "CM23E":
                    label = "Cash: ";
                    // The extra '' row maps a blank code to "ALL", which is why
                    // CodeMaintLookUpTable still searches blank values for CD02.
                    lookupDV = GetDataView(@"select '' as cd02_code, 'ALL' as cd02_desc from cd02
                                        union
                                        Select cd02_code, cd02_desc from cd02 where cd02_type = 'P'
                                        ", "CD02");
                    lookupDV1 = GetDataView("SELECT CM24_CODE, (CM24_CODE + '-' + CM24_DESC) AS CM24_DESC FROM CM24", "CM24");
                    fields.Add("CM23E_CODE|1|CD02");
                    fields.Add("CM23E_GLNU|1|CM24");
                    lookupDVs.Add(lookupDV);
                    lookupDVs.Add(lookupDV1);
                    break;
                case "CM23F":
                    label = "Account Adjustment: ";
                    lookupDV = GetDataView(@"select '' as cd02_code, 'ALL' as cd02_desc from cd02
                                        union
                                        Select cd02_code, cd02_desc from cd02 where cd02_type = 'A'
                                        ", "CD02");
                    lookupDV1 = GetDataView("SELECT CM24_CODE, (CM24_CODE + '-' + CM24_DESC) AS CM24_DESC FROM CM24", "CM24");
                    fields.Add("CM23F_CODE|1|CD02");
                    fields.Add("CM23F_GLNU|1|CM24");
                    lookupDVs.Add(lookupDV);
                    lookupDVs.Add(lookupDV1);
                    break;
                case "CM23D":
                    label = "Tax Revenue: ";
                    lookupDV = GetDataView("SELECT '' AS CD11_CODE, 'ALL' AS CD11_DESC FROM CD11 UNION SELECT CD11_CODE, CD11_DESC FROM CD11", "CD11");
                    lookupDV1 = GetDataView("SELECT '' AS CD05_CODE, 'ALL' AS CD05_DESC FROM CD05 UNION SELECT CD05_CODE, CD05_DESC FROM CD05", "CD05");
                    lookupDV2 = GetDataView("SELECT CM24_CODE, (CM24_CODE + '-' + CM24_DESC) AS CM24_DESC FROM CM24", "CM24");
                    lookupDV3 = GetDataView("SELECT '' AS CM20_CODE, 'ALL' AS CM20_DESC FROM CM20 UNION SELECT CM20_CODE, CM20_DESC FROM CM20", "CM20");
                    fields.Add("CM23D_CUSTTYPE|1|CD11");
                    fields.Add("CM23D_SERV|1|CD05");
                    fields.Add("CM23D_CODE|1|CM20");
                    fields.Add("CM23D_GLNU|1|CM24");
                    fields.Add("CM23D_INTE|2|Intercompany");
                    fields.Add("CM23D_REBA|2|Rebate");
                    lookupDVs.Add(lookupDV);
                    lookupDVs.Add(lookupDV1);
                    lookupDVs.Add(lookupDV2);
                    lookupDVs.Add(lookupDV3);
                    break;
                case "CM23A":
                    label = "Activity Revenue: ";
                    lookupDV = GetDataView("SELECT '' AS CD11_CODE, 'ALL' AS CD11_DESC FROM CD11 UNION SELECT CD11_CODE, CD11_DESC FROM CD11", "CD11");
                    lookupDV1 = GetDataView("SELECT '' AS CD05_CODE, 'ALL' AS CD05_DESC FROM CD05 UNION SELECT CD05_CODE, CD05_DESC FROM CD05", "CD05");
                    lookupDV2 = GetDataView("SELECT CM24_CODE, (CM24_CODE + '-' + CM24_DESC) AS CM24_DESC FROM CM24", "CM24");
                    lookupDV3 = GetDataView("SELECT '' AS CM12_CODE, 'ALL' AS CM12_DESC FROM CM12 UNION SELECT CM12_CODE, CM12_DESC FROM CM12", "CM12");
                    fields.Add("CM23A_CUSTTYPE|1|CD11");
                    fields.Add("CM23A_SERV|1|CD05");
                    fields.Add("CM23A_CODE|1|CM12");
                    fields.Add("CM23A_GLNU|1|CM24");
                    fields.Add("CM23A_INTE|2|Intercompany");
                    fields.Add("CM23A_REBA|2|Rebate");
                    fields.Add("CM23A_DEFE|2|Defer");
                    lookupDVs.Add(lookupDV);
                    lookupDVs.Add(lookupDV1);
                    lookupDVs.Add(lookupDV2);
                    lookupDVs.Add(lookupDV3);
                    break;
                case "CM23C":
                    label = "Misc. Transaction Revenue: ";
                    lookupDV = GetDataView("SELECT '' AS CD11_CODE, 'ALL' AS CD11_DESC FROM CD11 UNION SELECT CD11_CODE, CD11_DESC FROM CD11", "CD11");
                    lookupDV1 = GetDataView("SELECT '' AS CD05_CODE, 'ALL' AS CD05_DESC FROM CD05 UNION SELECT CD05_CODE, CD05_DESC FROM CD05", "CD05");
                    lookupDV2 = GetDataView("SELECT CM24_CODE, (CM24_CODE + '-' + CM24_DESC) AS CM24_DESC FROM CM24", "CM24");
                    lookupDV3 = GetDataView("SELECT '' AS MT00_CODE, 'ALL' AS MT00_DESC FROM MT00 UNION SELECT MT00_CODE, MT00_DESC FROM MT00", "MT00");
                    fields.Add("CM23C_CUSTTYPE|1|CD11");
                    fields.Add("CM23C_SERV|1|CD05");
                    fields.Add("CM23C_CODE|1|MT00");
                    fields.Add("CM23C_GLNU|1|CM24");
                    fields.Add("CM23C_INTE|2|Intercompany");
                    fields.Add("CM23C_REBA|2|Rebate");
                    lookupDVs.Add(lookupDV);
                    lookupDVs.Add(lookupDV1);
                    lookupDVs.Add(lookupDV2);
                    lookupDVs.Add(lookupDV3);
                    break;
                case "CM23B":
                    label = "Material Revenue: ";
                    lookupDV = GetDataView("SELECT '' AS CD11_CODE, 'ALL' AS CD11_DESC FROM CD11 UNION SELECT CD11_CODE, CD11_DESC FROM CD11", "CD11");
                    lookupDV1 = GetDataView("SELECT '' AS CD05_CODE, 'ALL' AS CD05_DESC FROM CD05 UNION SELECT CD05_CODE, CD05_DESC FROM CD05", "CD05");
                    lookupDV2 = GetDataView("SELECT CM24_CODE, (CM24_CODE + '-' + CM24_DESC) AS CM24_DESC FROM CM24", "CM24");
                    lookupDV3 = GetDataView("SELECT '' AS LM04_CODE, 'ALL' AS LM04_DESC FROM LM04 UNION SELECT LM04_CODE, LM04_DESC FROM LM04", "LM04");
                    fields.Add("CM23B_CUSTTYPE|1|CD11");
                    fields.Add("CM23B_SERV|1|CD05");
                    fields.Add("CM23B_CODE|1|LM04");
                    fields.Add("CM23B_GLNU|1|CM24");
                    fields.Add("CM23B_INTE|2|Intercompany");
                    fields.Add("CM23B_REBA|2|Rebate");
                    fields.Add("CM23B_DEFE|2|Defer");
                    lookupDVs.Add(lookupDV);
                    lookupDVs.Add(lookupDV1);
                    lookupDVs.Add(lookupDV2);
                    lookupDVs.Add(lookupDV3);
                    break;
                case "FC01":
                    label = "Fuel Cost: ";
                    desc = "_id";
                    lookupDV = GetDataView("SELECT FC02_CODE, FC02_DESC FROM FC02 ", "FC02");
                    lookupDV1 = GetDataView("SELECT * FROM CD04", "CD04");
                    fields.Add("FC01_TYPE|1|FC02");
                    fields.Add("FC01_UOM|1|CD04");
                    // FC01_DATE has no lookup source; as kind 0 it is written as a MM/dd/yyyy date
                    // when it holds a DateTime.
                    fields.Add("FC01_DATE|0|");
                    lookupDVs.Add(lookupDV);
                    lookupDVs.Add(lookupDV1);
                    break;
                case "CD21":
                    desc = "_pmt";
                    label = "Credit Card Payment: ";
                    lookupDV = GetDataView(@"SELECT CCCODES_CODE, CCCODES_DESC, CCCODES_ACTIVE FROM MELTEREN_DATA.dbo.CCCODES order by CCCODES_ACTIVE desc, CCCODES_DESC", "CCCODES");
                    lookupDV1 = GetDataView("Select cd02_code, cd02_desc from cd02 where cd02_type = 'P'", "CD02");
                    fields.Add("CD21_CODE|1|CCCODES");
                    fields.Add("CD21_PMT|1|CD02");
                    lookupDVs.Add(lookupDV);
                    lookupDVs.Add(lookupDV1);
                    break;
                case "CD54":
                    label = "Contract Category: ";
                    break;
                // Tables not listed write no message.
                default:
                    label = "Undefined Table ";
                    written = false;
                    break;
            }

            try
            {
                if (written)
                {

                    string desc2 = "";
                    string ccstring = "";
                    string ccstring2 = "";
                    string fld = "";
                    // The view index is turned into the underlying DataRow so Original values can
                    // be read.
                    DataRow dr = myTable.DefaultView[row].Row;
                    // Tables with field entries are named by joining the described values of those
                    // fields; the rest use one or two plain columns below.
                    if (fields.Count > 1)
                    {
                        foreach (string strf in fields)
                        {
                            string[] splits = strf.Split('|');
                            fld = splits[0];
                            // The raw Original value is the default text; a kind-1 field whose
                            // lookup finds no row ends up as an empty piece, because the lookup
                            // returns an empty description.
                            desc2 = dr[fld, DataRowVersion.Original].ToString();
                            ccstring = desc2;
                            foreach (DataView lookupDV001 in lookupDVs)
                            {
                                // Only kind-1 entries are looked up, and only in the view whose
                                // table name equals SOURCE.
                                if (splits[2] == lookupDV001.Table.TableName && splits[1] == "1")
                                {
                                    CodeMaintLookUpTable(lookupDV001, lookupDV001.Table.TableName, desc2, ref ccstring);
                                }
                            }
                            // Kind 0 values are reformatted only when they hold a DateTime; kind 2
                            // replaces the text with SOURCE(value).
                            if (splits[1] == "0")
                            {
                                FormatField(dr, fld, ref ccstring, DataRowVersion.Original);
                            }
                            else if (splits[1] == "2")
                            {
                                ccstring = splits[2] + "(" + dr[fld, DataRowVersion.Original].ToString() + ")";
                            }
                            ccstring2 = ccstring2 + ccstring + "-";
                        }
                        // Trimming removes dashes at both ends, including those left by empty
                        // first or last pieces: pieces "" and "B" give "-B-" and then "B".
                        ccstring2 = ccstring2.Trim('-');
                        label += "'" + ccstring2 + "' was deleted.";
                    }
                    else if ((tablename.ToUpper() == "BK01") || (tablename.ToUpper() == "SL01") || (tablename.ToUpper() == "SY05"))
                    {
                        // These tables are named by one column, for example tablename+"_name",
                        // with no description part.
                        label += "'" + dr[tablename + desc, DataRowVersion.Original].ToString() + "' was deleted.";
                    }
                    else if (tablename.ToUpper() == "MELTEREN_DATA.DBO.CCCODES")
                    {
                        // The name carries a database prefix, so the code column is taken by its
                        // full name in desc rather than tablename+desc.
                        label += "'" + dr[desc, DataRowVersion.Original].ToString() + "-" + dr["CCCODES_DESC", DataRowVersion.Original].ToString() + "' was deleted.";
                    }
                    else if (tablename.ToUpper() == "RM04")
                    {
                        // Named by number followed by first and last name.
                        label += "'" + dr[tablename + desc, DataRowVersion.Original].ToString() + "-"  
                            + dr[tablename + "_fnam", DataRowVersion.Original].ToString() + " " 
                            + dr[tablename + "_lnam", DataRowVersion.Original].ToString() + "' was deleted.";
                    }
                    else
                    {
                        // Default: code (or the column chosen by desc) and description joined by a
                        // dash.
                        label += "'" + dr[tablename + desc, DataRowVersion.Original].ToString() + "-" + dr[tablename + "_desc", DataRowVersion.Original].ToString() + "' was deleted.";
                    }
                    TxLog.WriteEventLog(TxLog.LogTypes.CodeMaintenance, label);
                }

            }
            catch { }

        }

        /// <summary>
        /// Logs changes to a grid-area record (RM08 alone; other tables return at once). origfield1
        /// and currfield2 map column names to "value|caption" text for the old and new state.
        /// _isnew is 0 for an update, 1 for a creation and any other value for a deletion;
        /// ValueModified adds a separate message about changed coordinates.
        /// </summary>
        public void CodeMaintLog(string tablename, Dictionary<string, string> origfield1, Dictionary<string, string> currfield2, int _isnew, bool ValueModified)
        {
            string mesg = "";
            string codedesc = "";
            string thefield = "";
            string thevalue = "";
            DataView lookupDV = null;
            ArrayList fields = new ArrayList();
            ArrayList lookupDVs = new ArrayList();

            switch (tablename.ToUpper())
            {
                case "RM08":
                    codedesc = "Grid Areas";
                    lookupDV = GetDataView("SELECT * FROM RM06", "RM06");
                    fields.Add("RM08_CODE|1|RM06");
                    lookupDVs.Add(lookupDV);
                    break;
                default:
                    return;
            }
            string str1;
            string str2;
            string str3;
            string str4;
            string[] valuearray;
            string[] newvaluearray;

            str1 = ""; str2 = ""; str3 = ""; str4 = "";
            valuearray = null; newvaluearray = null;
            if (_isnew == 0) //update
            {
                foreach (KeyValuePair<string, string> items in origfield1)
                {

                    thefield = items.Key.ToUpper();
                    valuearray = items.Value.Split('|');
                    // thefield is upper case but tablename is used as passed, so the caller must
                    // pass "RM08" in upper case for the code and description keys to be found.
                    if (thefield == tablename + "_CODE")
                    {
                        // The code is turned into its RM06 name, which becomes the label of every
                        // message; the loop stops at the description key, so the full
                        // "name-description" label needs the code key to come first in the
                        // dictionary's enumeration.
                        str2 = valuearray[0];
                        foreach (string strf in fields)
                        {
                            string[] splits = strf.Split('|');
                            foreach (DataView lookupDV001 in lookupDVs)
                            {
                                if (splits[2] == lookupDV001.Table.TableName)
                                {
                                    str1 = "";
                                    CodeMaintLookUpTable(lookupDV001, lookupDV001.Table.TableName, str2, ref str1);
                                    str4 = str1;
                                    break;
                                }
                            }
                        }
                        continue;
                    }
                    if (thefield == tablename + "_DESC")
                    {
                        str1 = valuearray[0];
                        str4 = str4 + "-" + str1;
                        break;
                    }
                }

                // Every key present in both dictionaries whose value text differs gets one
                // WriteToLog line, with the caption taken from the original entry.
                foreach (KeyValuePair<string, string> items in origfield1)
                {
                    foreach (KeyValuePair<string, string> itemsnew in currfield2)
                    {

                        thefield = items.Key.ToUpper();
                        thevalue = itemsnew.Key.ToUpper();
                        if (thefield == thevalue)
                        {
                            valuearray = items.Value.Split('|');
                            newvaluearray = itemsnew.Value.Split('|');
                            str3 = valuearray[1];
                            if (valuearray[0] != newvaluearray[0])
                            {
                                str2 = newvaluearray[0];
                                WriteToLog(codedesc, str4, str3, str1, str2);
                                break;
                            }
                        }
                    }
                }
                // Coordinates are not in the dictionaries, so the caller reports their change
                // through this flag.
                if (ValueModified)
                {
                    mesg = codedesc + ": '" + str4 + "', Grid Coordinates were modified. ";
                    TxLog.WriteEventLog(TxLog.LogTypes.CodeMaintenance, mesg);
                }
            }
            else
            {
                // For a creation or deletion the current values are used: the code becomes its
                // RM06 name and the description is appended, giving "label: 'name-description' was
                // created." or "... was deleted.".
                foreach (KeyValuePair<string, string> items in currfield2)
                {
                    thefield = items.Key.ToUpper();
                    valuearray = items.Value.Split('|');
                    if (thefield == tablename + "_CODE")
                    {
                        str1 = valuearray[0];
                        foreach (string strf in fields)
                        {
                            string[] splits = strf.Split('|');
                            foreach (DataView lookupDV001 in lookupDVs)
                            {
                                if (splits[2] == lookupDV001.Table.TableName)
                                {
                                    str2 = "";
                                    CodeMaintLookUpTable(lookupDV001, lookupDV001.Table.TableName, str1, ref str2);
                                    str4 = str2;
                                    break;
                                }
                            }
                        }
                        str3 = valuearray[1];
                        str4 = str2;

                        mesg = codedesc + ": ";

                        continue;
                    }
                    if (thefield == tablename + "_DESC")
                    {
                        str2 = valuearray[0];
                        str3 = valuearray[1];
                        mesg = mesg + "'" + str4 + "-" + str2 + "'";

                        // Only 1 means created; any other nonzero value is logged as a deletion.
                        if (_isnew == 1)
                        {
                            mesg += " was created.";
                            break;
                        }
                        mesg += " was deleted.";
                        break;
                    }
                }

                if (mesg != "")
                {
                    TxLog.WriteEventLog(TxLog.LogTypes.CodeMaintenance, mesg);
                }
            }
        }

        /// <summary>
        /// Logs a saved record of a detail-style code table. fields maps column names to
        /// "value|caption" for the values just saved. For a new record a creation message is built;
        /// for an update, each column of the row at view index that also appears in fields is
        /// compared with its Original version and one WriteToLog line is written per difference.
        /// Tables not in the switch return without logging, and any exception, such as an Added row
        /// that has no Original version, ends the method silently.
        /// </summary>
        public void CodeMaintLog(string tablename, int index, Dictionary<string, string> fields, bool _isnew)
        {
            string mesg = "";
            string codedesc = "";
            string thefield = "";
            string thevalue = "";
            string columntitle = "";
            string desc = "_code";
            DataView lookupDV = null;
            DataView lookupDV1 = null;
            DataView lookupDV2 = null;
            DataView lookupDV3 = null;
            ArrayList fieldslist = new ArrayList();
            ArrayList lookupDVs = new ArrayList();

            switch (tablename.ToUpper())
            {
                case "MT00":
                    codedesc = "Misc. Transaction";
                    lookupDV = GetDataView(@"CREATE TABLE #SURCHRG (SURCHRG_CODE VARCHAR(2), SURCHRG_DESC VARCHAR(50))
                                        INSERT INTO #SURCHRG (SURCHRG_CODE,SURCHRG_DESC) VALUES ('0','None')
                                        INSERT INTO #SURCHRG (SURCHRG_CODE,SURCHRG_DESC) VALUES ('1','Surcharge')
                                        INSERT INTO #SURCHRG (SURCHRG_CODE,SURCHRG_DESC) VALUES ('2','Demurrage Charge')
                                        SELECT * FROM #SURCHRG", "SURCHRG");
                    // Lookup views built from inline temporary tables give fixed code lists the
                    // same SOURCE_CODE/SOURCE_DESC shape as database lookups.
                    fieldslist.Add("MT00_SURCHRG|1|SURCHRG");
                    lookupDVs.Add(lookupDV);
                    // Clearing fieldslist for a new record sends creation through the per-table
                    // branch below instead of the compound one; the lookup views are still loaded,
                    // and that branch uses some of them directly.
                    if (_isnew)
                    {
                        fieldslist.Clear();
                    }
                    break;
                case "CD09":
                    codedesc = "Tax Jurisdiction";
                    break;
                case "SY05":
                    codedesc = "Invoice Print Parameter";
                    desc = "_type";
                    // The sort-order lookup is built for one software type only; for others SY05
                    // has no lookup fields.
                    if (User.iHaulIt == (int)User.SoftwareType.Weigh_iT)
                    {
                        lookupDV = GetDataView(@"CREATE TABLE #LINEOPT (LINEOPT_CODE VARCHAR(2), LINEOPT_DESC VARCHAR(50))
                                        INSERT INTO #LINEOPT (LINEOPT_CODE,LINEOPT_DESC) VALUES ('0','Current Sort Order')
                                        INSERT INTO #LINEOPT (LINEOPT_CODE,LINEOPT_DESC) VALUES ('1','Facility/Date Order')
                                        INSERT INTO #LINEOPT (LINEOPT_CODE,LINEOPT_DESC) VALUES ('2','Reference No. Order')
                                        INSERT INTO #LINEOPT (LINEOPT_CODE,LINEOPT_DESC) VALUES ('3','Combine Daily Totals')
                                        SELECT * FROM #LINEOPT", "LINEOPT");
                        fieldslist.Add("SY05_SORTORDER|1|LINEOPT");
                        lookupDVs.Add(lookupDV);
                        if (_isnew)
                        {
                            fieldslist.Clear();
                        }
                    }
                    break;
                case "SL01":
                    codedesc = "Route Start Location";
                    desc = "_name";
                    break;
                case "CM23D":
                    codedesc = "Tax Revenue";
                    lookupDV = GetDataView("SELECT '' AS CD11_CODE, 'ALL' AS CD11_DESC FROM CD11 UNION SELECT CD11_CODE, CD11_DESC FROM CD11", "CD11");
                    lookupDV1 = GetDataView("SELECT '' AS CD05_CODE, 'ALL' AS CD05_DESC FROM CD05 UNION SELECT CD05_CODE, CD05_DESC FROM CD05", "CD05");
                    lookupDV2 = GetDataView("SELECT CM24_CODE, (CM24_CODE + '-' + CM24_DESC) AS CM24_DESC FROM CM24", "CM24");
                    lookupDV3 = GetDataView("SELECT '' AS CM20_CODE, 'ALL' AS CM20_DESC FROM CM20 UNION SELECT CM20_CODE, CM20_DESC FROM CM20", "CM20");
                    fieldslist.Add("CM23D_CUSTTYPE|1|CD11");
                    fieldslist.Add("CM23D_SERV|1|CD05");
                    fieldslist.Add("CM23D_CODE|1|CM20");
                    fieldslist.Add("CM23D_GLNU|1|CM24");
                    lookupDVs.Add(lookupDV);
                    lookupDVs.Add(lookupDV1);
                    lookupDVs.Add(lookupDV2);
                    lookupDVs.Add(lookupDV3);
                    break;
                case "CM23A":
                    codedesc = "Activity Revenue";
                    lookupDV = GetDataView("SELECT '' AS CD11_CODE, 'ALL' AS CD11_DESC FROM CD11 UNION SELECT CD11_CODE, CD11_DESC FROM CD11", "CD11");
                    lookupDV1 = GetDataView("SELECT '' AS CD05_CODE, 'ALL' AS CD05_DESC FROM CD05 UNION SELECT CD05_CODE, CD05_DESC FROM CD05", "CD05");
                    lookupDV2 = GetDataView("SELECT CM24_CODE, (CM24_CODE + '-' + CM24_DESC) AS CM24_DESC FROM CM24", "CM24");
                    lookupDV3 = GetDataView("SELECT '' AS CM12_CODE, 'ALL' AS CM12_DESC FROM CM12 UNION SELECT CM12_CODE, CM12_DESC FROM CM12", "CM12");
                    fieldslist.Add("CM23A_CUSTTYPE|1|CD11");
                    fieldslist.Add("CM23A_SERV|1|CD05");
                    fieldslist.Add("CM23A_CODE|1|CM12");
                    fieldslist.Add("CM23A_GLNU|1|CM24");
                    lookupDVs.Add(lookupDV);
                    lookupDVs.Add(lookupDV1);
                    lookupDVs.Add(lookupDV2);
                    lookupDVs.Add(lookupDV3);
                    break;
                case "CM23C":
                    codedesc = "Misc. Transaction Revenue";
                    lookupDV = GetDataView("SELECT '' AS CD11_CODE, 'ALL' AS CD11_DESC FROM CD11 UNION SELECT CD11_CODE, CD11_DESC FROM CD11", "CD11");
                    lookupDV1 = GetDataView("SELECT '' AS CD05_CODE, 'ALL' AS CD05_DESC FROM CD05 UNION SELECT CD05_CODE, CD05_DESC FROM CD05", "CD05");
                    lookupDV2 = GetDataView("SELECT CM24_CODE, (CM24_CODE + '-' + CM24_DESC) AS CM24_DESC FROM CM24", "CM24");
                    lookupDV3 = GetDataView("SELECT '' AS MT00_CODE, 'ALL' AS MT00_DESC FROM MT00 UNION SELECT MT00_CODE, MT00_DESC FROM MT00", "MT00");
                    fieldslist.Add("CM23C_CUSTTYPE|1|CD11");
                    fieldslist.Add("CM23C_SERV|1|CD05");
                    fieldslist.Add("CM23C_CODE|1|MT00");
                    fieldslist.Add("CM23C_GLNU|1|CM24");
                    lookupDVs.Add(lookupDV);
                    lookupDVs.Add(lookupDV1);
                    lookupDVs.Add(lookupDV2);
                    lookupDVs.Add(lookupDV3);
                    break;
                case "CM23B":
                    codedesc = "Material Revenue";
                    lookupDV = GetDataView("SELECT '' AS CD11_CODE, 'ALL' AS CD11_DESC FROM CD11 UNION SELECT CD11_CODE, CD11_DESC FROM CD11", "CD11");
                    lookupDV1 = GetDataView("SELECT '' AS CD05_CODE, 'ALL' AS CD05_DESC FROM CD05 UNION SELECT CD05_CODE, CD05_DESC FROM CD05", "CD05");
                    lookupDV2 = GetDataView("SELECT CM24_CODE, (CM24_CODE + '-' + CM24_DESC) AS CM24_DESC FROM CM24", "CM24");
                    lookupDV3 = GetDataView("SELECT '' AS LM04_CODE, 'ALL' AS LM04_DESC FROM LM04 UNION SELECT LM04_CODE, LM04_DESC FROM LM04", "LM04");
                    fieldslist.Add("CM23B_CUSTTYPE|1|CD11");
                    fieldslist.Add("CM23B_SERV|1|CD05");
                    fieldslist.Add("CM23B_CODE|1|LM04");
                    fieldslist.Add("CM23B_GLNU|1|CM24");
                    lookupDVs.Add(lookupDV);
                    lookupDVs.Add(lookupDV1);
                    lookupDVs.Add(lookupDV2);
                    lookupDVs.Add(lookupDV3);
                    break;
                case "TR01":
                    codedesc = "Vehicle";
                    desc = "_numb";
                    lookupDV = GetDataView("SELECT FC02_CODE, FC02_DESC FROM FC02", "FC02");
                    lookupDV1 = GetDataView("SELECT * FROM CD04", "CD04");
                    lookupDV2 = GetDataView("SELECT * FROM CD13", "CD13");
                    lookupDV3 = GetDataView("SELECT * FROM CD15", "CD15");
                    fieldslist.Add("TR01_TYPE|1|CD13");
                    fieldslist.Add("TR01_OUOM|1|CD04");
                    fieldslist.Add("TR01_CAPUOM|1|CD04");
                    fieldslist.Add("TR01_FTYPE|1|FC02");
                    fieldslist.Add("TR01_REACODE|1|CD15");
                    lookupDVs.Add(lookupDV);
                    lookupDVs.Add(lookupDV1);
                    lookupDVs.Add(lookupDV2);
                    lookupDVs.Add(lookupDV3);
                    if (_isnew)
                    {
                        fieldslist.Clear();
                    }
                    break;
                case "CD16":
                    codedesc = "Container Type";
                    lookupDV = GetDataView("SELECT * FROM CD04", "CD04");
                    fieldslist.Add("CD16_UOM|1|CD04");
                    lookupDVs.Add(lookupDV);
                    if (_isnew)
                    {
                        fieldslist.Clear();
                    }
                    break;
                case "RM04":
                    if (User.iHaulIt == (int)User.SoftwareType.Manage_iT)
                    {
                        codedesc = "Employee";
                    }
                    else
                    {
                        codedesc = "Driver/Helper";
                    }
                    desc = "_numb";
                    break;
                case "CD14":
                    codedesc = "Route Type";
                    // The id column is aliased to _code so the lookup follows the
                    // SOURCE_CODE/SOURCE_DESC naming.
                    lookupDV = GetDataView(@"select routesheets_id AS routesheets_code, routesheets_desc from MELTEREN_DATA.dbo.routesheets", "routesheets");
                    lookupDV1 = GetDataView("SELECT * FROM CD04", "CD04");
                    fieldslist.Add("CD14_DISTUOM|1|CD04");
                    fieldslist.Add("CD14_FUELUOM|1|CD04");
                    fieldslist.Add("CD14_WEIGHTUOM|1|CD04");
                    fieldslist.Add("CD14_VOLUOM|1|CD04");
                    fieldslist.Add("CD14_ROUTESHEETID|1|routesheets");
                    lookupDVs.Add(lookupDV);
                    lookupDVs.Add(lookupDV1);
                    if (_isnew)
                    {
                        fieldslist.Clear();
                    }
                    break;
                case "CD13":
                    codedesc = "Vehicle Type";
                    break;
                case "CD07":
                    codedesc = "Sales Rep.";
                    lookupDV = GetDataView("SELECT CD31P_CODE, CD31P_DESC FROM CD31P", "CD31P");
                    lookupDV1 = GetDataView("SELECT USER_CODE, (USER_LNAME + ', ' + USER_FNAME) AS USER_DESC FROM MELTEREN_DATA.dbo.[USER] order by USER_LNAME, USER_FNAME", "USER");
                    // CD07 looks up its own table for the manager, so this second copy is renamed
                    // CD072 to keep the lookup views apart by table name.
                    lookupDV2 = GetDataView("SELECT CD07_CODE AS CD072_CODE, CD07_DESC AS CD072_DESC FROM CD07", "CD072");
                    fieldslist.Add("CD07_COMMTYPE|1|CD31P");
                    fieldslist.Add("CD07_USERID|1|USER");
                    fieldslist.Add("CD07_MANAGEBY|1|CD072");
                    lookupDVs.Add(lookupDV);
                    lookupDVs.Add(lookupDV1);
                    lookupDVs.Add(lookupDV2);
                    if (_isnew)
                    {
                        fieldslist.Clear();
                    }
                    break;
                case "CM12":
                    codedesc = "Activity";
                    lookupDV = GetDataView("SELECT * FROM MELTEREN_DATA.dbo.defaultunit", "DEFAULTUNIT");
                    lookupDV1 = GetDataView("SELECT * FROM MELTEREN_DATA.dbo.invaction", "INVACTION");
                    fieldslist.Add("CM12_INVN|1|INVACTION");
                    fieldslist.Add("CM12_UNIT|1|DEFAULTUNIT");
                    lookupDVs.Add(lookupDV);
                    lookupDVs.Add(lookupDV1);
                    if (_isnew)
                    {
                        fieldslist.Clear();
                    }
                    break;
                case "CM20":
                    codedesc = "Tax Code";
                    lookupDV = GetDataView("select * from cd04", "CD04");
                    lookupDV1 = GetDataView(@"CREATE TABLE #TAXTYPE (TAXTYPE_CODE VARCHAR(2), [TAXTYPE_DESC] VARCHAR(50))
                                        INSERT INTO #TAXTYPE (TAXTYPE_CODE,[TAXTYPE_DESC]) VALUES ('P','Percentage')
                                        INSERT INTO #TAXTYPE (TAXTYPE_CODE,[TAXTYPE_DESC]) VALUES ('F','Flat Rate')
                                        SELECT * FROM #TAXTYPE", "TAXTYPE");
                    fieldslist.Add("CM20_UOM|1|CD04");
                    fieldslist.Add("CM20_TYPE|1|TAXTYPE");
                    lookupDVs.Add(lookupDV);
                    lookupDVs.Add(lookupDV1);
                    if (_isnew)
                    {
                        fieldslist.Clear();
                    }
                    break;
                case "CD17":
                    codedesc = "Billing Cycle";
                    lookupDV = GetDataView(@"CREATE TABLE #BILLTYPE (BILLTYPE_CODE VARCHAR(20), BILLTYPE_DESC VARCHAR(50))
                                        INSERT INTO #BILLTYPE (BILLTYPE_CODE,BILLTYPE_DESC) VALUES ('ADVANCE','Advance')
                                        INSERT INTO #BILLTYPE (BILLTYPE_CODE,BILLTYPE_DESC) VALUES ('ARREARS','Arrears')
                                        SELECT * FROM #BILLTYPE", "BILLTYPE");
                    lookupDV1 = GetDataView(@"CREATE TABLE #BILLUNIT (BILLUNIT_CODE VARCHAR(2), BILLUNIT_DESC VARCHAR(50))
                                        INSERT INTO #BILLUNIT (BILLUNIT_CODE,BILLUNIT_DESC) VALUES ('D','Day(s)')
                                        INSERT INTO #BILLUNIT (BILLUNIT_CODE,BILLUNIT_DESC) VALUES ('M','Month(s)')
                                        INSERT INTO #BILLUNIT (BILLUNIT_CODE,BILLUNIT_DESC) VALUES ('Y','Year(s)')
                                        SELECT * FROM #BILLUNIT", "BILLUNIT");
                    fieldslist.Add("CD17_TYPE|1|BILLTYPE");
                    fieldslist.Add("CD17_UNIT|1|BILLUNIT");
                    lookupDVs.Add(lookupDV);
                    lookupDVs.Add(lookupDV1);
                    if (_isnew)
                    {
                        fieldslist.Clear();
                    }
                    break;
                case "LF04":
                    codedesc = "Waste Generator";
                    break;
                case "LM06":
                    codedesc = "Unit Conversion Factor";
                    break;
                case "CD24":
                    codedesc = "Origins/Destinations";
                    DataSet ds = new DataSet();
                    Assembly asm = Assembly.LoadFrom("SysSecurity.dll");
                    // Origin types come from an XML resource and are copied into a temporary table
                    // so the lookup treats them like a database table named ORIGIN.
                    Stream sm = asm.GetManifestResourceStream("SysSecurity.CodeMaintenance.Codes.OriginType.xml");
                    ds.ReadXml(sm);
                    DataView dtdv = ds.Tables[0].DefaultView;
                    string sqlValue = @"CREATE TABLE #ORIGIN (ORIGIN_CODE VARCHAR(2), ORIGIN_DESC VARCHAR(50)) ";
                    foreach (DataRowView drv1 in dtdv)
                    {
                        sqlValue += "INSERT INTO #ORIGIN (ORIGIN_CODE,ORIGIN_DESC) VALUES ('" + drv1["CODE"].ToString() + "','"
                                      + drv1["DESC"].ToString() + "')";
                    }
                    sqlValue += @"SELECT * FROM #ORIGIN";
                    lookupDV = GetDataView(sqlValue, "ORIGIN");
                    fieldslist.Add("CD24_TYPE|1|ORIGIN");
                    lookupDVs.Add(lookupDV);

                    // A standard-unit lookup is added only outside one software type and only when
                    // the company has both units; its '' and 'W' rows both give the weight unit
                    // and 'V' gives the volume unit.
                    if (User.iHaulIt != (int)User.SoftwareType.Haul_iT)
                    {
                        TxCompany company = new TxCompany(User.strLoggedInCompanyCode);
                        if (company.StandardWeightUnit != ""
                            && company.StandardVolumeUnit != "")
                        {
                            string weightUnit = CommonUtility.CheckSingleQuotation(company.StandardWeightUnit ?? "");
                            string volumeUnit = CommonUtility.CheckSingleQuotation(company.StandardVolumeUnit ?? "");
                            string sqlValue2 = @"CREATE TABLE #STDUOM (STDUOM_CODE VARCHAR(2), STDUOM_DESC VARCHAR(50))
                                        INSERT INTO #STDUOM (STDUOM_CODE,STDUOM_DESC) VALUES ('','" + weightUnit + @"')
                                        INSERT INTO #STDUOM (STDUOM_CODE,STDUOM_DESC) VALUES ('W','" + weightUnit + @"')
                                        INSERT INTO #STDUOM (STDUOM_CODE,STDUOM_DESC) VALUES ('V','" + volumeUnit + @"')
                                        SELECT * FROM #STDUOM";
                            lookupDV1 = GetDataView(sqlValue2, "STDUOM");
                            fieldslist.Add("CD24_DMAXUOM|1|STDUOM");
                            lookupDVs.Add(lookupDV1);
                        }
                    }


                    if (_isnew)
                    {
                        fieldslist.Clear();
                    }
                    break;
                case "LM04":
                    codedesc = "Materials/Commodities";
                    lookupDV = GetDataView("SELECT * FROM CD04", "CD04");
                    fieldslist.Add("LM04_UOM|1|CD04");
                    lookupDVs.Add(lookupDV);

                    if (User.iHaulIt != (int)User.SoftwareType.Haul_iT)
                    {
                        TxCompany company = new TxCompany(User.strLoggedInCompanyCode);
                        if (company.StandardWeightUnit != ""
                    && company.StandardVolumeUnit != "")
                        {
                            string weightUnit = CommonUtility.CheckSingleQuotation(company.StandardWeightUnit ?? "");
                            string volumeUnit = CommonUtility.CheckSingleQuotation(company.StandardVolumeUnit ?? "");
                            string sqlValue2 = @"CREATE TABLE #STDUOM (STDUOM_CODE VARCHAR(2), STDUOM_DESC VARCHAR(50))
                                        INSERT INTO #STDUOM (STDUOM_CODE,STDUOM_DESC) VALUES ('','" + weightUnit + @"')
                                        INSERT INTO #STDUOM (STDUOM_CODE,STDUOM_DESC) VALUES ('W','" + weightUnit + @"')
                                        INSERT INTO #STDUOM (STDUOM_CODE,STDUOM_DESC) VALUES ('V','" + volumeUnit + @"')
                                        SELECT * FROM #STDUOM";
                            lookupDV1 = GetDataView(sqlValue2, "STDUOM");
                            fieldslist.Add("LM04_DMAXUOM|1|STDUOM");
                            lookupDVs.Add(lookupDV1);
                        }
                    }

                    if (_isnew)
                    {
                        fieldslist.Clear();
                    }
                    break;
                default:
                    codedesc = "";
                    return;
            }


            try
            {
                string desc1 = "";
                string desc2 = "";
                string ccstring = "";
                string ccstring2 = "";
                string fld = "";
                string[] valuearray;
                if (_isnew)
                {
                    mesg = "";
                    // Compound path, reached by tables whose fieldslist is not cleared for new
                    // records and holds more than one entry (CM23A to CM23D): each lookup field is
                    // described and the pieces are joined by dashes.
                    if (fieldslist.Count > 1)
                    {
                        foreach (string strfi in fieldslist)
                        {
                            string[] splits = strfi.Split('|');
                            fld = splits[0];
                            foreach (KeyValuePair<string, string> items in fields)
                            {
                                thefield = items.Key.ToUpper();
                                if (thefield == fld)
                                {
                                    foreach (DataView lookupDV001 in lookupDVs)
                                    {
                                        if (splits[2] == lookupDV001.Table.TableName)
                                        {
                                            valuearray = items.Value.Split('|');
                                            thevalue = valuearray[0];
                                            desc1 = "";
                                            CodeMaintLookUpTable(lookupDV001, lookupDV001.Table.TableName, thevalue, ref desc1);
                                            ccstring2 = ccstring2 + desc1 + "-";
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        // Every dictionary key not covered by fieldslist is appended as
                        // caption(value): "V|Cap" becomes "Cap(V)"; a value without '|' is
                        // appended as it stands.
                        foreach (string key in fields.Keys)
                        {
                            bool found = false;
                            foreach (string strfi in fieldslist)
                            {
                                string tmpfld = strfi.Split('|')[0];
                                if (key.ToUpper() == tmpfld.ToUpper())
                                {
                                    found = true;
                                }
                            }
                            if (!found)
                            {
                                try
                                {
                                    valuearray = fields[key].Split('|');
                                    string thervalue = valuearray[1] + "(" + valuearray[0] + ")";
                                    ccstring2 = ccstring2 + thervalue + "-";
                                }
                                catch { ccstring2 = ccstring2 + fields[key] + "-"; }
                            }
                        }
                        ccstring2 = ccstring2.Trim('-');
                        mesg = codedesc + ": '" + ccstring2 + "' was created. ";
                    }
                    else
                    {
                        // Per-table path. The naming key assigns mesg afresh rather than
                        // appending, so anything added before it is lost; the message is complete
                        // only when that key comes first in the dictionary.
                        foreach (KeyValuePair<string, string> items in fields)
                        {

                            // desc picks the naming column, for example "_numb" for TR01 and RM04
                            // and "_name" for SL01.
                            if ((tablename + desc).ToUpper() == items.Key.ToUpper())
                            {
                                valuearray = items.Value.Split('|');
                                mesg = codedesc + ": '" + valuearray[0] + "' was created. ";
                            }


                            if ((tablename + "_DESC").ToUpper() == items.Key.ToUpper())
                            {
                                valuearray = items.Value.Split('|');
                                // CD07's description column is logged as a name.
                                if (tablename == "CD07")
                                {
                                    mesg = mesg + "Name was set to '" + valuearray[0] + "'. ";
                                }
                                else
                                {
                                    mesg = mesg + "Description was set to '" + valuearray[0] + "'. ";
                                }
                            }

                            if (tablename.ToUpper() == "MT00")
                            {
                                if ((tablename + "_SURCHRG").ToUpper() == items.Key.ToUpper())
                                {
                                    valuearray = items.Value.Split('|');
                                    if (valuearray[0] != "")
                                    {
                                        // Surcharge values 1 and 2 add a type; 0 or any other
                                        // value adds nothing.
                                        if (valuearray[0] == "1")
                                        {
                                            mesg += "Type: 'Surcharge'";
                                        }
                                        if (valuearray[0] == "2")
                                        {
                                            mesg += "Type: 'Demurrage Surchage'";
                                        }
                                    }
                                }
                            }

                            if (tablename.ToUpper() == "LM04")
                            {
                                if ((tablename + "_UOM").ToUpper() == items.Key.ToUpper())
                                {
                                    valuearray = items.Value.Split('|');
                                    thefield = valuearray[0];
                                    desc1 = "";
                                    CodeMaintLookUpTable(lookupDV, lookupDV.Table.TableName, thefield, ref desc1);
                                    mesg = mesg + valuearray[1] + ": '" + desc1 + "'. ";
                                }
                                if ((tablename + "_DMAXUOM").ToUpper() == items.Key.ToUpper())
                                {
                                    valuearray = items.Value.Split('|');
                                    thefield = valuearray[0];
                                    desc1 = "";
                                    CodeMaintLookUpTable(lookupDV1, lookupDV1.Table.TableName, thefield, ref desc1);
                                    mesg = mesg + valuearray[1] + ": '" + desc1 + "'. ";
                                }
                                if ((tablename + "_DMAX").ToUpper() == items.Key.ToUpper())
                                {
                                    valuearray = items.Value.Split('|');
                                    thefield = valuearray[0];
                                    if (thefield != "")
                                    {
                                        // A value decimal.Parse rejects throws into the outer
                                        // catch and the whole creation message is dropped; zero or
                                        // negative maxima are left out.
                                        decimal dmax = decimal.Parse(thefield);
                                        if (dmax > 0)
                                        {
                                            mesg = mesg + valuearray[1] + ": '" + thefield + "'. ";
                                        }
                                    }
                                }
                            }

                            if (tablename.ToUpper() == "CD24")
                            {
                                if ((tablename + "_TYPE").ToUpper() == items.Key.ToUpper())
                                {
                                    valuearray = items.Value.Split('|');
                                    thefield = valuearray[0];
                                    desc1 = "";
                                    CodeMaintLookUpTable(lookupDV, lookupDV.Table.TableName, thefield, ref desc1);
                                    mesg = mesg + valuearray[1] + ": '" + desc1 + "'. ";
                                }
                                if ((tablename + "_DMAXUOM").ToUpper() == items.Key.ToUpper())
                                {
                                    valuearray = items.Value.Split('|');
                                    thefield = valuearray[0];
                                    desc1 = "";
                                    CodeMaintLookUpTable(lookupDV1, lookupDV1.Table.TableName, thefield, ref desc1);
                                    mesg = mesg + valuearray[1] + ": '" + desc1 + "'. ";
                                }
                                if ((tablename + "_DMAX").ToUpper() == items.Key.ToUpper())
                                {
                                    valuearray = items.Value.Split('|');
                                    thefield = valuearray[0];
                                    if (thefield != "")
                                    {
                                        decimal dmax = decimal.Parse(thefield);
                                        if (dmax > 0)
                                        {
                                            mesg = mesg + valuearray[1] + ": '" + thefield + "'. ";
                                        }
                                    }
                                }
                            }

                            if (tablename.ToUpper() == "LF04")
                            {
                                if ((tablename + "_NAME").ToUpper() == items.Key.ToUpper())
                                {
                                    valuearray = items.Value.Split('|');
                                    thefield = valuearray[0];
                                    mesg = mesg + valuearray[1] + ": '" + thefield + "'. ";
                                }
                            }

                            if (tablename.ToUpper() == "CM12")
                            {
                                if ((tablename + "_UNIT").ToUpper() == items.Key.ToUpper())
                                {
                                    valuearray = items.Value.Split('|');
                                    thefield = valuearray[0];
                                    desc1 = "";
                                    CodeMaintLookUpTable(lookupDV, lookupDV.Table.TableName, thefield, ref desc1);
                                    mesg = mesg + valuearray[1] + ": '" + desc1 + "'. ";
                                }
                                if ((tablename + "_RATE").ToUpper() == items.Key.ToUpper())
                                {
                                    valuearray = items.Value.Split('|');
                                    thefield = valuearray[0];
                                    mesg = mesg + valuearray[1] + ": '" + thefield + "'. ";
                                }
                            }

                            if (tablename.ToUpper() == "CD17")
                            {
                                if ((tablename + "_TYPE").ToUpper() == items.Key.ToUpper())
                                {
                                    valuearray = items.Value.Split('|');
                                    thefield = valuearray[0];
                                    desc1 = "";
                                    CodeMaintLookUpTable(lookupDV, lookupDV.Table.TableName, thefield, ref desc1);
                                    mesg = mesg + valuearray[1] + ": '" + desc1 + "'. ";
                                }
                                if ((tablename + "_DATE").ToUpper() == items.Key.ToUpper())
                                {
                                    valuearray = items.Value.Split('|');
                                    thefield = valuearray[0];
                                    // Keeps the text before the first space, dropping a time part;
                                    // a value with no space gives -1 here, Substring throws, and
                                    // nothing is logged.
                                    int i = thefield.IndexOf(" ");
                                    mesg = mesg + valuearray[1] + ": '" + thefield.Substring(0, i) + "'. ";
                                }
                            }

                            if (tablename.ToUpper() == "CM20")
                            {
                                if ((tablename + "_TYPE").ToUpper() == items.Key.ToUpper())
                                {
                                    valuearray = items.Value.Split('|');
                                    thefield = valuearray[0];
                                    desc1 = "";
                                    CodeMaintLookUpTable(lookupDV1, lookupDV1.Table.TableName, thefield, ref desc1);
                                    mesg = mesg + "Tax Type: '" + desc1 + "'. ";
                                }

                            }

                            if (tablename.ToUpper() == "TR01")
                            {
                                if ((tablename + "_TYPE").ToUpper() == items.Key.ToUpper())
                                {
                                    valuearray = items.Value.Split('|');
                                    thefield = valuearray[0];
                                    desc1 = "";
                                    CodeMaintLookUpTable(lookupDV2, lookupDV2.Table.TableName, thefield, ref desc1);
                                    mesg = mesg + "Type: '" + desc1 + "'. ";
                                }
                                if ((tablename + "_MI").ToUpper() == items.Key.ToUpper())
                                {
                                    valuearray = items.Value.Split('|');
                                    thefield = valuearray[0];
                                    desc1 = "";
                                    mesg = mesg + "Maintain-IT set to '" + thefield + "'.";
                                }
                            }

                            if (tablename.ToUpper() == "RM04")
                            {
                                if ((tablename + "_FNAM").ToUpper() == items.Key.ToUpper())
                                {
                                    valuearray = items.Value.Split('|');
                                    thefield = valuearray[0];
                                    if (User.iHaulIt == (int)User.SoftwareType.Manage_iT)
                                    {
                                        mesg = mesg + "Employee Name: '" + thefield + " ";
                                    }
                                    else
                                    {
                                        mesg = mesg + "Driver Name: '" + thefield + " ";
                                    }
                                }
                                if ((tablename + "_LNAM").ToUpper() == items.Key.ToUpper())
                                {
                                    valuearray = items.Value.Split('|');
                                    thefield = valuearray[0];
                                    mesg = mesg + thefield + "'. ";
                                }
                                if ((tablename + "_MECH").ToUpper() == items.Key.ToUpper())
                                {
                                    valuearray = items.Value.Split('|');
                                    thefield = valuearray[0];
                                    desc1 = "";
                                    mesg = mesg + "Maintain-IT Staff set to '" + thefield + "'.";
                                }
                            }
                        }
                    }
                    if (mesg != "")
                    {
                        TxLog.WriteEventLog(TxLog.LogTypes.CodeMaintenance, mesg);
                    }
                }
                else //is update
                {
                    // Update path: compares the row's Original values with the dictionary, column
                    // by column, in myTable's column order.
                    DataRow dr = myTable.DefaultView[index].Row;
                    for (int l = 0; l < dr.Table.Columns.Count; l++)
                    {
                        thefield = myTable.Columns[l].ColumnName.ToUpper();
                        foreach (KeyValuePair<string, string> items in fields)
                        {

                            if (thefield.ToUpper() == items.Key.ToString().ToUpper())
                            {
                                valuearray = items.Value.Split('|');
                                // The Original text is trimmed before comparing but the new value
                                // is not, so spaces around the stored value alone are not a
                                // change.
                                if (dr[thefield, DataRowVersion.Original].ToString().Trim() != valuearray[0])
                                {
                                    mesg = "";
                                    // The caption from the value text becomes the column name in
                                    // the message.
                                    columntitle = valuearray[1];
                                    //first check if changed value is a lookup table field, then reference to the lookup table.
                                    //Otherwise, do date formatting, and for compound fields, log them in combination form.
                                    if (thefield == "CM20_TYPE" || thefield == "CM20_UOM" || thefield == "CD07_COMMTYPE" || thefield == "CD07_USERID"
                                        || thefield == "CD07_MANAGEBY" || thefield == "CD17_TYPE" || thefield == "CD17_UNIT"
                                        || thefield == "CM12_INVN" || thefield == "CM12_UNIT" || thefield == "CD14_DISTUOM"
                                        || thefield == "CD14_FUELUOM" || thefield == "CD14_WEIGHTUOM" || thefield == "CD14_VOLUOM"
                                        || thefield == "CD14_ROUTESHEETID" || thefield == "TR01_TYPE" || thefield == "TR01_OUOM" || thefield == "TR01_CAPUOM"
                                        || thefield == "TR01_FTYPE" || thefield == "TR01_REACODE" || thefield == "CM23D_CUSTTYPE" || thefield == "CM23D_SERV"
                                        || thefield == "CM23D_CODE" || thefield == "CM23D_GLNU" || thefield == "CM23C_CUSTTYPE" || thefield == "CM23C_SERV"
                                        || thefield == "CM23C_CODE" || thefield == "CM23C_GLNU" || thefield == "CM23B_CUSTTYPE" || thefield == "CM23B_SERV"
                                        || thefield == "CM23B_CODE" || thefield == "CM23B_GLNU" || thefield == "CM23A_CUSTTYPE" || thefield == "CM23A_SERV"
                                        || thefield == "CM23A_CODE" || thefield == "CM23A_GLNU" || thefield == "CD16_UOM" || thefield == "MT00_SURCHRG"
                                        || thefield == "LM04_UOM" || thefield == "CD24_TYPE" || thefield == "LM04_DMAXUOM" || thefield == "CD24_DMAXUOM" || thefield == "SY05_SORTORDER")
                                    {
                                        // Columns in the list above are described through their
                                        // lookup view; the list must stay in step with the
                                        // fieldslist entries, since a column listed there without
                                        // a matching entry gets empty descriptions.
                                        thevalue = dr[thefield, DataRowVersion.Original].ToString();
                                        ccstring2 = valuearray[0];
                                        desc1 = "";
                                        desc2 = "";
                                        foreach (string strf in fieldslist)
                                        {
                                            string[] splits = strf.Split('|');
                                            if (thefield == splits[0])
                                            {
                                                foreach (DataView lookupDV001 in lookupDVs)
                                                {
                                                    if (splits[2] == lookupDV001.Table.TableName)
                                                    {
                                                        CodeMaintLookUpTable(lookupDV001, lookupDV001.Table.TableName, thevalue, ccstring2, ref desc1, ref desc2);
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        // CM23A to CM23D rows have no single naming column, so
                                        // they are named by their described fields joined with
                                        // dashes.
                                        if (tablename == "CM23D" || tablename == "CM23C" || tablename == "CM23B" || tablename == "CM23A")
                                        {
                                            ccstring = GetLogCompoundDesc(dr, fieldslist, lookupDVs, DataRowVersion.Original);
                                        }
                                        else
                                        {
                                            ccstring = dr[tablename + desc, DataRowVersion.Original].ToString();
                                        }
                                        WriteToLog(codedesc, ccstring, columntitle, desc1, desc2);
                                        mesg = "";
                                    }
                                    else
                                    {
                                        desc1 = dr[thefield, DataRowVersion.Original].ToString();
                                        desc2 = valuearray[0].ToString();
                                        // Date columns are compared in MM/dd/yyyy form, so a
                                        // DateTime and a new text naming the same day compare
                                        // equal; other types compare as raw text.
                                        FormatField(dr, thefield, ref desc1, ref desc2, DataRowVersion.Original);
                                        if (tablename == "CM23D" || tablename == "CM23C" || tablename == "CM23B" || tablename == "CM23A")
                                        {
                                            ccstring = GetLogCompoundDesc(dr, fieldslist, lookupDVs, DataRowVersion.Original);
                                        }
                                        else
                                        {
                                            ccstring = dr[tablename + desc, DataRowVersion.Original].ToString();
                                        }
                                        // The name gets caption(value) appended for every
                                        // non-lookup key in the dictionary, the changed one
                                        // included.
                                        foreach (string thefld in fields.Keys)
                                        {
                                            bool found = false;
                                            foreach (string strfi in fieldslist)
                                            {
                                                string tmpfld = strfi.Split('|')[0];
                                                if (thefld.ToUpper() == tmpfld.ToUpper())
                                                {
                                                    found = true;
                                                }
                                            }
                                            if (!found)
                                            {
                                                try
                                                {
                                                    valuearray = fields[thefld].Split('|');
                                                    string thervalue = valuearray[1] + "(" + valuearray[0] + ")";
                                                    ccstring = ccstring + "-" + thervalue;
                                                }
                                                catch { ccstring = ccstring + "-" + fields[thefld]; }
                                            }
                                        }
                                        // A difference that disappears after formatting writes
                                        // nothing.
                                        if (desc1 != desc2)
                                        {
                                            WriteToLog(codedesc, ccstring, columntitle, desc1, desc2);
                                        }
                                        mesg = "";
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch { }

        }

        /// <summary>
        /// For DateTime or DBNull columns, sets _desc1 to the stored value as MM/dd/yyyy (empty for
        /// DBNull) and _desc2 to its own text parsed and reformatted the same way. If that text
        /// does not parse, the method returns and leaves both references unchanged; for other
        /// column types nothing changes.
        /// </summary>
        private void FormatField(DataRow dr, string colname, ref string _desc1, ref string _desc2, DataRowVersion drver)
        {
            string desc1 = "";
            string desc2 = "";
            Type type = null;

            type = dr[colname, drver].GetType();
            if (type.Name.Equals("DateTime") || type.Name.Equals("DBNull"))
            {
                if (dr[colname, drver] != DBNull.Value)
                {
                    desc1 = String.Format("{0:MM/dd/yyyy}", dr[colname, drver]);
                }
                if (_desc2 != "")
                {
                    try
                    {
                        desc2 = String.Format("{0:MM/dd/yyyy}", Convert.ToDateTime(_desc2));
                    }
                    catch
                    {
                        return;
                    }
                }
                _desc1 = desc1;
                _desc2 = desc2;
            }
        }

        /// <summary>
        /// Reformats _desc1 as MM/dd/yyyy only when the stored value is a DateTime; DBNull and
        /// other types keep the text the caller passed.
        /// </summary>
        private void FormatField(DataRow dr, string colname, ref string _desc1, DataRowVersion drver)
        {
            string desc1 = "";
            Type type = null;

            type = dr[colname, drver].GetType();
            if (type.Name.Equals("DateTime"))
            {
                desc1 = String.Format("{0:MM/dd/yyyy}", dr[colname, drver]);
                _desc1 = desc1;
            }
        }


        /// <summary>
        /// Logs the pending changes in a cost sub-grid dv for the record at view index row of
        /// txdgCodeList. The record is named by the Original value of myTable's _numb column, or
        /// AppCode when that is "0". Only EC01 and TC01 set the date column that names each cost
        /// row; for any other table that name stays empty and reading the column throws into the
        /// catch, ending the logging.
        /// </summary>
        public void CodeMaintCostLog(string AppCode, DataView dv, TxInterface.TxDataGrid txtcostlist, int row)
        {
            // Nothing is logged when the DataSet behind dv has no pending changes.
            if (dv.DataViewManager.DataSet.HasChanges())
            {

                try
                {
                    string mesg = "";
                    string desc1 = "";
                    string desc2 = "";
                    string codedesc = "";
                    string locatecode = "";
                    string dedesc = "";
                    string thefield = "";
                    string columntitle = "";

                    if (row < 0)
                    {
                        return;
                    }

                    DataRowView drv = ((DataView)txdgCodeList.DataSource)[row];
                    string thecode = drv.Row[myTable.TableName + "_numb", DataRowVersion.Original].ToString();
                    if (thecode.Equals("0"))
                    {
                        thecode = AppCode;
                    }

                    switch (dv.Table.TableName)
                    {
                        case "EC01":
                            if (User.iHaulIt == (int)User.SoftwareType.Manage_iT)
                            {
                                dedesc = "Employee: '" + thecode + "', Cost Effective Date ";
                            }
                            else
                            {
                                dedesc = "Driver/Helper: '" + thecode + "', Cost Effective Date ";
                            }
                            locatecode = dv.Table.TableName + "_EFFD";
                            break;
                        case "TC01":
                            dedesc = "Vehicle: '" + thecode + "', Cost Effective Date ";
                            locatecode = dv.Table.TableName + "_EFFD";
                            break;
                    }

                    // Each row is handled by its state: Added rows are logged as created, Modified
                    // rows per changed column, Deleted rows as deleted; unchanged rows write
                    // nothing.
                    foreach (DataRow dr in dv.Table.Rows)
                    {
                        mesg = "";
                        if (dr.RowState != DataRowState.Deleted)
                        {
                            if (dr.RowState == DataRowState.Added)
                            {
                                // Blank costs are read as 0.00, and a new row whose two costs are
                                // both zero is not logged.
                                desc1 = dr[dv.Table.TableName + "_CST1", DataRowVersion.Current].ToString();
                                if (desc1.Length == 0)
                                {
                                    desc1 = "0.00";
                                }
                                desc2 = dr[dv.Table.TableName + "_CST2", DataRowVersion.Current].ToString();
                                if (desc2.Length == 0)
                                {
                                    desc2 = "0.00";
                                }
                                if (decimal.Parse(desc1) != 0 || decimal.Parse(desc2) != 0)
                                {
                                    codedesc = dr[locatecode, DataRowVersion.Current].ToString();
                                    desc2 = "";
                                    FormatField(dr, locatecode, ref codedesc, ref desc2, DataRowVersion.Current);
                                    mesg = dedesc + " " + codedesc + ",";
                                    mesg = mesg + "Hourly Cost 1: $" + dr[dv.Table.TableName + "_CST1", DataRowVersion.Current].ToString() + ", ";
                                    mesg = mesg + "Hourly Cost 2: $" + dr[dv.Table.TableName + "_CST2", DataRowVersion.Current].ToString();
                                    if (mesg != "")
                                    {
                                        mesg += " was created. ";
                                        TxLog.WriteEventLog(TxLog.LogTypes.CodeMaintenance, mesg);
                                    }
                                }
                            }
                            if (dr.RowState == DataRowState.Modified)
                            {
                                mesg = "";
                                for (int l = 0; l < dv.Table.Columns.Count; l++)
                                {
                                    thefield = dv.Table.Columns[l].ColumnName.ToString();

                                    // Versions are compared as text; the caption comes from the
                                    // matching column in txtcostlist and stays empty when the
                                    // column is not shown there, though the line is still written.
                                    if (dr[thefield, DataRowVersion.Current].ToString() != dr[thefield, DataRowVersion.Original].ToString())
                                    {
                                        columntitle = "";
                                        for (int k = 0; k < txtcostlist.TableStyles[0].GridColumnStyles.Count; k++)
                                        {
                                            if (thefield.ToUpper() == txtcostlist.TableStyles[0].GridColumnStyles[k].MappingName.ToUpper())
                                            {
                                                columntitle = txtcostlist.TableStyles[0].GridColumnStyles[k].HeaderText;
                                                break;
                                            }
                                        }
                                        codedesc = dr[locatecode, DataRowVersion.Original].ToString();
                                        desc2 = "";
                                        FormatField(dr, locatecode, ref codedesc, ref desc2, DataRowVersion.Original);
                                        mesg = dedesc + " " + codedesc;
                                        // When the changed column is the effective date itself,
                                        // both versions are formatted as MM/dd/yyyy before being
                                        // logged.
                                        if (thefield != locatecode)
                                        {
                                            mesg = mesg + ", " + columntitle + " changed from '" + dr[thefield, DataRowVersion.Original].ToString() + "' to '" + dr[thefield, DataRowVersion.Current].ToString() + "'";
                                        }
                                        else
                                        {
                                            desc1 = dr[thefield, DataRowVersion.Original].ToString();
                                            desc2 = "";
                                            FormatField(dr, thefield, ref desc1, ref desc2, DataRowVersion.Original);
                                            mesg = mesg + ", " + columntitle + " changed from '" + desc1;
                                            desc1 = dr[thefield, DataRowVersion.Current].ToString();
                                            desc2 = "";
                                            FormatField(dr, thefield, ref desc1, ref desc2, DataRowVersion.Current);
                                            mesg = mesg + "' to '" + desc1 + "'";
                                        }

                                        TxLog.WriteEventLog(TxLog.LogTypes.CodeMaintenance, mesg);
                                    }

                                }
                            }
                        }
                        else
                        { //deleted

                            // Deleted rows expose only their Original version, so the date is read
                            // from it.
                            codedesc = dr[locatecode, DataRowVersion.Original].ToString();
                            desc2 = "";
                            FormatField(dr, locatecode, ref codedesc, ref desc2, DataRowVersion.Original);
                            mesg = dedesc + " " + codedesc;
                            mesg += " was deleted. ";
                            TxLog.WriteEventLog(TxLog.LogTypes.CodeMaintenance, mesg);
                        }
                    }
                }
                catch { }
            }


        }

        /// <summary>
        /// Logs a change in the ticked entries of a checklist for the record CodeID. The table is
        /// chosen by myTable's name, not the tablename argument, which only gives the code column
        /// (tablename+"_code"). The message reads from the ticked codes of _backup to those of
        /// _taxgrid, so passing the pre-edit copy as _backup gives an old-to-new message, with
        /// "None" for an empty list. For a table not in the switch the flag column name is empty,
        /// the read throws and the catch drops the message.
        /// </summary>
        public void CodeMaintAppTaxLog(string tablename, string CodeID, DataView _taxgrid, DataView _backup)
        {
            bool changed = false;
            string olddesc = "";
            string newdesc = "";
            string code = "";
            string temptext = "";
            string tmpfld = "";
            string TextCapt = "Applicable Taxes";
            int i = 0;

            try
            {
                switch (myTable.TableName.ToUpper())
                {
                    case "CD24":
                        temptext = "Origins/Destinations";
                        tmpfld = tablename + "_used";
                        break;
                    case "LM04":
                        temptext = "Materials/Commodities";
                        tmpfld = tablename + "_used";
                        break;
                    case "MT00":
                        temptext = "Misc. Transaction";
                        tmpfld = tablename + "_used";
                        break;
                    case "CD09":
                        temptext = "Tax Jurisdiction";
                        tmpfld = tablename + "_used";
                        break;
                    case "CM12":
                        temptext = "Activity";
                        tmpfld = tablename + "_used";
                        break;
                    case "CD14":
                        temptext = "Route Type";
                        tmpfld = "grouped";
                        TextCapt = "Applicable Service Types";
                        break;
                    case "CD13":
                        temptext = "Vehicle Type";
                        tmpfld = "grouped";
                        TextCapt = "Applicable Route Types";
                        break;
                    case "CD16":
                        temptext = "Container Type";
                        TextCapt = "Applicable Service Types";
                        tmpfld = "grouped";
                        break;
                    case "CD05":
                        temptext = "Service Type";
                        tmpfld = "grouped";
                        TextCapt = "Applicable Route Types";
                        break;


                }
                // The lists are compared as text, so the same codes in a different order count as
                // a change: ticks A,B in the backup and A,C in the grid give "changed from 'A,B'
                // to 'A,C'".
                foreach (DataRowView _drv in _backup)
                {

                    if ((bool)_drv[tmpfld])
                    {
                        string prefix = i > 0 ? "," : "";
                        newdesc = newdesc + prefix + _drv[tablename + "_code"].ToString();
                        i++;
                    }
                }

                i = 0;
                foreach (DataRowView _drv in _taxgrid)
                {
                    if ((bool)_drv[tmpfld])
                    {
                        string prefix = i > 0 ? "," : "";
                        olddesc = olddesc + prefix + _drv[tablename + "_code"].ToString();
                        i++;
                    }
                }

                if (newdesc != olddesc)
                {
                    changed = true;
                }

                // The comparison above is made before empty lists become "None", so two empty
                // lists count as unchanged.
                if (newdesc.Length == 0)
                {
                    newdesc = "None";
                }

                if (olddesc.Length == 0)
                {
                    olddesc = "None";
                }

                if (changed)
                {
                    code = temptext + ": '" + CodeID + "', " + TextCapt + " changed from '" + newdesc + "' to '" + olddesc + "'";
                    TxLog.WriteEventLog(TxLog.LogTypes.CodeMaintenance, code);
                }
            }
            catch { }
        }

        /// <summary>
        /// Same comparison as CodeMaintAppTaxLog for reporting groups: rows are ticked in the
        /// include column and named by groupname, and only CD24 and LM04 are handled.
        /// </summary>
        public void CodeMaintRepGrpLog(string tablename, string CodeID, DataView _taxgrid, DataView _backup)
        {
            bool changed = false;
            string olddesc = "";
            string newdesc = "";
            string code = "";
            string temptext = "";
            string tmpfld = "";
            string TextCapt = "Reporting Groups";
            int i = 0;

            try
            {
                switch (myTable.TableName.ToUpper())
                {
                    case "CD24":
                        temptext = "Origins/Destinations";
                        tmpfld = "include";
                        break;
                    case "LM04":
                        temptext = "Materials/Commodities";
                        tmpfld = "include";
                        break;
                }
                foreach (DataRowView _drv in _backup)
                {
                    if ((bool)_drv[tmpfld])
                    {
                        string prefix = i > 0 ? "," : "";
                        newdesc = newdesc + prefix + _drv["groupname"].ToString();
                        i++;
                    }
                }

                i = 0;
                foreach (DataRowView _drv in _taxgrid)
                {
                    if ((bool)_drv[tmpfld])
                    {
                        string prefix = i > 0 ? "," : "";
                        olddesc = olddesc + prefix + _drv["groupname"].ToString();
                        i++;
                    }
                }

                if (newdesc != olddesc)
                {
                    changed = true;
                }

                if (newdesc.Length == 0)
                {
                    newdesc = "None";
                }

                if (olddesc.Length == 0)
                {
                    olddesc = "None";
                }

                if (changed)
                {
                    code = temptext + ": '" + CodeID + "', " + TextCapt + " changed from '" + newdesc + "' to '" + olddesc + "'";
                    TxLog.WriteEventLog(TxLog.LogTypes.CodeMaintenance, code);
                }
            }
            catch { }
        }

        /// <summary>
        /// Finds descriptions for an old and a new code in dv001, which must have LookUPTable_CODE
        /// and LookUPTable_DESC columns. Sorting by the code column is what lets FindRows search
        /// it. A blank value is still searched for the listed tables, whose views include a '' row
        /// meaning "ALL"; for other tables it yields an empty description. The first matching row
        /// wins, and no match gives an empty string.
        /// </summary>
        private void CodeMaintLookUpTable(DataView dv001, string LookUPTable, string origvalue, string currentvalue, ref string _desc1, ref string _desc2)
        {
            string desc2 = "";
            string temptext = "";
            string furthercode = "";
            string subtext = "";
            furthercode = origvalue;
            subtext = currentvalue;
            temptext = "";
            desc2 = "";

            dv001.Sort = LookUPTable + "_CODE";
            if ((furthercode != "") || (LookUPTable == "CD02") || (LookUPTable == "CD11") || (LookUPTable == "CD05") || (LookUPTable == "CM20")
                || (LookUPTable == "MT00") || (LookUPTable == "CM12") || (LookUPTable == "LM04"))
            {
                DataRowView[] foundRows;
                foundRows = dv001.FindRows(furthercode);
                if (foundRows.Length > 0)
                {
                    temptext = foundRows[0][LookUPTable + "_DESC"].ToString();
                }
            }
            else
            {
                temptext = "";
            }

            if ((subtext != "") || (LookUPTable == "CD02") || (LookUPTable == "CD11") || (LookUPTable == "CD05") || (LookUPTable == "CM20")
                || (LookUPTable == "MT00") || (LookUPTable == "CM12") || (LookUPTable == "LM04"))
            {
                DataRowView[] foundRows;
                foundRows = dv001.FindRows(subtext);
                if (foundRows.Length > 0)
                {
                    desc2 = foundRows[0][LookUPTable + "_DESC"].ToString();
                }
            }
            else
            {
                desc2 = "";
            }
            _desc1 = temptext;
            _desc2 = desc2;
        }

        /// <summary>
        /// Single-value form of the lookup above; the sort is set only when a search is made, and a
        /// blank value for an unlisted table returns an empty description without touching the
        /// view.
        /// </summary>
        private void CodeMaintLookUpTable(DataView dv001, string LookUPTable, string currentvalue, ref string _desc1)
        {
            string temptext = "";
            string subtext = "";
            subtext = currentvalue;
            temptext = "";

            if ((subtext != "") || (LookUPTable == "CD02") || (LookUPTable == "CD11") || (LookUPTable == "CD05") || (LookUPTable == "CM20")
                || (LookUPTable == "MT00") || (LookUPTable == "CM12") || (LookUPTable == "LM04"))
            {
                dv001.Sort = LookUPTable + "_CODE";
                DataRowView[] foundRows;
                foundRows = dv001.FindRows(subtext);
                if (foundRows.Length > 0)
                {
                    temptext = foundRows[0][LookUPTable + "_DESC"].ToString();
                }
            }
            else
            {
                temptext = "";
            }
            _desc1 = temptext;
        }

        /// <summary>
        /// Writes one line in the form "Caption: 'name', Column changed from 'old' to 'new'".
        /// </summary>
        private void WriteToLog(string _applabel, string _appValue, string _coldesc, string _changefrom, string _changeto)
        {
            string mesg = "";
            mesg = _applabel + ": '" + _appValue + "', " + _coldesc + " changed from '" + _changefrom + "' to '" + _changeto + "'";
            TxLog.WriteEventLog(TxLog.LogTypes.CodeMaintenance, mesg);
        }

        /// <summary>
        /// Names a row by joining its described field values with dashes. A non-empty UniqueField
        /// is returned as the name instead, and a null row or an empty field or view list gives an
        /// empty string. Kind-1 fields are described through their lookup view; other values are
        /// shown as MM/dd/yyyy when Convert.ToDateTime accepts them and as they stand otherwise.
        /// </summary>
        private string GetLogCompoundDesc(DataRowView drv, ArrayList ar, ArrayList ardv, DataRowVersion drvVer, string UniqueField)
        {
            string strDesc = "";
            string temptext = "";
            string value = "";
            string returnvalue = "";
            if (drv == null)
            {
                return returnvalue;
            }
            if (UniqueField != "")
            {
                return returnvalue = UniqueField;
            }
            if ((ar.Count == 0) || (ardv.Count == 0))
            {
                return returnvalue;
            }
            foreach (string strf in ar)
            {
                string[] splits = strf.Split('|');
                value = drv.Row[splits[0], drvVer].ToString();
                if (splits[1] == "1")
                {
                    foreach (DataView dv002 in ardv)
                    {
                        if (dv002.Table.TableName == splits[2])
                        {
                            CodeMaintLookUpTable(dv002, dv002.Table.TableName, value, ref temptext);
                            break;
                        }
                    }
                }
                else
                {
                    try
                    {
                        Convert.ToDateTime(value);
                        temptext = String.Format("{0:MM/dd/yyyy}", Convert.ToDateTime(value));
                    }
                    catch
                    {
                        temptext = value;
                    }
                }
                strDesc = strDesc + temptext + "-";
            }
            strDesc = strDesc.Trim('-');
            return returnvalue = strDesc;
        }

        /// <summary>
        /// DataRow version of the method above without UniqueField: with CUSTTYPE blank (looked up
        /// as "ALL") and SERV looked up as "D1", the result begins "ALL-D1", and the joined text
        /// has dashes trimmed from both ends.
        /// </summary>
        private string GetLogCompoundDesc(DataRow drv, ArrayList ar, ArrayList ardv, DataRowVersion drvVer)
        {
            string strDesc = "";
            string temptext = "";
            string value = "";
            string returnvalue = "";
            if (drv == null || ar.Count == 0 || ardv.Count == 0)
            {
                return returnvalue;
            }
            foreach (string strf in ar)
            {
                string[] splits = strf.Split('|');
                value = drv[splits[0], drvVer].ToString();
                if (splits[1] == "1")
                {
                    foreach (DataView dv002 in ardv)
                    {
                        if (dv002.Table.TableName == splits[2])
                        {
                            CodeMaintLookUpTable(dv002, dv002.Table.TableName, value, ref temptext);
                            break;
                        }
                    }
                }
                else
                {
                    try
                    {
                        Convert.ToDateTime(value);
                        temptext = String.Format("{0:MM/dd/yyyy}", Convert.ToDateTime(value));
                    }
                    catch
                    {
                        temptext = value;
                    }
                }
                strDesc = strDesc + temptext + "-";
            }
            strDesc = strDesc.Trim('-');
            return returnvalue = strDesc;
        }
        #region File Permission

        /// <summary>
        /// Decides whether the grid opens read-only. For any software type but one the answer is
        /// false; for that type, tables listed here map to a fixed transfer-process number, and the
        /// table is read-only when txComp.HasTransferEditAccess refuses that number. Unlisted
        /// tables keep -1 and are never read-only.
        /// </summary>
        public bool IsReadOnly(string tablename)
        {
            if (User.iHaulIt != (int)User.SoftwareType.Weigh_iT)
            {
                return false;
            }

            int ntranproc = -1;
            switch (tablename.ToUpper())
            {
                case "MELTEREN_DATA.DBO.CCCODES":
                case "CD03":
                case "CD07":
                case "CD09":
                case "CD11":
                case "CD12":
                case "CD21":
                case "CD31":
                case "CM20":
                    ntranproc = 1;
                    break;
                case "CD13":
                    ntranproc = 2;
                    break;
                case "TR02LF":
                    ntranproc = 3;
                    break;
                case "CD24":
                case "CM21E":
                    ntranproc = 4;
                    break;
                case "CD02":
                    ntranproc = 8;
                    break;
                case "CD23":
                    ntranproc = 11;
                    break;
                case "CD28":
                    ntranproc = 12;
                    break;
                case "CD27":
                    ntranproc = 13;
                    break;
                case "CD04":
                case "LM06":
                    ntranproc = 16;
                    break;
                case "CD53":
                    ntranproc = 19;
                    break;
                default:
                    ntranproc = -1;
                    break;
            }

            if (ntranproc != -1 && !txComp.HasTransferEditAccess(ntranproc))
            {
                return true;
            }
            return false;
        }
        #endregion
        /// <summary>
        /// Logs the pending edits of myTable after UpdateDB commits: one line per changed column
        /// shown in the grid for each Modified row, and one creation line per Added row. It returns
        /// at once when the DataSet has no changes or the table is not in the switch. Deleted rows
        /// are not in the DefaultView, so deletions are not logged here.
        /// </summary>
        public void CodeMaintLog(string tablename)
        {
            string mesg = "";
            string codedesc = "";
            string columntitle = "";
            string label = "";
            string desc = "_code";
            DataView lookupDV = null;
            DataView lookupDV1 = null;
            ArrayList fields = new ArrayList();
            ArrayList lookupDVs = new ArrayList();

            #region Whether log are it
            // HasChanges is true only while edits have not been accepted, so this must run before
            // anything accepts the changes or reloads the table, as UpdateDB's call does.
            if (!myTable.DefaultView.DataViewManager.DataSet.HasChanges())
            {
                return;
            }
            tablename = tablename.ToUpper();
            #endregion

            #region Whilst need log, the code descrption run in following
            switch (tablename)
            {
                case "CD38":
                    codedesc = "Part Location";
                    break;
                case "CD47":
                    codedesc = "Inventory Adjustment Reason";
                    break;
                case "CD44":
                    codedesc = "Subsystem";
                    break;
                case "CD46":
                    codedesc = "Part Type";
                    break;
                case "CD49":
                    codedesc = "Void Reason";
                    break;
                case "CD48":
                    codedesc = "Job Status";
                    break;
                case "CD43":
                    codedesc = "Severity Code";
                    break;
                case "CD37":
                    codedesc = "Labor Type";
                    break;
                case "CD41":
                    codedesc = "Repair Site";
                    break;
                case "CD40":
                    codedesc = "Repair Reason";
                    break;
                case "CD39":
                    codedesc = "Repair Priority";
                    break;
                case "CD51":
                    codedesc = "Cost Category";
                    break;
                case "LM09":
                    codedesc = "Import Ticket Code";
                    lookupDV = GetDataView("SELECT LM01_DSTE AS LM01_CODE, LM01_NAME AS LM01_DESC from LM01", "LM01");
                    fields.Add("LM09_CODE|0|LM01");
                    fields.Add("LM09_WFACILITY|0|LM01");
                    fields.Add("LM09_CUST|0|LM01");
                    fields.Add("LM09_FACILITY|1|LM01");
                    lookupDVs.Add(lookupDV);
                    break;
                case "CD21":
                    codedesc = "Credit Card Payment";
                    desc = "_pmt";
                    lookupDV = GetDataView(@"SELECT CCCODES_CODE, CCCODES_DESC, CCCODES_ACTIVE FROM MELTEREN_DATA.dbo.CCCODES order by CCCODES_ACTIVE desc, CCCODES_DESC", "CCCODES");
                    lookupDV1 = GetDataView("Select cd02_code, cd02_desc from cd02 where cd02_type = 'P'", "CD02");
                    fields.Add("CD21_CODE|1|CCCODES");
                    fields.Add("CD21_PMT|1|CD02");
                    lookupDVs.Add(lookupDV);
                    lookupDVs.Add(lookupDV1);
                    break;
                case "CD15":
                    codedesc = "Unusable Reason";
                    break;
                case "CD05":
                    codedesc = "Service Type";
                    lookupDV = GetDataView("SELECT LM04_CODE, LM04_DESC from LM04 ", "LM04");
                    lookupDV1 = GetDataView("SELECT * FROM CD04", "CD04");
                    fields.Add("CD05_MATL|1|LM04");
                    fields.Add("CD05_UOM|1|CD04");
                    lookupDVs.Add(lookupDV);
                    lookupDVs.Add(lookupDV1);
                    break;
                case "RM06":
                    codedesc = "Map Name";
                    break;
                case "CD34P":
                    codedesc = "Contract Status";
                    lookupDV = GetDataView("SELECT PROFILE_ID AS PROFILE_CODE, PROFILE_NAME AS PROFILE_DESC FROM MELTEREN_DATA.dbo.[PROFILE] order by PROFILE_NAME asc", "PROFILE");
                    lookupDV1 = GetDataViewBySql("SELECT USER_CODE, (USER_LNAME + ', ' + USER_FNAME) AS USER_DESC FROM MELTEREN_DATA.dbo.[USER] order by USER_LNAME, USER_FNAME", "USER");
                    fields.Add("CD34P_PROFID|1|PROFILE");
                    fields.Add("CD34P_USER|1|USER");
                    lookupDVs.Add(lookupDV);
                    lookupDVs.Add(lookupDV1);
                    break;
                case "FC01":
                    codedesc = "Fuel Cost";
                    desc = "_type";
                    lookupDV = GetDataView("SELECT FC02_CODE, FC02_DESC FROM FC02 ", "FC02");
                    lookupDV1 = GetDataView("SELECT * FROM CD04", "CD04");
                    fields.Add("FC01_TYPE|1|FC02");
                    fields.Add("FC01_UOM|1|CD04");
                    fields.Add("FC01_DATE|0|");
                    lookupDVs.Add(lookupDV);
                    lookupDVs.Add(lookupDV1);
                    break;
                case "CM14":
                    codedesc = "Activity Group Invoice";
                    desc = "_serv";
                    lookupDV = GetDataView("select * from cd05", "CD05");
                    lookupDV1 = GetDataView("select * from cm12", "CM12");
                    fields.Add("CM14_SERV|1|CD05");
                    fields.Add("CM14_ACTV|1|CM12");
                    lookupDVs.Add(lookupDV);
                    lookupDVs.Add(lookupDV1);
                    break;
                case "CM14A":
                    codedesc = "Material Group Invoice";
                    desc = "_serv";
                    lookupDV = GetDataView("select * from cd05", "CD05");
                    lookupDV1 = GetDataView("select * from lm04", "LM04");
                    fields.Add("CM14A_SERV|1|CD05");
                    fields.Add("CM14A_MATL|1|LM04");
                    lookupDVs.Add(lookupDV);
                    lookupDVs.Add(lookupDV1);
                    break;
                case "BK01":
                    codedesc = "Broker";
                    desc = "_name";
                    break;
                case "CD01":
                    codedesc = "Business Type";
                    break;
                case "CD29":
                    codedesc = "Competitor";
                    break;
                case "CD31P":
                    codedesc = "Commission";
                    break;
                case "CD50":
                    codedesc = "Service Category";
                    break;
                case "CD10":
                    codedesc = "Mileage Jurisdiction";
                    break;
                case "CD22":
                    codedesc = "Downtime Reason";
                    break;
                case "FC02":
                    codedesc = "Fuel Type";
                    break;
                case "CD30":
                    codedesc = "Container Yard";
                    break;
                case "CD32":
                    codedesc = "Container Style";
                    break;
                case "IL00":
                    codedesc = "Inspection Item Group";
                    break;
                case "IL01":
                    codedesc = "Inspection Item";
                    break;
                case "CD04":
                    codedesc = "Unit of Measure";
                    lookupDV = GetDataView("SELECT * FROM MELTEREN_DATA.dbo.uomtype where uomtype_code<6", "UOMTYPE");
                    fields.Add("CD04_TYPE|1|UOMTYPE");
                    lookupDVs.Add(lookupDV);
                    break;
                case "CD11":
                    codedesc = "Customer Type";
                    break;
                case "CD07":
                    codedesc = "Sales Rep.";
                    break;
                case "CD03":
                    codedesc = "Stop/Suspend Reason";
                    break;
                case "CD12":
                    codedesc = "Change Reason";
                    break;
                case "CD31":
                    codedesc = "Exemption Reason ";
                    break;
                case "CD23":
                    codedesc = "Void Reason";
                    break;
                case "LM06":
                    codedesc = "Unit Conversion Factor";
                    desc = "_uom1";
                    lookupDV = GetDataView("SELECT * FROM CD04", "CD04");
                    fields.Add("LM06_UOM1|1|CD04");
                    fields.Add("LM06_UOM2|1|CD04");
                    lookupDVs.Add(lookupDV);
                    break;
                case "CM20":
                    codedesc = "Tax Code";
                    break;
                case "CD19":
                    codedesc = "Customer Issue Urgency";
                    break;
                case "CD18":
                    codedesc = "Customer Issue Type";
                    break;
                case "CD08":
                    codedesc = "Currency Code";
                    break;
                case "CD27":
                    codedesc = "Ticket Type";
                    break;
                case "CD52":
                    codedesc = "Collection Agent";
                    break;
                case "CM24":
                    codedesc = "General Ledger";
                    break;
                case "CD35":
                    codedesc = "Invoice Action";
                    break;
                case "CD28":
                    codedesc = "Scale Adjustment Reason";
                    break;
                case "CD26":
                    codedesc = "Special Waste Approval";
                    break;
                case "CD13":
                    codedesc = "Vehicle Type";
                    // label is reused here as the SQL text for a fixed meter-type list built with
                    // UNION.
                    label = @"SELECT 'None' as mtype_desc, 'N' as mtype_code union select 'Odometer' as mtype_desc, 'O' as mtype_code union
                                       select 'Engine Hours' as mtype_desc, 'H' as mtype_code union select 'Both' as mtype_desc, 'B' as mtype_code";
                    lookupDV = GetDataView(label, "MTYPE");
                    fields.Add("CD13_MTYPE|1|MTYPE");
                    lookupDVs.Add(lookupDV);
                    break;
                // For the credit-card table tablename is set to empty, so tablename+desc becomes
                // the plain CCCODES_CODE column, and the Added branch recognises the empty name.
                case "MELTEREN_DATA.DBO.CCCODES":
                    codedesc = "Credit Card Type";
                    desc = "CCCODES_CODE";
                    tablename = "";
                    break;
                // Only the suffixed names CD02_A and CD02_P are recognised; the suffix picks the
                // caption and is then dropped so column names become CD02_...
                case "CD02_A":
                    codedesc = "Adjustment Reason";
                    tablename = "CD02";
                    label = "SELECT SY03_CODE, SY03_NAME AS SY03_DESC FROM MELTEREN_DATA.dbo.SY03 WHERE SY03_NAT = 1";
                    lookupDV = GetDataView(label, "SY03");
                    fields.Add("CD02_NACOMP|1|SY03");
                    lookupDVs.Add(lookupDV);
                    break;
                case "CD02_P":
                    codedesc = "Payment Type";
                    tablename = "CD02";
                    break;
                case "CM23G":
                    codedesc = "Control Account";
                    desc = "_inte";
                    DataSet ds = new DataSet();
                    Assembly asm = Assembly.LoadFrom("SysSecurity.dll");
                    Stream sm = asm.GetManifestResourceStream("SysSecurity.CodeMaintenance.Codes.ReceivableType.xml");
                    ds.ReadXml(sm);
                    DataView dtdv = ds.Tables[0].DefaultView;
                    label = "CREATE TABLE #RTPE (RTPE_CODE VARCHAR(20), RTPE_DESC VARCHAR(50)) ";
                    foreach (DataRowView drv1 in dtdv)
                    {
                        label += "INSERT INTO #RTPE (RTPE_CODE,RTPE_DESC) VALUES ('" + drv1["CODE"].ToString() + "','" + drv1["DESC"].ToString() + "')";
                    }
                    label += "SELECT * FROM #RTPE";
                    lookupDV = GetDataView(label, "RTPE");

                    lookupDV1 = GetDataView("SELECT CM24_CODE, (CM24_CODE + '-' + CM24_DESC) AS CM24_DESC FROM CM24", "CM24");
                    fields.Add("CM23G_INTE|1|RTPE");
                    fields.Add("CM23G_GLNU|1|CM24");
                    lookupDVs.Add(lookupDV);
                    lookupDVs.Add(lookupDV1);
                    break;
                case "CM23E":
                    codedesc = "Cash";
                    lookupDV = GetDataView(@"select '' as cd02_code, 'ALL' as cd02_desc from cd02
                                        union
                                        Select cd02_code, cd02_desc from cd02 where cd02_type = 'P'
                                        ", "CD02");
                    lookupDV1 = GetDataView("SELECT CM24_CODE, (CM24_CODE + '-' + CM24_DESC) AS CM24_DESC FROM CM24", "CM24");
                    fields.Add("CM23E_CODE|1|CD02");
                    fields.Add("CM23E_GLNU|1|CM24");
                    lookupDVs.Add(lookupDV);
                    lookupDVs.Add(lookupDV1);
                    break;
                case "CM23F":
                    codedesc = "Account Adjustment";
                    lookupDV = GetDataView(@"select '' as cd02_code, 'ALL' as cd02_desc from cd02
                                        union
                                        Select cd02_code, cd02_desc from cd02 where cd02_type = 'A'
                                        ", "CD02");
                    lookupDV1 = GetDataView("SELECT CM24_CODE, (CM24_CODE + '-' + CM24_DESC) AS CM24_DESC FROM CM24", "CM24");
                    fields.Add("CM23F_CODE|1|CD02");
                    fields.Add("CM23F_GLNU|1|CM24");
                    lookupDVs.Add(lookupDV);
                    lookupDVs.Add(lookupDV1);
                    break;
                case "CD54":
                    codedesc = "Contract Category";
                    break;
                default:
                    codedesc = "";
                    return;
            }
            #endregion

            try
            {
                #region get all the values of each row and log it

                string desc1 = "";
                string desc2 = "";
                string codedesc1 = "";
                string codedesc2 = "";
                string ccstring = "";
                string fld = "";
                // Walks the DefaultView, which holds added and modified rows as well as unchanged
                // ones but not deleted ones.
                System.Collections.IEnumerator ie = myTable.DefaultView.GetEnumerator();
                while (ie.MoveNext())
                {
                    DataRowView drview = (DataRowView)ie.Current;
                    mesg = "";
                    desc1 = "";
                    desc2 = "";
                    codedesc1 = "";
                    codedesc2 = "";
                    ccstring = "";
                    // Only Modified and Added rows are logged; unchanged rows pass through.
                    if (drview.Row.RowState == DataRowState.Modified)
                    {
                        for (int l = 0; l < myTable.Columns.Count; l++)
                        {
                            fld = myTable.Columns[l].ColumnName.ToUpper();
                            // The upper-cased name still finds the column, since DataTable column
                            // lookup falls back to a case-insensitive match.
                            if (drview.Row[fld, DataRowVersion.Current].ToString().ToString() != drview.Row[fld, DataRowVersion.Original].ToString())
                            {
                                columntitle = "";
                                for (int k = 0; k < txdgCodeList.TableStyles[0].GridColumnStyles.Count; k++)
                                {
                                    if (fld.ToUpper() == txdgCodeList.TableStyles[0].GridColumnStyles[k].MappingName.ToUpper())
                                    {
                                        columntitle = txdgCodeList.TableStyles[0].GridColumnStyles[k].HeaderText;
                                        break;
                                    }
                                }
                                mesg = "";
                                // Columns with no column in the grid's first table style get no
                                // caption and are not logged.
                                if (columntitle != "")
                                {
                                    // Columns named here hold codes of another table and are
                                    // logged by description, using the matching fields entry and
                                    // lookup view.
                                    if (fld == "CD04_TYPE" || fld == "CD34P_PROFID" || fld == "CD34P_USER" || fld == "FC01_UOM" || fld == "FC01_TYPE"
                                        || fld == "LM06_UOM1" || fld == "LM06_UOM2" || fld == "CD05_MATL" || fld == "CD05_UOM" || fld == "LM09_FACILITY"
                                        || fld == "CD02_NACOMP" || fld == "CM14_SERV" || fld == "CM14_ACTV" || fld == "CM23G_GLNU" || fld == "CM23G_INTE"
                                        || fld == "CM23E_CODE" || fld == "CM23E_GLNU" || fld == "CM23F_CODE" || fld == "CM23F_GLNU" || fld == "CD21_CODE"
                                        || fld == "CD21_PMT" || fld == "CD13_MTYPE" || fld == "CM14A_SERV" || fld == "CM14A_MATL")
                                    {
                                        desc1 = drview.Row[fld, DataRowVersion.Original].ToString();
                                        desc2 = drview.Row[fld, DataRowVersion.Current].ToString();
                                        codedesc1 = "";
                                        codedesc2 = "";
                                        foreach (string strf in fields)
                                        {
                                            string[] splits = strf.Split('|');
                                            if (fld == splits[0])
                                            {
                                                foreach (DataView lookupDV001 in lookupDVs)
                                                {
                                                    if (splits[2] == lookupDV001.Table.TableName)
                                                    {
                                                        CodeMaintLookUpTable(lookupDV001, lookupDV001.Table.TableName, desc1, desc2, ref codedesc1, ref codedesc2);
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        // These tables have no single naming column, so the row is
                                        // named by its described fields; other tables use
                                        // tablename+desc.
                                        if (tablename == "FC01" || tablename == "LM06" || tablename == "LM09" || tablename == "CM14" || tablename == "CM14A" || tablename == "CM23G" || tablename == "CM23E" || tablename == "CM23F" || tablename == "CD21")
                                        {
                                            ccstring = GetLogCompoundDesc(drview.Row, fields, lookupDVs, DataRowVersion.Original);
                                        }
                                        else
                                        {
                                            ccstring = drview.Row[tablename + desc, DataRowVersion.Original].ToString();
                                        }
                                        WriteToLog(codedesc, ccstring, columntitle, codedesc1, codedesc2);
                                        mesg = "";
                                    }
                                    else
                                    {
                                        desc1 = drview.Row[fld, DataRowVersion.Original].ToString();
                                        // Date columns are compared in MM/dd/yyyy form; DBNull
                                        // stays empty text.
                                        FormatField(drview.Row, fld, ref desc1, DataRowVersion.Original);
                                        desc2 = drview.Row[fld, DataRowVersion.Current].ToString();
                                        FormatField(drview.Row, fld, ref desc2, DataRowVersion.Current);
                                        if (tablename == "FC01" || tablename == "LM06" || tablename == "LM09" || tablename == "CM14" || tablename == "CM14A" || tablename == "CM23G" || tablename == "CM23E" || tablename == "CM23F" || tablename == "CD21")
                                        {
                                            ccstring = GetLogCompoundDesc(drview.Row, fields, lookupDVs, DataRowVersion.Original);
                                        }
                                        else
                                        {
                                            ccstring = drview.Row[tablename + desc, DataRowVersion.Original].ToString();
                                        }
                                        WriteToLog(codedesc, ccstring, columntitle, desc1, desc2);
                                        mesg = "";
                                    }
                                }
                            }
                        }
                    }
                    else if (drview.Row.RowState == DataRowState.Added)
                    {
                        mesg = "";
                        // Creation messages use the Current version, since an added row has no
                        // Original one.
                        if (tablename == "FC01" || tablename == "LM06" || tablename == "LM09" || tablename == "CM14" || tablename == "CM14A" || tablename == "CM23G" || tablename == "CM23E" || tablename == "CM23F" || tablename == "CD21")
                        {
                            mesg = codedesc + ": '" + GetLogCompoundDesc(drview.Row, fields, lookupDVs, DataRowVersion.Current) + "' was created.";
                        }
                        else
                        {
                            // BK01 rows are logged by name alone.
                            if (tablename == "BK01")
                            {
                                mesg = codedesc + ": '" + drview.Row[tablename + desc, DataRowVersion.Current].ToString() + "' was created.";
                            }
                            else if (tablename == "") //CCCodes
                            {
                                // Credit-card rows: tablename is empty here, so desc alone names
                                // the code column.
                                mesg = codedesc + ": '" + drview.Row[tablename + desc, DataRowVersion.Current].ToString()
                                    + "' was created. Description was set to '" + drview.Row["CCCODES_DESC", DataRowVersion.Current].ToString() + "'";
                            }
                            else
                            {
                                mesg = codedesc + ": '" + drview.Row[tablename + desc, DataRowVersion.Current].ToString()
                                    + "' was created. Description was set to '" + drview.Row[tablename + "_desc", DataRowVersion.Current].ToString() + "'";
                            }
                        }
                        TxLog.WriteEventLog(TxLog.LogTypes.CodeMaintenance, mesg);
                    }
                }
                #endregion
            }
            catch
            {
            }
        }
    }
}
