/*
 * Holds the description of one SQL parameter — name, SqlDbType, length and an optional object
 * array — behind plain get/set properties that do no checking.
 */
using System.Data;

namespace MelveZo
{
    public class DataParameter
    {
        /// <summary>
        /// Stays null with the parameterless constructor; dp_type then has SqlDbType's zero value,
        /// BigInt, and dp_length is 0.
        /// </summary>
        private string dp_name = null;
        private SqlDbType dp_type;
        private int dp_length;
        private object[] dp_objArray;

        public DataParameter()
        {
        }

        public DataParameter(string strParamName, System.Data.SqlDbType type, int nParamLength, object[] objArray)
        {
            dp_name = strParamName;
            dp_type = type;
            dp_length = nParamLength;
            dp_objArray = objArray;
        }

        /// <summary>
        /// This constructor leaves the object array null.
        /// </summary>
        public DataParameter(string strParamName, System.Data.SqlDbType type, int nParamLength)
        {
            dp_name = strParamName;
            dp_type = type;
            dp_length = nParamLength;
            dp_objArray = null;
        }

        public string param_name
        {
            get { return dp_name; }
            set { dp_name = value; }
        }

        public SqlDbType param_type
        {
            get { return dp_type; }
            set { dp_type = value; }
        }

        public int param_length
        {
            get { return dp_length; }
            set { dp_length = value; }
        }

        /// <summary>
        /// Returns the array reference stored by the constructor or setter.
        /// </summary>
        public object[] param_objArray
        {
            get { return dp_objArray; }
            set { dp_objArray = value; }
        }
    }
}
