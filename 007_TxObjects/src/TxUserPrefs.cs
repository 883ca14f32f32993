/*
 * Saves and restores each user's grid column layout, width and position, in the USERPREFS table,
 * keyed by the current user id, a form name and the grid's Name. Each Save overload deletes the
 * stored rows for that key and inserts one row per column in a single batch, so a save replaces
 * the whole set. Each Load overload reads the rows into a DataView sorted on the column key and
 * sets widths. It then places saved columns at their stored position, fills the remaining slots
 * with the other columns in grid order, and clears and re-adds the columns. A database error shows
 * a dialog and returns false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using MelveZo;
using MelveZo.MessageDialogs;

namespace TxObjects
{
    public class TxUserPrefs
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b; null becomes an empty string, so a null name matches rows stored with an
        /// empty one.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        public static bool SaveTableSettings(string formName, DataGridView gridName)
        {
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA, true);


            // The delete and the inserts use the same three key values, so the inserts rebuild
            // exactly the set the delete removes.
            string sqlCommandDelete = string.Format("DELETE FROM USERPREFS WHERE ( USERPREFS_USER = '{0}' AND USERPREFS_FORM = '{1}' AND USERPREFS_DATAGRID = '{2}' )",
                                SqlEscape(User.strUserId), SqlEscape(formName), SqlEscape(gridName.Name));

            string sqlCommandInsert = "";
            // One INSERT per column, with values by position: user, form, grid, the column's
            // DataPropertyName, its DisplayIndex and its Width. With no columns only the delete
            // runs, which clears the saved layout.
            for (int i = 0; i < gridName.Columns.Count; i++)
            {
                DataGridViewColumn grdColumn = gridName.Columns[i];

                sqlCommandInsert += string.Format(" INSERT INTO USERPREFS VALUES ( '{0}', '{1}', '{2}', '{3}', {4}, {5} ) ; ",
                    SqlEscape(User.strUserId),
                    SqlEscape(formName),
                    SqlEscape(gridName.Name),
                    SqlEscape(grdColumn.DataPropertyName),
                    grdColumn.DisplayIndex,
                    grdColumn.Width);
            }

            try
            {
                // Delete and inserts go as one batch joined by semicolons; any exception is caught
                // here, shown as a dialog and reported as false instead of being thrown.
                db.ExcuteSqlNonQuery(sqlCommandDelete + " ; " + sqlCommandInsert);
            }
            catch
            {
                TxMessageDialog.Show("The table's column settings could not be saved to the database.", "Database Error");
                return false;
            }

            return true;
        }
        /// <summary>
        /// DataGrid version: reads columns from the first table style, so the grid must have at
        /// least one.
        /// </summary>
        public static bool SaveTableSettings(string formName, DataGrid gridName)
        {
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA, true);


            string sqlCommandDelete = string.Format("DELETE FROM USERPREFS WHERE ( USERPREFS_USER = '{0}' AND USERPREFS_FORM = '{1}' AND USERPREFS_DATAGRID = '{2}' )",
                                SqlEscape(User.strUserId), SqlEscape(formName), SqlEscape(gridName.Name));

            string sqlCommandInsert = "";
            for (int i = 0; i < gridName.TableStyles[0].GridColumnStyles.Count; i++)
            {
                DataGridColumnStyle grdColumn = gridName.TableStyles[0].GridColumnStyles[i];

                // Styles without a MappingName are skipped but still use up an index, since i
                // counts every style; e.g. styles A, unnamed, B save A at 0 and B at 2, leaving a
                // gap that a load fills with an unsaved column.
                if (grdColumn.MappingName.Length == 0)
                    continue;

                sqlCommandInsert += string.Format(" INSERT INTO USERPREFS VALUES ( '{0}', '{1}', '{2}', '{3}', {4}, {5} ) ; ",
                    SqlEscape(User.strUserId),
                    SqlEscape(formName),
                    SqlEscape(gridName.Name),
                    SqlEscape(grdColumn.MappingName),
                    i,
                    grdColumn.Width);
            }            

            try
            {
                db.ExcuteSqlNonQuery(sqlCommandDelete + " ; " + sqlCommandInsert);
            }
            catch
            {
                TxMessageDialog.Show("The table's column settings could not be saved to the database.", "Database Error");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Pairs with the DataGrid save overload; with no stored rows it returns false and leaves
        /// the grid untouched.
        /// </summary>
        public static bool LoadTableSettings(string formName, DataGrid gridName)
        {
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA, true);

            string sqlCommandSelect = string.Format("SELECT * FROM USERPREFS WHERE ( USERPREFS_USER = '{0}' AND USERPREFS_FORM = '{1}' AND USERPREFS_DATAGRID = '{2}' ) ",
                                SqlEscape(User.strUserId), SqlEscape(formName), SqlEscape(gridName.Name));

            DataView dvUserPrefs = new DataView();
            try
            {
                dvUserPrefs = db.GetDataView(sqlCommandSelect, "USERPREFS");
            }
            catch
            {
                TxMessageDialog.Show("The table's column settings could not loaded from the database.", "Database Error");
                return false;
            }

			// Set the sort at the end because as you add an item you can change the order of the columns messing the below process up
            dvUserPrefs.Sort = "USERPREFS_COLUMN";

            if (dvUserPrefs.Count > 0)
            {
                // arrays to sort col positions into
                DataGridColumnStyle[] sortedArray = new DataGridColumnStyle[gridName.TableStyles[0].GridColumnStyles.Count];
                DataGridColumnStyle[] unsortedArray = new DataGridColumnStyle[gridName.TableStyles[0].GridColumnStyles.Count];
                int unsortedArrayCounter = 0;

                // apply the user column and sort preferences
                foreach (DataGridColumnStyle gridColStyle in gridName.TableStyles[0].GridColumnStyles)
                {
                    // Find depends on the Sort set above and matches the MappingName against
                    // USERPREFS_COLUMN; the same lookup is repeated for each field read from the
                    // row.
                    if (dvUserPrefs.Find(gridColStyle.MappingName) >= 0)
                    {
                        gridColStyle.Width = (int)dvUserPrefs[dvUserPrefs.Find(gridColStyle.MappingName)]["USERPREFS_SIZE"];
                        // The stored location is used directly as an array index. A location outside
                        // the current columns fails the load, and two columns sharing
                        // one location overwrite each other.
                        int location = (int)dvUserPrefs[dvUserPrefs.Find(gridColStyle.MappingName)]["USERPREFS_LOCATION"];
                        // A false return here happens mid-loop: widths already set on earlier
                        // columns stay, but the column order is left as it was.
                        if (location < 0 || location >= sortedArray.Length)
                            return false;
                        sortedArray[location] = gridColStyle;
                    }
                    else
                    {
                        // Columns with no saved row fall back to width 75 and queue in grid order
                        // for the empty slots.
                        gridColStyle.Width = 75;
                        unsortedArray[unsortedArrayCounter] = gridColStyle;
                        unsortedArrayCounter++;
                    }
                }

                // sort the array and put it back into the grid
                foreach (DataGridColumnStyle unsortedColumn in unsortedArray)
                {
                    // Each unsaved column takes the first empty slot; e.g. four styles A, B, C, D
                    // with A saved at 2 and C at 0 give C, B, A, D.
                    if (unsortedColumn != null)
                        for (int i = 0; i < sortedArray.Length; i++)
                        {
                            if (sortedArray[i] == null)
                            {
                                sortedArray[i] = unsortedColumn;
                                break;
                            }
                        }
                }

                // The collection is rebuilt from the array, so the array's order becomes the
                // grid's column order.
                gridName.TableStyles[0].GridColumnStyles.Clear();
                gridName.TableStyles[0].GridColumnStyles.AddRange(sortedArray);

				return true;
            }

            // If we are here, the dataview was not populated.
			return false;
        }

        /// <summary>
        /// DataGridView version, paired with the DataGridView save, which stores DisplayIndex as
        /// the location.
        /// </summary>
        public static bool LoadTableSettings(string formName, DataGridView gridName)
        {
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA, true);

            string sqlCommandSelect = string.Format("SELECT * FROM USERPREFS WHERE ( USERPREFS_USER = '{0}' AND USERPREFS_FORM = '{1}' AND USERPREFS_DATAGRID = '{2}' ) ",
                                SqlEscape(User.strUserId), SqlEscape(formName), SqlEscape(gridName.Name));

            DataView dvUserPrefs = new DataView();
            try
            {
                dvUserPrefs = db.GetDataView(sqlCommandSelect, "USERPREFS");
            }
            catch
            {
                TxMessageDialog.Show("The table's column settings could not loaded from the database.", "Database Error");
                return false;
            }

            // A saved set whose row count differs from the current column count is ignored: false
            // is returned before any width or order changes, so the grid stays as it is.
            if (dvUserPrefs.Count != gridName.Columns.Count)
            {
                return false;
            }

            // Set the sort at the end because as you add an item you can change the order of the columns messing the below process up
            dvUserPrefs.Sort = "USERPREFS_COLUMN";

            if (dvUserPrefs.Count > 0)
            {
                // arrays to sort col positions into
                DataGridViewColumn[] sortedArray = new DataGridViewColumn[gridName.Columns.Count];
                DataGridViewColumn[] unsortedArray = new DataGridViewColumn[gridName.Columns.Count];
                int unsortedArrayCounter = 0;

                // apply the user column and sort preferences
                foreach (DataGridViewColumn gridColStyle in gridName.Columns)
                {
                    // Find matches on the sort key, USERPREFS_COLUMN, so columns sharing a
                    // DataPropertyName match one row; only the first of them takes its slot.
                    if (dvUserPrefs.Find(gridColStyle.DataPropertyName) >= 0)
                    {
                        gridColStyle.Width = (int)dvUserPrefs[dvUserPrefs.Find(gridColStyle.DataPropertyName)]["USERPREFS_SIZE"];

                        int tempValue = (int)dvUserPrefs[dvUserPrefs.Find(gridColStyle.DataPropertyName)]["USERPREFS_LOCATION"];

                        // If an earlier column already took this saved position, this one keeps
                        // its saved width but joins the unsaved queue for the next free slot.
                        if (sortedArray[tempValue] != null)
                        {
                            unsortedArray[unsortedArrayCounter] = gridColStyle;
                            unsortedArrayCounter++;
                            continue;
                        }

                        // The column gets its saved DisplayIndex and also the same slot in the
                        // array that is added back below.
                        gridColStyle.DisplayIndex = tempValue;

                        sortedArray[tempValue] = gridColStyle;
                    }
                    else
                    {
                        gridColStyle.Width = 75;
                        unsortedArray[unsortedArrayCounter] = gridColStyle;
                        unsortedArrayCounter++;
                    }
                }

                // sort the array and put it back into the grid
                foreach (DataGridViewColumn unsortedColumn in unsortedArray)
                {
                    if (unsortedColumn != null)
                        for (int i = 0; i < sortedArray.Length; i++)
                        {
                            if (sortedArray[i] == null)
                            {
                                sortedArray[i] = unsortedColumn;
                                break;
                            }
                        }
                }

                // Columns are removed and added back in array order.
                gridName.Columns.Clear();
                gridName.Columns.AddRange(sortedArray);

                return true;
            }

            // If we are here, the dataview was not populated.
            return false;
        }

        /// <summary>
        /// Overload of LoadTableSettings method that takes a boolean flag for using TableStyle's column order.
        /// </summary>
        /// <param name="formName"></param>
        /// <param name="gridName"></param>
        /// <param name="useTableStyleColumnOrder">Toggles whether TableStyle's column order is used or the DB values</param>
        /// <returns></returns>
        public static bool LoadTableSettings(string formName, DataGrid gridName, bool useTableStyleColumnOrder)
        {
            // Same as the two-argument DataGrid load unless the flag is set, in which case stored
            // widths apply but stored locations are ignored.
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA, true);

            string sqlCommandSelect = string.Format("SELECT * FROM USERPREFS WHERE ( USERPREFS_USER = '{0}' AND USERPREFS_FORM = '{1}' AND USERPREFS_DATAGRID = '{2}' ) ",
                                SqlEscape(User.strUserId), SqlEscape(formName), SqlEscape(gridName.Name));

            DataView dvUserPrefs = new DataView();
            try
            {
                dvUserPrefs = db.GetDataView(sqlCommandSelect, "USERPREFS");
            }
            catch
            {
                TxMessageDialog.Show("The table's column settings could not loaded from the database.", "Database Error");
                return false;
            }

            // Set the sort at the end because as you add an item you can change the order of the columns messing the below process up
            dvUserPrefs.Sort = "USERPREFS_COLUMN";

            if (dvUserPrefs.Count > 0)
            {
                // arrays to sort col positions into
                DataGridColumnStyle[] sortedArray = new DataGridColumnStyle[gridName.TableStyles[0].GridColumnStyles.Count];
                DataGridColumnStyle[] unsortedArray = new DataGridColumnStyle[gridName.TableStyles[0].GridColumnStyles.Count];
                int unsortedArrayCounter = 0;
                int tableStyleColumnIndexCounter = 0;

                // apply the user column and sort preferences
                foreach (DataGridColumnStyle gridColStyle in gridName.TableStyles[0].GridColumnStyles)
                {
                    if (dvUserPrefs.Find(gridColStyle.MappingName) >= 0)
                    {
                        gridColStyle.Width = (int)dvUserPrefs[dvUserPrefs.Find(gridColStyle.MappingName)]["USERPREFS_SIZE"];

                        // With the flag set, a saved column stays at its current index. Since the
                        // counter advances for every style, the empty slots are exactly the
                        // unsaved columns' indexes, so the fill below restores the original order
                        // and only widths change. E.g. A saved, B unsaved, C saved gives A, empty,
                        // C, then A, B, C.
                        if (useTableStyleColumnOrder)
                        {
                            sortedArray[tableStyleColumnIndexCounter] = gridColStyle;
                        }
                        else
                        {
                            int location = (int)dvUserPrefs[dvUserPrefs.Find(gridColStyle.MappingName)]["USERPREFS_LOCATION"];
                            if (location < 0 || location >= sortedArray.Length)
                                return false;
                            sortedArray[location] = gridColStyle;
                        }
                    }
                    else
                    {
                        gridColStyle.Width = 75;
                        unsortedArray[unsortedArrayCounter] = gridColStyle;
                        unsortedArrayCounter++;
                    }

                    // Advances for every style, matched or not, so it always equals the current
                    // style's index.
                    tableStyleColumnIndexCounter++;
                }

                // sort the array and put it back into the grid
                foreach (DataGridColumnStyle unsortedColumn in unsortedArray)
                {
                    if (unsortedColumn != null)
                        for (int i = 0; i < sortedArray.Length; i++)
                        {
                            if (sortedArray[i] == null)
                            {
                                sortedArray[i] = unsortedColumn;
                                break;
                            }
                        }
                }

                // The rebuilt array replaces all styles of the first table style in one step.
                gridName.TableStyles[0].GridColumnStyles.Clear();
                gridName.TableStyles[0].GridColumnStyles.AddRange(sortedArray);

                return true;
            }

            // If we are here, the dataview was not populated.
            return false;
        }
    }
}
