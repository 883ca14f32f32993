/*
 * Exports tabular data to a new Excel workbook through COM interop, from three kinds of source: a
 * bare DataView, a DataView shown through a DataGridTableStyle, or a DataView shown through
 * DataGridView columns. Each method starts an Excel instance, adds a workbook and a sheet named
 * after the source table, writes headings into row 1 and data from row 2 down, then saves to the
 * given path and closes the workbook. Quit runs in finally, so the Excel instance is shut down
 * whether the export works or fails. The bool result reports success, and the two grid exports
 * also show a dialog on failure.
 */
#region

using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using TxException = MelveZo.ExceptionManagement.TxException;
using TxMessageDialog = MelveZo.MessageDialogs.TxMessageDialog;
using LaunchStatus = MelveZo.StatusDialog.LaunchStatus;

#endregion

namespace MelveZo
{
    /// <summary>
    /// Contains static methods which can be used across all application tiers.
    /// </summary>
    public static partial class CommonUtility
    {
        #region ExportToXLSX

        /// <summary>
        /// Call this method by creating a DataSet of all of the tables you want exported, and passing in
        /// dataset.Tables[n].DefaultView as the dvData parameter.
        /// </summary>
        /// <param name="dvData"></param>
        /// <param name="strFileName"></param>
        /// <param name="showmessage"></param>
        /// <returns></returns>
        public static bool ExportToXLSX(System.Data.DataView dvData, string strFileName, bool showmessage)
        {
            // An empty path returns false before Excel is started, so no instance is left to quit.
            if (strFileName.Length == 0)
            {
                return false;
            }
            // Creates the COM object from a fixed class ID and casts it to the Excel application
            // interface; everything below works through this one instance.
            Excel.Application _oExcel =
                (Excel.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
            try
            {
                Excel.Workbook _oWB = _oExcel.Workbooks.Add();
                Excel.Worksheet _oWS = _oWB.Sheets.Add();
                // Any exception from here on, including Excel refusing the table name as a sheet
                // name, lands in the catch and yields false.
                _oWS.Name = dvData.Table.TableName;
                // column headings
                for (int i = 0; i < dvData.Table.Columns.Count; i++)
                {
                    // Excel cells are 1-based, so column index i goes to sheet column i + 1.
                    _oWS.Cells[1, (i + 1)] = dvData.Table.Columns[i].ColumnName;
                }
                // rows
                for (int i = 0; i < dvData.Table.Rows.Count; i++)
                {
                    for (int j = 0; j < dvData.Table.Columns.Count; j++)
                    {
                        // The number format is chosen per column type and set cell by cell; a
                        // column whose type matches none of the four checks keeps Excel's default
                        // format.
                        if (dvData.Table.Columns[j].DataType == System.Type.GetType("System.Decimal"))
                        {
                            _oWS.Range[_oWS.Cells[i + 2, j + 1], _oWS.Cells[i + 2, j + 1]].NumberFormat = "#,##0.00_);[Red](#,##0.00)";
                        }
                        if (dvData.Table.Columns[j].DataType == System.Type.GetType("System.DateTime"))
                        {
                            _oWS.Range[_oWS.Cells[i + 2, j + 1], _oWS.Cells[i + 2, j + 1]].NumberFormat = "mm-d-yy h:mm:ss AM/PM";
                        }
                        if (dvData.Table.Columns[j].DataType == System.Type.GetType("System.String"))
                        {
                            _oWS.Range[_oWS.Cells[i + 2, j + 1], _oWS.Cells[i + 2, j + 1]].NumberFormat = "@";
                        }
                        if (dvData.Table.Columns[j].DataType == System.Type.GetType("System.Single"))
                        {
                            _oWS.Range[_oWS.Cells[i + 2, j + 1], _oWS.Cells[i + 2, j + 1]].NumberFormat = "0.00%";
                        }
                        // The value is written as text from ToString, shifted down one row for the
                        // headings: data row 0, column 0 lands in cell (2, 1). Rows are read from
                        // dvData.Table, not from the view, so a RowFilter or Sort on the view does
                        // not change what is exported.
                        _oWS.Cells[i + 2, (j + 1)] = dvData.Table.Rows[i].ItemArray[j].ToString();
                    }
                }
                // The range spans the heading row plus every data row; for 3 rows and 4 columns it
                // is A1:D4, and AutoFit is applied to those whole columns.
                _oWS.Range[_oWS.Cells[1, 1], _oWS.Cells[dvData.Table.Rows.Count + 1, dvData.Table.Columns.Count]].EntireColumn.AutoFit();
                // Missing.Value leaves each optional SaveAs argument at Excel's default, and
                // xlNoChange keeps the workbook's access mode.
                _oWB.SaveAs(strFileName, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, Excel.XlSaveAsAccessMode.xlNoChange, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                _oWB.Close(System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value); //Specify values for all arguments.
            }
            catch
            {
                // All exceptions are swallowed here without any message; the caller sees only
                // false.
                return false;
            }
            finally
            {
                // Runs after both the return true path and the return false in catch.
                _oExcel.Quit();
            }
            return true;
        }

        /// <summary>
        /// Headings come from the table style's column header texts, and values are looked up in
        /// each row by the column style's MappingName. Rows are taken from the view itself, so its
        /// filter and sort order decide what is exported.
        /// </summary>
        public static bool ExportGridToXlsx(System.Windows.Forms.DataGridTableStyle dgTableStyle, System.Data.DataView dvGridDataSource, string strFileName)
        {
            if (strFileName.Length == 0)
            {
                return false;
            }
            Excel.Application oExcel =
                (Excel.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
            try
            {
                Excel.Workbook oWB = oExcel.Workbooks.Add();
                Excel.Worksheet oWS = oWB.Sheets.Add();
                oWS.Name = dvGridDataSource.Table.TableName;
                int counter = 0;
                // The status object gets the message and the range 0 to the view's row count; it
                // is disposed when the block ends, before the workbook is saved.
                using (LaunchStatus status = new LaunchStatus("Creating Excel File " + strFileName + "...", 0, dvGridDataSource.Count))
                {
                    // column headings
                    int tableStyleColumnStylesCount = dgTableStyle.GridColumnStyles.Count;
                    for (var i = 0; i < tableStyleColumnStylesCount; i++)
                    {
                        // Column i of the table style becomes sheet column i + 1, which keeps
                        // headings aligned with the values written below.
                        oWS.Cells[1, (i + 1)] = dgTableStyle.GridColumnStyles[i].HeaderText;
                    }
                    // rows
                    for (var i = 0; i < dvGridDataSource.Count; i++)
                    {
                        // The counter reaches the view's row count on the last row, the top of the
                        // status range.
                        counter++;
                        status.Progress = counter;
                        for (var j = 0; j < tableStyleColumnStylesCount; j++)
                        {
                            // A MappingName not found in the view makes the row lookup throw,
                            // which ends the export in the catch with a dialog and false.
                            string mappingName = dgTableStyle.GridColumnStyles[j].MappingName;
                            string value = dvGridDataSource[i][mappingName].ToString();
                            oWS.Cells[i + 2, (j + 1)] = value;
                        }
                    }
                }
                // Saving happens only after every row is written and the status object is
                // disposed.
                oWB.SaveAs(strFileName, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, Excel.XlSaveAsAccessMode.xlNoChange, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                oWB.Close(System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value); //Specify values for all arguments.
            }
            catch
            {
                // Shows the failing path to the user; the exception itself is not reported.
                TxMessageDialog.Show("Failed to export to " + strFileName);
                return false;
            }
            finally
            {
                oExcel.Quit();
            }
            return true;
        }

        /// <summary>
        /// Columns are taken in the collection's enumeration order, and hidden ones are skipped
        /// unless includeInvisible is true. Values are looked up in each view row by the column's
        /// DataPropertyName.
        /// </summary>
        public static bool ExportDataGridViewToXlsx(DataGridViewColumnCollection dgvColumns, System.Data.DataView dvData, string strFileName, bool includeInvisible = false)
        {
            if (strFileName.Length == 0)
            {
                return false;
            }
            Excel.Application oExcel =
                (Excel.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
            try
            {
                Excel.Workbook oWB = oExcel.Workbooks.Add();
                Excel.Worksheet oWS = oWB.Sheets.Add();
                oWS.Name = dvData.Table.TableName;
                int counter = 0;
                using (LaunchStatus status = new LaunchStatus("Creating Excel File " + strFileName + "...", 0, dvData.Count))
                {
                    // column headings
                    int columnCounter = 0;
                    // columnCounter advances only for exported columns, so there are no empty
                    // sheet columns: with A visible, B hidden and C visible, C goes to sheet
                    // column 2 unless includeInvisible is set.
                    foreach (DataGridViewColumn c in dgvColumns)
                    {
                        if (includeInvisible)
                        {
                            columnCounter++;
                            oWS.Cells[1, columnCounter] = c.HeaderText;

                        }
                        else
                        {
                            if (c.Visible)
                            {
                                columnCounter++;
                                oWS.Cells[1, columnCounter] = c.HeaderText;
                            }
                        }
                    }
                    // rows
                    for (var i = 0; i < dvData.Count; i++)
                    {
                        counter++;
                        status.Progress = counter;

                        // Reset for each row so the same visibility test used for the headings
                        // puts every value under its heading.
                        columnCounter = 0;
                        foreach (DataGridViewColumn c in dgvColumns)
                        {
                            if (includeInvisible)
                            {
                                columnCounter++;
                                string mappingName = c.DataPropertyName;
                                // A DataPropertyName missing from the view makes this lookup throw
                                // and ends the export in the catch.
                                string value = dvData[i][mappingName].ToString();
                                oWS.Cells[i + 2, columnCounter] = value;

                            }
                            else
                            {
                                if (c.Visible)
                                {
                                    columnCounter++;
                                    string mappingName = c.DataPropertyName;
                                    string value = dvData[i][mappingName].ToString();
                                    oWS.Cells[i + 2, columnCounter] = value;
                                }
                            }
                        }

                    }
                }
                oWB.SaveAs(strFileName, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, Excel.XlSaveAsAccessMode.xlNoChange, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                oWB.Close(System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value); //Specify values for all arguments.
            }
            catch
            {
                // The catch covers failures at any step, from adding the workbook to saving and
                // closing it.
                TxMessageDialog.Show("Failed to export to " + strFileName);
                return false;
            }
            finally
            {
                // Quits the Excel instance on success and on failure; the workbook was already
                // closed if the save succeeded.
                oExcel.Quit();
            }
            return true;
        }

        #endregion
    }
}
