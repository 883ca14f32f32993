/*
 * Packs strings into "ciphertext_IV" tokens with AES under the shared EncryptionKey and unpacks
 * them again, and keeps one session token in the TOKEN table. GetToken reuses that token until it
 * is older than TokenExpireTime minutes, then GenerateAndSaveToken replaces it. Encrypt appends a
 * fresh IV to each ciphertext, GetCipherText and GetIV split such a key back into its two halves,
 * and Decrypt takes both to recover the text. The rest of the file holds plain data classes
 * exchanged with the Android client, plus an extension that cuts an array into fixed-size chunks.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Text;
using System.Security.Cryptography;
using System.Web.Script.Serialization;
using System.Collections.Generic;
using TxWebService.TxWebBase;
using MelveZo;
using TxObjects;
using System.IO;
using System.ComponentModel;
using System.Data.Common;
using TxReport;

namespace WSRouting.WSRout_Android
{
    public partial class WS_Android : TxWebBase
    {
        /// <summary>
        /// Reverses Encrypt: the IV comes from GetIV and the text from GetCipherText on the same
        /// key string. Any failure ends in the catch, which logs it and returns null, so callers
        /// must check for null rather than catch. Failures include bad Base64, a null or
        /// wrong-length IV, a key that is not a valid AES length, or a padding error from a wrong
        /// key.
        /// </summary>
        private string Decrypt(byte[] IV, string cipherText)
        {
            try
            {
                byte[] cipherBytes = Convert.FromBase64String(cipherText);

                using (Aes aesFrame = Aes.Create())
                {
                    // Key bytes are the UTF-8 encoding of EncryptionKey, exactly as in Encrypt;
                    // both must agree or decryption fails at the padding check.
                    aesFrame.Key = Encoding.UTF8.GetBytes(EncryptionKey);
                    aesFrame.IV = IV;

                    ICryptoTransform decryptor = aesFrame.CreateDecryptor(aesFrame.Key, aesFrame.IV);
                    // The streams are read in order: the Base64-decoded bytes go through the
                    // decryptor and are read back as text.
                    using (MemoryStream ms = new MemoryStream(cipherBytes))
                    using (CryptoStream cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
                    using (StreamReader reader = new StreamReader(cs))
                        return reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                Log(ex.ToString(), "Decrypt");
                return null;
            }
        }

        /// <summary>
        /// Returns "Base64(ciphertext)_Base64(IV)". The standard Base64 alphabet has no underscore,
        /// so GetIV and GetCipherText can split on '_' and always get two parts from this output.
        /// </summary>
        private string Encrypt(string value)
        {
            byte[] encrypted;
            byte[] iv = new byte[16];
            string returnString = String.Empty;

            using (Aes aesFrame = Aes.Create())
            {
                aesFrame.Key = Encoding.UTF8.GetBytes(EncryptionKey);
                aesFrame.IV = iv;
                // GenerateIV replaces the zeroed array with a random IV on every call, so
                // encrypting the same value twice gives different strings.
                aesFrame.GenerateIV();

                ICryptoTransform encryptor = aesFrame.CreateEncryptor(aesFrame.Key, aesFrame.IV);

                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                    {
                        // Disposing the writer also closes the CryptoStream, which writes the
                        // final padded block. That must happen before ms.ToArray, or the last
                        // block is missing.
                        using (StreamWriter writer = new StreamWriter(cs))
                           writer.Write(value);

                        // MemoryStream.ToArray still returns the bytes after the stream has been
                        // closed by the nested disposals.
                        encrypted = ms.ToArray();
                        returnString = Convert.ToBase64String(aesFrame.IV);
                    }
                }
            }

            return Convert.ToBase64String(encrypted) + "_" + returnString;
        }

        /// <summary>
        /// Returns the stored token, or a new one when the table is empty or the token has expired.
        /// Only the first row is read, since GenerateAndSaveToken keeps the table to one row.
        /// </summary>
        private string GetToken()
        {
            // CURRENTTIME is taken from the database clock, the same clock that stamped
            // TOKEN_CREATETIME, so the age does not depend on the web server's clock.
            DataView temp = db_Data.GetDataView("SELECT TOKEN_TOKEN, TOKEN_CREATETIME, getDate() as CURRENTTIME FROM TOKEN","TOKEN");
            if ( (temp == null) || (temp.Count == 0) )
            {
                return GenerateAndSaveToken();
            }

            DateTime now = Convert.ToDateTime(temp[0]["CURRENTTIME"]);
            DateTime createTime = Convert.ToDateTime(temp[0]["TOKEN_CREATETIME"]);
            TimeSpan elapsedTime = now - createTime;

            // The comparison is strict. With TokenExpireTime = 30 and a token created at 10:00, it
            // is still returned at 10:30 and replaced at 10:31.
            if (elapsedTime.TotalMinutes > TokenExpireTime)
            {
                return GenerateAndSaveToken();
            }
            return temp[0]["TOKEN_TOKEN"].ToString();

        }

        /// <summary>
        /// Makes a token from random AES key bytes, Base64-encoded, and stores it with the database
        /// time as its creation time.
        /// </summary>
        private string GenerateAndSaveToken()
        { 
            string token = "";
            using (Aes aesFrame = Aes.Create())
            {
                aesFrame.GenerateKey();

                token = Convert.ToBase64String(aesFrame.Key);
            }

            // Delete and insert run as one batch, so the table ends with just the new row, and
            // GetToken's first row is always the latest token.
            db_Data.ExecuteSqlNonQuery("\r\n                DELETE FROM TOKEN\r\n" 
                                        + "                INSERT INTO TOKEN (TOKEN_TOKEN, TOKEN_CREATETIME)\r\n"
                                        + "                VALUES('" + token.Replace("'", "''") + "',getDate())");

            return token;
        }

        /// <summary>
        /// Returns the decoded IV, or null when the key does not split into exactly two parts on
        /// '_'; a null IV then makes Decrypt return null. Invalid Base64 in the second part throws
        /// here, not in Decrypt.
        /// </summary>
        private byte[] GetIV(string publicAuthKey)
        {
            byte[] iv = null;
            string[] split = publicAuthKey.Split(new char[] { '_' });
            if (split.Length == 2)
            {
                iv = Convert.FromBase64String(split[1]);
            }

            return iv;
        }

        /// <summary>
        /// Returns the first half of the key, or an empty string when there are not exactly two
        /// parts; Decrypt then yields an empty result or null.
        /// </summary>
        private string GetCipherText(string publicAuthKey)
        {
            string cipherText = "";
            string[] split = publicAuthKey.Split(new char[] { '_' });
            if (split.Length == 2)
            {
                cipherText = split[0];
            }

            return cipherText;
        }
    }

    public static class HelperClass
    {
        /// <summary>
        /// Yields lazy chunks of at most size elements. The float division makes the loop count
        /// round up. For a length of 10 and a size of 4, 2.5 gives i = 0, 1, 2, which yields chunks
        /// of 4, 4 and 2. An empty array yields no chunks. Each chunk re-skips from the start of
        /// the array when enumerated.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> Split<T>(this T[] array, int size)
        {
            for (var i = 0; i < (float)array.Length / size; i++)
            {
                yield return array.Skip(i * size).Take(size);
            }
        }
    }

    /// <summary>
    /// One batch of calls for the client, with counts of those sent and those still left.
    /// </summary>
    public class CallReturn
    {
        public int CallsLeft { get; set; }
        public List<Call> Calls { get; set; }
        public int CallsReturned { get; set; }
        public int Retry { get; set; }
    }

    /// <summary>
    /// One flat record per call, combining route, customer, site, service, schedule days, notes and
    /// coordinates. ContainerList carries the containers tied to the call.
    /// </summary>
    public class Call
    {
        public string Containers { get; set; }
        public int Logid { get; set; }
        public string Action { get; set; }
        public int Customer { get; set; }
        public int Site { get; set; }
        public int Service { get; set; }
        public double Sequence { get; set; }
        public string SiteName { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string NextService { get; set; }
        public int Monday { get; set; }
        public int Tuesday { get; set; }
        public int Wednesday { get; set; }
        public int Thursday { get; set; }
        public int Friday { get; set; }
        public int Saturday { get; set; }
        public int Sunday { get; set; }
        public string ContactName { get; set; }
        public string ContactPhone { get; set; }
        public string Activity { get; set; }
        public double Lifts { get; set; }
        public string ServiceCode { get; set; }
        public string ServiceDesc { get; set; }
        public string WONU { get; set; }
        public string WO { get; set; }
        public string Reference { get; set; }
        public string SiteNote1 { get; set; }
        public string SiteNote2 { get; set; }
        public string ServiceNote1 { get; set; }
        public string ServiceNote2 { get; set; }
        public string DriverNote { get; set; }
        public int Route { get; set; }
        public string Date { get; set; }
        public double SiteLat { get; set; }
        public double SiteLong { get; set; }
        public double BinLat { get; set; }
        public double BinLong { get; set; }
        public int Status { get; set; }
        public int SignatureRequired { get; set; }
        public double ServiceSize { get; set; }
        public string SizeDisplay { get; set; }
        public int CallStatus { get; set; }
        public int Exception { get; set; }
        public int Leed { get; set; }
        public string Material { get; set; }
        public string CustomerName { get; set; }
        public int TA01ID { get; set; }
        public int RouteIncluded { get; set; }
        public int HasOthers { get; set; }
        public int isTemp { get; set; }
        public double ORIGINAL_SIZE { get; set; }
        public int CUST_OWN { get; set; }
        public string ParsedAddress { get; set; }
        public string SectionAddress { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string Address4 { get; set; }
        public string Address5 { get; set; }
        public int ImageCount { get; set; }
        public int GenericInventory { get; set; }
        public int Redo { get; set; }
        public string RedoReason { get; set; }
        public List<Container> ContainerList { get; set; }
    }

    public class Container
    {
        public string Unit { get; set; }
        public string ContainerType { get; set; }
        public double size { get; set; }
        public string UOM { get; set; }
        public string ServiceType { get; set; }
        public string Action { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public int Logid { get; set; }
    }

    public class ContainerLocation
    {
        public string unit { get; set; }
        public string unitDescription { get; set; }
        public double unitSize { get; set; }
        public string type { get; set; }
        public string typeID1 { get; set; }
        public string typeID2 { get; set; }
        public string typeID3 { get; set; }
        public string description { get; set; }
    }

    public class Setting
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// A batch of containers, with the count returned and the last container of the batch.
    /// </summary>
    public class ContainerReturn
    {
        public List<Container> containers { get; set; }
        public int binsReturned { get; set; }
        public Container lastContainer { get; set; }
        public int success { get; set; }
    }

    public class LoggedInDetails
    {
        public int loggedin { get; set; }
        public string driver { get; set; }
        public string truck { get; set; }
        public string time { get; set; }
        public string route { get; set; }
        public string truckDesc { get; set; }
    }

    /// <summary>
    /// Uses public fields rather than properties. Truck, Driver and Route start at 0; ReceiveTime
    /// and ConfirmDate are null until they are set.
    /// </summary>
    public class directMessage
    {
        public int Truck = 0;
        public int Driver = 0;
        public int Route = 0;
        public DateTime TimeStamp;
        public string Sender;
        public int RequireConfirm;
        public int ID;
        public string Message;
        public DateTime? ReceiveTime;
        public DateTime? ConfirmDate;
        public string DeviceID;
        public int HasDriverSeenMessage;
        public int HasDriverReadMessage;
        public int RecipientID;
        public int ReceivingDriver;
    }

    /// <summary>
    /// PreDVIRDate is nullable, so a truck with no recorded date carries null rather than a default
    /// DateTime.
    /// </summary>
    public class Truck
    {
        public int TruckNumber { get; set; }
        public int PreTripCompleted { get; set; }
        public int PreID { get; set; }
        public DateTime? PreDVIRDate { get; set; }
        public bool hasPreList { get; set; }
        public bool hasPostList { get; set; }
        public int Driver { get; set; }
    }

    public class InspectionListHeader
    {
        public string code { get; set; }
        public string name { get; set; } 
        public int trip { get; set; }
        public int truck { get; set; }
    }

    public class InspectionListDetail
    {
        public string headerID { get; set; }
        public bool isTrailer { get; set; }
        public string groupID { get; set; }
        public bool noteRequired { get; set; }
        public string UOM { get; set; }
        public int itemID { get; set; }
        public string itemText { get; set; }
        public bool isMeasured { get; set; }
    }

    public class DVIR
    {
        public string ILCode { get; set; }
        public int Truck { get; set; }
        public DateTime DVIRDate { get; set; }
        public int Route { get; set; }
        public int Driver { get; set; }
        public int Trip { get; set; }
        public int Odometer { get; set; }
        public double EngineHours { get; set; } 
        public int LF { get; set; }
        public int LPO { get; set; }
        public int LPI { get; set; }
        public int LFO { get; set; }
        public int LFI { get; set; }
        public int LRO { get; set; }
        public int LRI { get; set; }
        public int LTO { get; set; }
        public int LTI { get; set; }
        public int RF { get; set; }
        public int RPO { get; set; }
        public int RPI { get; set; }
        public int RFO { get; set; }
        public int RFI { get; set; }
        public int RRO { get; set; }
        public int RRI { get; set; }
        public int RTO { get; set; }
        public int RTI { get; set; }
        public string Note { get; set; }
        public int PreID { get; set; }
        public int LocalID { get; set; }
        public int TRUXID { get; set; }
        public List<DVIRDetail> Details { get; set; }
        public string Signature { get; set; }
        public DateTime downtimeStart { get; set; }
        public DateTime downtimeEnd { get; set; }
        public DateTime routeDate { get; set; }
    }

    public class DVIRDetail
    {
        public int ItemID { get; set; }
        public string ItemType { get; set; }    
        public int Action { get; set; }
        public string Note { get; set; }
        public int LocalID { get; set; }
        public int TRUXDVIRID { get; set; }
        public double Value { get; set; }
        public string UOM { get; set; }
        public int LocalDVIRID { get; set; }
        public int TRUXID { get; set; }
    }

    public class DVIRDetailImage
    {
        public int LocalDetailID { get; set; }
        public string Image { get; set; }
        public int DetailTRUXID { get; set; }
    }

    public class LEEDBreakdownItem
    {
        public string material { get; set; }
        public int materialID { get; set; }
        public double currentWeight { get; set; }
        public double ticketWeight { get; set; }
        public double currentValue { get; set; }
        public double minValue { get; set; }
        public double maxValue { get; set; }
        public bool isPercent { get; set; }
        public double density { get; set; }
        public bool isResidual { get; set; }
        public string facility { get; set; }
        public string ticketNumber { get; set; }
    }

    public class GPSItem
    {
        public DateTime date { get; set; }
        public int route { get; set; }
        public int truck { get; set; }
        public int driver { get; set; }
        public DateTime time { get; set; }
        public double lat { get; set; }
        public double lng { get; set; }
    }

    public class CustSiteImage
    {
        public int im09_id { get; set; }
        public int cust { get; set; }
        public int site { get; set; }
        public byte[] image { get; set; }
        public string note { get; set; }
    }

    /// <summary>
    /// hasMore tells the client whether more images remain beyond this list.
    /// </summary>
    public class CustSiteImageReturn
    {
        public bool hasMore { get; set; }
        public List<CustSiteImage> images { get; set; }
    }

    public class callStatus
    {
        public int logid { get; set; }
        public string time { get; set; }
        public string status { get; set; }
        public int driver { get; set; }
    }

    public class DVIRReport
    {
        public int id { get; set; }
        public byte[] report { get; set; }
    }

    public class RouteSheetReport
    {
        public int id {get; set;}
        public byte[] report { get; set; }
    }

    public class ContainerGPS
    {
        public string unit;
        public double latitude;
        public double longitude;    
    }

    public class StagedCall
    {
        /// <summary>
        /// The three nullable links start as null, meaning no linked row until they are assigned.
        /// </summary>
        public StagedCall()
        {
            storig = null;
            stprev = null;
            stnext = null;
        }
        public string table { get; set; }
        public int logid { get; set; }
        public int? storig { get; set; }
        public int? stprev { get; set; }
        public int? stnext { get; set; }
    }
}
