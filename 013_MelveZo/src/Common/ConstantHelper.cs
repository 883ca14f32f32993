using System;
using System.Data;
using System.IO;
using System.Reflection;

namespace MelveZo.Common
{
    /// <summary>
    /// Helper class to get constant value from xml
    /// </summary>
    public class ConstantHelper
    {
        /// <summary>
        /// Get constant table
        /// </summary>
        /// <param name="ConstantName">name of table in xml file</param>
        /// <returns>constant table from xml</returns>
        public static DataView readConstant(string ConstantName)
        {
            // Any failure, such as a missing resource or unknown table name, is swallowed and
            // returns null, so callers must check for null.
            try
            {
                DataSet logTypeSet = new DataSet();
                Assembly assy = Assembly.GetExecutingAssembly();
                // The resource name is the default namespace plus folder path plus file name;
                // moving or renaming Constants.xml breaks this lookup.
                Stream str = assy.GetManifestResourceStream("MelveZo.Common.Constants.xml");
                logTypeSet.ReadXml(str);
                // Tables are keyed by XML element name; an absent name gives null and the next
                // line's null reference lands in the catch.
                DataTable dtLogType = logTypeSet.Tables[ConstantName];
                return dtLogType.DefaultView;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Get LogType table
        /// </summary>
        /// <returns>log type constant values from xml</returns>
        public static DataView getLogType()
        {
            try
            {
                DataSet logTypeSet = new DataSet();
                Assembly assy = Assembly.GetExecutingAssembly();
                Stream str = assy.GetManifestResourceStream("MelveZo.TxLogging.LogType.xml");
                logTypeSet.ReadXml(str);
                // Takes the first table regardless of its name, so LogType.xml is expected to hold
                // one table.
                DataTable dtLogType = logTypeSet.Tables[0];
                return dtLogType.DefaultView;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
