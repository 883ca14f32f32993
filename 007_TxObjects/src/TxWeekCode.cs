using System.Data;

using MelveZo;
using MelveZo.MessageDialogs;

namespace TxObjects
{
    /// <summary>
    /// Looks up week code descriptions from the shared WEEKCODE view, sorted by code so that Find
    /// can search it.
    /// </summary>
    public class TxWeekCode
    {
        DataView _dvWeekTable;

        public TxWeekCode()
        {
            _dvWeekTable = TxGlobalDataView.GetDataView("WEEKCODE", "", "WEEKCODE_CODE");

            _dvWeekTable.Sort = "WEEKCODE_CODE";
        }

        /// <summary>
        /// Returns an empty string for an unknown code.
        /// </summary>
        public string GetWeekDescription(string strCode)
        {
            // look up week code (use the one from the DB already stored in a DataView)
            int iRow = _dvWeekTable.Find(strCode);

            // return the found Code or no data
            if (iRow >= 0)
                return _dvWeekTable[iRow]["WEEKCODE_DESC"].ToString();

            return "";
        }

        /// <summary>
        /// Writes the week description into each row's WEEKCODE column, looked up from that row's
        /// CM05_WEEK code. The view must contain both columns.
        /// </summary>
        public void PopulateDataViewDescriptions(DataView dv)
        {
            foreach (DataRowView dr in dv)
            {
                dr["WEEKCODE"] = GetWeekDescription(dr["CM05_WEEK"].ToString());
            }
        }
    }
}
