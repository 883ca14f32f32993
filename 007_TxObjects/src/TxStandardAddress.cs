/*
 * Holds one address as plain strings, used as the result of address verification: two street
 * lines, city, state, zip, a validity code and three extra fields. Every field starts as an empty
 * string, and the six-argument constructor leaves Attn, CO and Other empty.
 */
namespace TxObjects
{
    public class TxStandardAddress
    {
        string _addressLine1 = "";
        string _addressLine2 = "";
        string _city = "";
        string _state = "";
        string _zipCode = "";
        string _valid = "";
        string _attention = "";
        string _co = "";
        string _other = "";

        public TxStandardAddress() { }

        public TxStandardAddress(string add1, string add2, string city, string state, string zipCode, string valid)
        {
            _addressLine1 = add1;
            _addressLine2 = add2;
            _city = city;
            _state = state;
            _zipCode = zipCode;
            _valid = valid;
        }

        public string AddressLine1
        {
            // Only the getter truncates, returning at most 40 characters, while the setter stores
            // the full text. Setting null makes this getter throw NullReferenceException.
            get { return _addressLine1.Length > 40 ? _addressLine1.Substring(0, 40) : _addressLine1; }
            set { _addressLine1 = value; }
        }

        public string AddressLine2
        {
            get { return _addressLine2.Length > 40 ? _addressLine2.Substring(0, 40) : _addressLine2; }
            set { _addressLine2 = value; }
        }

        public string City
        {
            get { return _city; }
            set { _city = value; }
        }

        public string State
        {
            get { return _state; }
            set { _state = value; }
        }

        public string ZipCode
        {
            get { return _zipCode; }
            set { _zipCode = value; }
        }

        /// <summary>
        /// TxAddVHelper upper-cases this code and treats "U" as invalid and "C" as corrected.
        /// </summary>
        public string Valid
        {
            get { return _valid; }
            set { _valid = value; }
        }

        public string Attn
        {
            get { return _attention; }
            set { _attention = value; }
        }

        public string CO
        {
            get { return _co; }
            set { _co = value; }
        }

        public string Other
        {
            get { return _other; }
            set { _other = value; }
        }
    }
}
