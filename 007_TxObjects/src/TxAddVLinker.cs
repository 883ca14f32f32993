/*
 * Loads an address-verification assembly at run time and forwards calls to it by reflection, and
 * separately checks the address-verification licence. LoadDll must succeed first, because it sets
 * aClassType and oTxAddressVerification, which every wrapper in the region uses; calling a wrapper
 * before that throws NullReferenceException. Each wrapper looks up its target method by name on
 * every call and invokes it on the one shared instance. Exceptions thrown inside the target reach
 * the caller wrapped in TargetInvocationException. CheckLicense combines an expiry date with a
 * per-company seat list stored encoded in the TRUXSYS table.
 */
using System;
using MelveZo;
using MelveZo.MessageDialogs;
using System.IO;
using System.Reflection;
using TxObjects;

namespace TxObjects
{
    static public class TxAddVLinker
    {
        public static object oTxAddressVerification = null;
        public static Type aClassType = null;
        /// <summary>
        /// This is built once when the type is initialized, no later than the first access to its
        /// static fields, from MelveZo.User connection settings, so those settings must be set by
        /// then.
        /// </summary>
        private static MelveZo.Database _m_dbData = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_DATA);

        static public bool LoadDll()
        {
            String dllName = "";
            string d = Directory.GetCurrentDirectory();

            DirectoryInfo dInfo = new DirectoryInfo(d);
            // Only the current working directory is searched, and exactly one match is required;
            // otherwise false is returned.
            FileInfo[] fInfo = dInfo.GetFiles("ADDRESSVERIFY.dll");
            if (fInfo.Length == 1)
            {
                dllName = fInfo[0].Name;
            }
            else
            {
                return false;
            }

            d = Directory.GetCurrentDirectory();

            Assembly myDLL;

            myDLL = Assembly.LoadFrom(d + @"\" + dllName);

            Type[] allClassType;

            allClassType = myDLL.GetTypes();

            foreach (Type oneClass in allClassType)
            {
                // The first type whose full name contains TxAddressVerification after position 0
                // is chosen, so a name that starts with it does not match. If none matches,
                // aClassType keeps its previous value, and on a first load
                // Activator.CreateInstance then throws.
                if (oneClass.ToString().IndexOf("TxAddressVerification") > 0)
                {
                    aClassType = oneClass;
                    break;
                }
            }

            oTxAddressVerification = Activator.CreateInstance(aClassType);

            return true;
        }

        #region

        static public bool OpenDatabase()
        {
            // A missing method name makes GetMethod return null and Invoke throw, and the cast
            // requires the target to return exactly a bool.
            MethodInfo myMethod = aClassType.GetMethod("OpenDatabase");

            return (bool)myMethod.Invoke(oTxAddressVerification, null);
        }

        static public void GetSetting(MelveZo.Database db)
        {
            MethodInfo myMethod = aClassType.GetMethod("GetSetting");

            object[] param = { db };
            myMethod.Invoke(oTxAddressVerification, param);
        }

        static public string testFormat()
        {
            MethodInfo myMethod = aClassType.GetMethod("testFormat");

            return (string)myMethod.Invoke(oTxAddressVerification, null);
        }

        static public TxStandardAddress formatAddress(string add1, string add2, string add3, string add4, string city, string state, string zipCode)
        {
            MethodInfo myMethod = aClassType.GetMethod("formatAddress");

            object[] param = { add1, add2, add3, add4, city, state, zipCode };
            // The cast only succeeds if the loaded assembly returns this assembly's own
            // TxStandardAddress type.
            return (TxStandardAddress)myMethod.Invoke(oTxAddressVerification, param);
        }

        static public bool CloseDatabase()
        {
            MethodInfo myMethod = aClassType.GetMethod("CloseDatabase");

            return (bool)myMethod.Invoke(oTxAddressVerification, null);
        }

        static public string getPartialPossibilities(string s)
        {
            MethodInfo myMethod = aClassType.GetMethod("getPartialPossibilities");

            object[] param = { s };
            return (string)myMethod.Invoke(oTxAddressVerification, param);
        }

        static public TxStandardAddress correctAddress(string add1, string add2, string city, string state, string zipCode)
        {
            MethodInfo myMethod = aClassType.GetMethod("correctAddress");

            object[] param = { add1, add2, city, state, zipCode };
            return (TxStandardAddress)myMethod.Invoke(oTxAddressVerification, param);
        }
        #endregion

        static public bool CheckLicense()
        {
            DateTime exp = TxObjects.Cryptography.DateKey.GetExpiryDate("AVDATEKEY");
            // An expiry date of today or later passes, and an earlier one fails. The message is
            // shown only when the year is above 1, so a default DateTime (year 1) fails silently.
            if (exp < DateTime.Today)
            {
                if (exp.Year > 1)
                {
                    TxMessageDialog.Show("The address verification licence has expired.  Please contact MELTEREN to have it extended.", "Licence Expired");
                }
                return false;
            }

            // The AVCOUNT row is created with an empty value if absent, so the scalar read finds a
            // row.
            string sqlStmt = @"
IF NOT EXISTS (select * from TRUXSYS where TRUXSYS_KEY='AVCOUNT')
BEGIN
	INSERT INTO TRUXSYS (TRUXSYS_KEY, TRUXSYS_VALUE) VALUES ('AVCOUNT', '')	
END
select TRUXSYS_VALUE from TRUXSYS where TRUXSYS_KEY='AVCOUNT'
";
            String sOnFile = (String)_m_dbData.ExecuteScalar(sqlStmt);
            // The empty value from a fresh row is used as it is, not decoded.
            if (sOnFile.Trim().Length > 0)
                sOnFile = TxObjects.Cryptography.Cryptography.Decode(sOnFile);

            String[] cc = sOnFile.Split(new char[] { ',' });

            foreach (String c in cc)
            {
                if (c.Equals(User.strLoggedInCompanyCode))
                {
                    return true;
                }
            }

            // A new company is added while the list has fewer entries than User.MaxAddVLicense; an
            // empty value splits into one blank entry and counts as none. With a maximum of 3,
            // "A,B" plus company C becomes "A,B,C", while "A,B,C" rejects company D.
            if (cc.Length < User.MaxAddVLicense || (cc.Length == 1 && cc[0].Trim().Length == 0))
            {
                string newValue = "";
                if (sOnFile.Trim().Length == 0)
                    newValue = User.strLoggedInCompanyCode;
                else
                    newValue = sOnFile + "," + User.strLoggedInCompanyCode;

                newValue = TxObjects.Cryptography.Cryptography.Encode(newValue);

                sqlStmt = @"UPDATE TRUXSYS SET TRUXSYS_VALUE='" + (newValue ?? "").Replace("'", "''") + "' WHERE TRUXSYS_KEY='AVCOUNT'";
                _m_dbData.ExcuteSqlNonQuery(sqlStmt);

                return true;
            }

            return false;
        }
    }
}
