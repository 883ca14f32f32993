using System;
using System.Data;
using System.Globalization;
using MelveZo;

namespace TxObjects.Cryptography
{
    /// <summary>
    /// Reads the licence values kept in MELTEREN_DATA..TRUXSYS: date keys (DATEKEY, ANDATEKEY,
    /// FMDATEKEY ...), which hold an encoded month "MMyyyy" and expire at the end of that month, and
    /// access values (MAXUSER, AN, FM, LIxxG ...), which hold a number encoded for their key.
    /// Nothing here makes a key; keys come from the licence service (TxLicense).
    /// </summary>
    public class DateKey
    {
        private const string _DATEKEY_PREFIX = "DATEKEY:";

        #region Date keys
        /// <summary>
        /// Expiry of the main Melteren licence (DATEKEY).
        /// </summary>
        public static DateTime GetExpiryDate()
        {
            return GetExpiryDate("DATEKEY");
        }

        /// <summary>
        /// The last day of the month held by the date key, or DateTime.MinValue when there is no
        /// usable key, so a missing key is an expired one.
        /// </summary>
        public static DateTime GetExpiryDate(string sKey)
        {
            string sMonth = ConvertDateKeyToDate(RetrieveSystemValue(sKey));
            DateTime dtMonth;
            if (!DateTime.TryParseExact(sMonth, "MMyyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out dtMonth))
                return DateTime.MinValue;

            return dtMonth.AddMonths(1).AddDays(-1);
        }

        /// <summary>
        /// Decodes a stored date key into its month "MMyyyy"; "" when the value is not a date key.
        /// </summary>
        public static string ConvertDateKeyToDate(string sDateKey)
        {
            string sValue = Cryptography.Decode(sDateKey);
            if (!sValue.StartsWith(_DATEKEY_PREFIX))
                return "";
            return sValue.Substring(_DATEKEY_PREFIX.Length);
        }

        /// <summary>
        /// Encodes a month "MMyyyy" received from the licence service for storing in TRUXSYS.
        /// </summary>
        public static string ConvertDateToDateKey(string sMonth)
        {
            return Cryptography.Encode(_DATEKEY_PREFIX + sMonth);
        }
        #endregion

        #region Access values
        /// <summary>
        /// The stored (encoded) TRUXSYS value for the key, "" when there is none.
        /// </summary>
        public static string RetrieveSystemValue(string sKey)
        {
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA, User.bUseSSPISecurity);
            DataView dv = db.GetDataView("SELECT TRUXSYS_VALUE FROM TRUXSYS WHERE TRUXSYS_KEY = '" + (sKey ?? "").Replace("'", "''") + "'", "TRUXSYS");
            if (dv.Count == 0 || dv[0]["TRUXSYS_VALUE"] == DBNull.Value)
                return "";
            return dv[0]["TRUXSYS_VALUE"].ToString();
        }

        /// <summary>
        /// The decoded access value for the key ("" when not set or not encoded for this key);
        /// with bYesNo a flag value is given as "Yes"/"No".
        /// </summary>
        public static string RetrieveSystemValue(string sKey, bool bYesNo)
        {
            string sValue = RetrieveSystemValue(sKey);
            if (sValue == "")
                return "";

            sValue = GetSystemKeyValue(sKey, sValue);
            if (bYesNo && sValue != "")
                return sValue == "1" ? "Yes" : "No";
            return sValue;
        }

        /// <summary>
        /// Decodes an access value; a value encoded for another key gives "".
        /// </summary>
        public static string GetSystemKeyValue(string sKey, string sEncodedValue)
        {
            string sValue = Cryptography.Decode(sEncodedValue);
            string sPrefix = (sKey ?? "").ToUpper() + ":";
            if (!sValue.StartsWith(sPrefix))
                return "";
            return sValue.Substring(sPrefix.Length);
        }

        /// <summary>
        /// Encodes an access value received from the licence service for its key.
        /// </summary>
        public static void EncodeSystemAccessValue(string sKey, string sValue, ref string sEncodedValue)
        {
            sEncodedValue = Cryptography.Encode((sKey ?? "").ToUpper() + ":" + sValue);
        }
        #endregion
    }
}
