using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;

namespace MelveZo
{
    /// <summary>
    /// Encrypts and decrypts transfer files (.trx) with AES. The key comes from the setting
    /// TransferFileKey, shared by the sites that exchange files. A .trx file holds the 16-byte IV
    /// followed by the encrypted data.
    /// </summary>
    public static class TxEncryption
    {
        private static readonly byte[] _salt = { 0x4D, 0x45, 0x4C, 0x54, 0x52, 0x58, 0x46, 0x4C };

        private static Aes _CreateAes()
        {
            Aes aes = Aes.Create();
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(ConfigurationManager.AppSettings["TransferFileKey"] ?? "", _salt, 10000))
                aes.Key = kdf.GetBytes(32);
            return aes;
        }

        /// <summary>
        /// Writes fileName + ".trx" and returns its path.
        /// </summary>
        public static string EncryptThisFile(string fileName)
        {
            string target = fileName + ".trx";
            using (Aes aes = _CreateAes())
            {
                aes.GenerateIV();
                using (FileStream output = File.Create(target))
                {
                    output.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    using (FileStream input = File.OpenRead(fileName))
                        input.CopyTo(crypto);
                }
            }
            return target;
        }

        /// <summary>
        /// Writes the decrypted file beside the .trx file (its name without ".trx") and returns its
        /// path.
        /// </summary>
        public static string DecryptThisFile(string fileName)
        {
            string target = fileName.EndsWith(".trx", StringComparison.OrdinalIgnoreCase) ? fileName.Substring(0, fileName.Length - 4) : fileName + ".dat";
            using (Aes aes = _CreateAes())
            using (FileStream input = File.OpenRead(fileName))
            {
                byte[] iv = new byte[16];
                if (input.Read(iv, 0, iv.Length) != iv.Length)
                    throw new InvalidDataException("The file " + fileName + " is not an encrypted transfer file.");
                aes.IV = iv;
                using (CryptoStream crypto = new CryptoStream(input, aes.CreateDecryptor(), CryptoStreamMode.Read))
                using (FileStream output = File.Create(target))
                    crypto.CopyTo(output);
            }
            return target;
        }
    }
}
