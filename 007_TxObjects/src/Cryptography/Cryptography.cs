using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TxObjects.Cryptography
{
    /// <summary>
    /// Reversible encoding of the values the program keeps in its tables (log ids, company
    /// passwords, licence counts). Encode is deterministic, so an encoded value can be searched for
    /// in SQL; Decode gives "" for a value that was not made by Encode.
    /// </summary>
    public class Cryptography
    {
        private static readonly byte[] _key = _DeriveKey("Melteren.TxObjects.Cryptography");

        public static string Encode(string sValue)
        {
            return _EncodeWith(sValue ?? "", _key);
        }

        public static string Decode(string sValue)
        {
            return _DecodeWith(sValue, _key);
        }

        /// <summary>
        /// Encrypts a number with the IV the caller sends along with it.
        /// </summary>
        public static byte[] EncryptToArray(int iValue, byte[] iv)
        {
            return _Transform(Encoding.UTF8.GetBytes(iValue.ToString()), _key, iv, true);
        }

        /// <summary>
        /// Decrypts a value stored with its IV (e.g. the notification mail server password).
        /// </summary>
        public static string DecryptFromArray(byte[] data, byte[] iv)
        {
            return Encoding.UTF8.GetString(_Transform(data, _key, iv, false));
        }

        internal static string _EncodeWith(string sValue, byte[] key)
        {
            return Convert.ToBase64String(_Transform(Encoding.UTF8.GetBytes(sValue), key, _FixedIV(key), true));
        }

        /// <summary>
        /// "" for an empty value or one that was not encoded with this key.
        /// </summary>
        internal static string _DecodeWith(string sEncoded, byte[] key)
        {
            if (string.IsNullOrEmpty(sEncoded))
                return "";
            try
            {
                return Encoding.UTF8.GetString(_Transform(Convert.FromBase64String(sEncoded), key, _FixedIV(key), false));
            }
            catch (FormatException) { return ""; }
            catch (CryptographicException) { return ""; }
        }

        internal static byte[] _DeriveKey(string sSeed)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return sha.ComputeHash(Encoding.UTF8.GetBytes(sSeed));
            }
        }

        internal static byte[] _FixedIV(byte[] key)
        {
            byte[] iv = new byte[16];
            using (MD5 md5 = MD5.Create())
            {
                Array.Copy(md5.ComputeHash(key), iv, 16);
            }
            return iv;
        }

        internal static byte[] _Transform(byte[] data, byte[] key, byte[] iv, bool bEncrypt)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                aes.IV = iv;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                using (ICryptoTransform t = bEncrypt ? aes.CreateEncryptor() : aes.CreateDecryptor())
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, t, CryptoStreamMode.Write))
                    {
                        cs.Write(data, 0, data.Length);
                    }
                    return ms.ToArray();
                }
            }
        }
    }

    /// <summary>
    /// Encoding of stored passwords (users, mail servers, merchants).
    /// </summary>
    public class UserPassword
    {
        private static readonly byte[] _key = Cryptography._DeriveKey("Melteren.TxObjects.UserPassword");

        public static string EncodeUserPassword(string sPassword)
        {
            return Cryptography._EncodeWith(sPassword ?? "", _key);
        }

        public static string DecodeUserPassword(string sEncoded)
        {
            return Cryptography._DecodeWith(sEncoded, _key);
        }

        /// <summary>
        /// True when the password matches the one stored (encoded) in [USER].USER_PASS for the user.
        /// </summary>
        public static bool ValidatePasswordForUser(string sPassword, string sUserId)
        {
            MelveZo.Database db = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_DATA, MelveZo.User.bUseSSPISecurity);
            System.Data.DataView dv = db.GetDataView("SELECT USER_PASS FROM [USER] WHERE USER_CODE = '" + (sUserId ?? "").Replace("'", "''") + "'", "USER");
            if (dv.Count != 1 || dv[0]["USER_PASS"] == DBNull.Value)
                return false;

            return DecodeUserPassword(dv[0]["USER_PASS"].ToString()) == (sPassword ?? "");
        }
    }

    /// <summary>
    /// Encoding of card, account, routing and licence numbers kept in CC02/CCLOG.
    /// </summary>
    public class CreditCard
    {
        private static readonly byte[] _key = Cryptography._DeriveKey("Melteren.TxObjects.CreditCard");

        public static string EncodeCardNumber(string sNumber)
        {
            if (sNumber == null)
                return null;
            return Cryptography._EncodeWith(sNumber, _key);
        }

        public static string DecodeCardNumber(string sEncoded)
        {
            return Cryptography._DecodeWith(sEncoded, _key);
        }
    }
}
