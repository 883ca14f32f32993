/*
 * Builds and checks two kinds of key from shared static character tables. GenerateLicenseKey mixes
 * seven random characters and a two-digit feature code into an MD5-derived string that is tied to
 * the customer text. IsValidLicenseKey and GetFeatureValueFromLicenseKey rebuild that hash from
 * the embedded characters to confirm the key and read the feature back. EncodeIDs turns five-digit
 * IDs into check-digit-protected tokens from _arrayKeys and appends a count-and-type character.
 * DecodeLicenceKey reverses this through _getID and BuildIDArray. Every member is static and the
 * tables are only read, so no set-up or call order is required.
 */
using System;
using System.Text;


namespace TxObjects.Cryptography
{
    public class LicenceKey
    {
        /// <summary>
        /// Generates a license key based on the provided customer info and feature info.
        /// </summary>
        /// <param name="customerInfo">Specifies the customer about whom the key pertains.</param>
        /// <param name="featureInfo">Specifies the value of the feature associated with the licenceKey.
        /// Must be two numeric characters.  A single character will be considered like a
        /// "zero pad" - "5" is treated as "05" and thus "0" is treated as "00".</param>
        /// <returns>Returns the generated key.</returns>
        /// <remarks>Note that the customerInfo field when verifying the license key is __case sensitive__.</remarks>
        public static string GenerateLicenseKey(string customerInfo, string featureInfo)
        {
            string              strFeature;     // Mapped unsigned value of <paramref name="featureInfo"/>
            string              initialKey;
            string              computedKey;    // Return licenceKey

            // specify feature information
            strFeature = _getMappedFeatureKey(featureInfo);

            //
            // generate the key - 7 random characters followed by the feature info
            //
            initialKey = _selectRandomChars(7);
            // The nine embedded characters appear in the key as they are, and the feature is also
            // appended to the customer text so the hash covers it. The result has the shape
            // XXXXX-XXXXX-XXXXX-XXXXX-XXXXX.
            computedKey = _computeLicenseKey(initialKey + strFeature, customerInfo + strFeature);

            return computedKey;
        }

        
		
        
        /// <summary>
        /// Retrieves the value from just the license key based on the feature info encrypted in the key.
        /// </summary>
        /// <param name="licenseKey">Specifies the key from which to extract the value.</param>
        /// <param name="customerInfo">Specifies the customer info associated with the key.</param>
        /// <returns>Returns the feature associated with the licenceKey or -1 if an error occurred.</returns>
        public static int GetFeatureValueFromLicenseKey(string licenseKey, string customerInfo)
        {
            int nFeature=0;

            // An invalid key gives -1. A valid key whose feature slot holds "ZZ" (bad feature
            // input at generation) gives 0, the same as feature 00.
            if (IsValidLicenseKey(licenseKey, customerInfo))
            {
                Char[]      delimiter2 = { '-' };
                string      strkey = "";
                string[]    strLicenseKeyLines = licenseKey.Split(delimiter2);
                string      featureInfo;
                string      strFeature;     // Mapped unsigned value of <paramref name="featureInfo"/>

                foreach (string LicKEYline in strLicenseKeyLines)
                    strkey += LicKEYline;

                // With the dashes removed, positions 1 to 9 hold the embedded characters, and the
                // last two of those are the mapped feature.
                strkey = strkey.Substring(1, 9);
                featureInfo = strkey.Substring(strkey.Length - 2, 2);
                if (featureInfo.Length == 2)
                {
                    if (featureInfo != "ZZ")
                    {
                        strFeature = "";
                        foreach (char ch in featureInfo.ToCharArray())
                        {
                            // A character's index in the map is its decimal digit. For example,
                            // "KQ" builds "0" and then "05", so nFeature ends as 5. The conversion
                            // runs after each character, so the last pass gives the two-digit
                            // value.
                            strFeature += _allowedCharsFeatureMap.IndexOf(ch).ToString();
                            try
                            {
                                nFeature = Convert.ToInt32(strFeature);
                            }
                            catch (Exception) { }
                        }
                    }
                }
            }
            else
            {
                nFeature = -1;
            }

            return nFeature;
        }


        /// <summary>
        /// Determines whether or not the specified license key is valid for the associated customer Info.
        /// </summary>
        /// <param name="licenseKey">Specifies the key to verify.</param>
        /// <param name="customerInfo">Specifies the customer info associated with the key.</param>
        /// <returns>Returns true if the license key is valid; otherwise false.</returns>
        public static bool IsValidLicenseKey(string licenseKey, string customerInfo)
        {
            Char[] delimiter2 = { '-' };
            string strkey = "";
            // A null licenseKey throws here. Dashes are stripped wherever they sit, but the final
            // comparison is made against the rebuilt key with its own dash positions.
            string[] strLicenseKeyLines = licenseKey.Split(delimiter2);
            foreach (string LicKEYline in strLicenseKeyLines)
                strkey += LicKEYline;

            // A key whose dash-free length is not 25 is rejected without hashing.
            if (strkey.Length == _iLicenseKeyLength)
            {
                string initialKey, strFeature, strEmbedded;

                initialKey = strkey.Substring(1, 9);
                strFeature = initialKey.Substring(initialKey.Length - 2, 2);
                
                strEmbedded = customerInfo + strFeature;
                strkey = _computeLicenseKey(initialKey, strEmbedded);

                // Exact, case-sensitive comparison of the whole dashed string, so lower-case or
                // differently grouped input fails.
                if (licenseKey == strkey)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }
       


        /// <summary>
        /// Each ID with exactly five decimal digits becomes a group of three tokens, and other IDs
        /// are skipped without notice. For example, 12345 has digit sum 15, which reduces to 6, so
        /// strKey is "612345" and _getIDKey returns _arrayKeys[60] + _arrayKeys[44] +
        /// _arrayKeys[22].
        /// </summary>
        public static string   EncodeIDs( int [] arrayID, int nInstalationType )
        {
            string          strEncode = "";
            string          strTemp, strKey;
            int             x, nTotal;


            foreach( int nKey in arrayID )
            {
                strTemp = nKey.ToString();
                if( strTemp.Length == 5 )
                {
                    x = _getCheckValue( nKey, 9 );
                    strKey = x.ToString() + strTemp;
                    strEncode += _getIDKey( strKey );
                }
            }

            nTotal = arrayID.Length;
            // nTotal counts every array element, including skipped ones. Counts above 48 are cut
            // down by repeated digit sums, so 57 becomes 12, matching how DecodeLicenceKey reduces
            // the number of IDs it decodes.
            if( nTotal > 48 )
                nTotal = _getCheckValue( nTotal, 48 );
            else if( nTotal == 0 )
            {
                // Force the users to be valid
                nTotal = 1;
                // An empty array still gets one group, built from check value 2 (23456 sums to 20,
                // then 2) and the digits 23457, and its count is treated as 1.
                strTemp = "23457";
                strKey = _getCheckValue( 23456, 13 ).ToString() + strTemp;
                strEncode += _getIDKey( strKey );
            }

            // The final character packs count plus installation type. For example, 3 IDs with type
            // 1 select _arrayKeys[3], which is position 4, and the decoder reads that back as 4 −
            // 3 = 1. The sum must be at least 1 and at most 52 so it lands on a single-character
            // entry, because the decoder reads only one trailing character.
            strEncode += _arrayKeys[nTotal + nInstalationType-1];

            return  strEncode;
        }

        public static  int [] DecodeLicenceKey( string strKey, ref int nInstalationType )
        {	
            string	    strIDs, strFrag, strLIC, strTemp;
            string[]    strKeys = new string[3] { "",  "", "" };
            int         nCount = 0, nTotal = 0, nStartPos, nValue, x;


            // An empty key returns an empty array and leaves nInstalationType unchanged. A null
            // key throws.
            if( strKey.Length == 0 )
                return new int[0];

            // Remove the Flag
            strLIC = strKey.Substring( 0, strKey.Length-1 );

            // Get the Total
            strFrag = strKey.Substring( strKey.Length-1, 1 );

            strIDs = "";
            nStartPos = 0;
            for(x=0; x < strLIC.Length; x++) 
            {
                strTemp = strLIC.Substring( x, 1 );
                // In _arrayKeys, only the two-character entries start with x, y, X or Y. Such a
                // character therefore starts a two-character token, and every other character is a
                // token on its own.
                if(  strTemp.ToUpper().Equals( "X" ) ||  strTemp.ToUpper().Equals( "Y" ) )
                {
                    strTemp = strLIC.Substring( x, 2 );
                    x++;
                }
                // Tokens are stored in slots 0, 2, 1 to undo EncodeIDs, which writes the check
                // pair, then the last pair, then the middle pair. _getID can then rebuild the six
                // digits in natural order.
                if( nCount == 1 )
                    strKeys[2] = strTemp;
                else if( nCount == 2 )
                    strKeys[1] = strTemp;
                else
                    strKeys[nCount] = strTemp;

                nCount++;

                if( nCount == 3 )
                {
                    // Get ID
                    nValue = _getID( strKeys );
                    // One bad group throws away every ID found so far and ends the scan.
                    if( nValue != 0 )
                    {
                        if( nStartPos == 0 )
                            strIDs = nValue.ToString();
                        else
                            strIDs = strIDs + "," + nValue.ToString();

                        nStartPos ++;
                    }
                    else
                    {
                        strIDs = "";
                        nStartPos = 0;
                        break;
                    }
                    
                    // Reset
                    strKeys[0] = "";
                    strKeys[1] = "";
                    strKeys[2] = "";
                    nCount = 0;
                }
            }

            // A trailing group of only one or two tokens also voids all IDs.
            if( nCount > 0 )
            {
                if( nCount < 3 )
                {
                    strIDs = "";
                    nStartPos = 0;
                }
            }

            // Compute the Total
            int nTotalKeys = _getArrayIndex( strFrag );
            nTotal = _getCheckValue( nStartPos, 48 );
            // The decoded count must be non-zero and below the trailing position. For example, 2
            // IDs with position 4 give type 2. A type above 3 becomes 0, but the IDs are kept.
            if( nTotal == 0 || nTotal >= nTotalKeys )
            {
                nStartPos = 0;
                nInstalationType = 0;
			}
            else
            {
                nInstalationType = nTotalKeys - nTotal;
                if( nInstalationType > 3 )
                    nInstalationType = 0;
            }

            int[]    arrayID = LicenceKey.BuildIDArray( strIDs, nStartPos );

            return  arrayID;
        }

        /// <summary>
        /// Splits a comma-separated list into exactly nTotal integers, where nTotal should equal
        /// the number of values. Empty pieces stay 0, and int.Parse throws on non-numeric text.
        /// </summary>
        public static  int[]  BuildIDArray( string strIDs, int nTotal )
        {
            int     nLast = 0, nNext, x;
            int[]   arrayID = new int[ nTotal ];
            string  strTemp;

            if( nTotal == 0 )
                return arrayID;

            for( x=0; x < nTotal; x++ )
            {
                nNext = strIDs.IndexOf( ",", nLast );
                if( nNext < 0 )
                    strTemp = strIDs.Substring( nLast );
                else
                    strTemp = strIDs.Substring( nLast, nNext-nLast );

                if( strTemp.Length != 0 )
                    arrayID[x] = int.Parse( strTemp );
                                                        
                // When no comma remains, nNext is -1, so nLast goes back to 0.
                nLast = nNext+1;
            }
    
            return arrayID;
        }

        /// <summary>
        /// Sums the decimal digits and re-sums until the value is at most nMax. For example, 12345
        /// with nMax 9 gives 15 and then 6, and 57 with nMax 48 gives 12. Zero gives 0, and a
        /// negative number throws because '-' is not a digit.
        /// </summary>
        private static  int _getCheckValue( int nNumber, int nMax )
        {
            int     x, nValue = 0;
            string  strNumber= nNumber.ToString();

            for( x=0; x < strNumber.Length; x++ )
                nValue += Convert.ToInt32( strNumber.Substring( x, 1) );

            if( nValue > nMax )
            {
                while( nValue > nMax )
                {
                    strNumber = nValue.ToString();
                    nValue = 0;
                    for( x=0; x < strNumber.Length; x++ )
                         nValue += Convert.ToInt32( strNumber.Substring( x, 1 ) );
                }
            }
            
            return nValue;
        }

        private static  string _getIDKey( string strID )
        {
	        string      strKey="";
            if( strID.Length == 6 )
            {
                int         x, nPos, nLast;

                // The six digits split into three pairs: the check digit with the first ID digit,
                // ID digits 2–3, and ID digits 4–5. Each pair is a 1-based position and must lie
                // in 01–99, the range covered by the 99 entries of _arrayKeys.
                x = Convert.ToInt32( strID.Substring( 0, 2 ) );
                nPos = Convert.ToInt32( strID.Substring( 2,2 )  );
                nLast = Convert.ToInt32( strID.Substring( 4,2 )  );

                string str1 = _arrayKeys[x - 1];
                string str2 = _arrayKeys[nLast - 1];
                string str3 =  _arrayKeys[nPos-1];
                // Output order is first pair, last pair, middle pair, and DecodeLicenceKey relies
                // on this order.
                strKey=str1+str2+str3;
            }

	        return strKey;
        }

        /// <summary>
        /// Linear, case-sensitive search, so "x0" and "X0" are different entries.
        /// </summary>
        private static  int  _getArrayIndex( string strChar )
        {
            int     x, nValue = 0;
            string  strKey;

            for( x=0; x < _arrayKeys.Length; x++ )
            {
                strKey = _arrayKeys[x];			
                if( strKey.Equals( strChar ) )
                {
                    nValue = x+1;
                    break;
                }
            }
    
            return nValue;
        }

        private static  int   _getID(string[] strKeys)
        {
            int     nValue = 0, x, nKey;
            string  strTemp, strID = "";

            foreach( string strKey in strKeys )
            {
                nKey = _getArrayIndex( strKey );
	            // Unknown tokens are dropped, which leaves strID short of six digits and makes the
	            // result 0.
	            if( nKey != 0 )
		            strID += nKey.ToString().PadLeft( 2, '0' );
            }

            if( strID.Length == 6 )
            {
                int     nFlag, nTotal;

                nFlag = int.Parse( strID.Substring( 0, 1 ) );
                 // The flag digit must equal the repeated digit sum of the remaining five digits.
                 nTotal = _getCheckValue( int.Parse( strID.Substring( 1 )), 9 );
                if( nFlag == nTotal )
                {
                    nValue = Convert.ToInt32( strID.Substring( 1 ) );
                    // Since && binds tighter than ||, the accepted values are 10000–19999 and
                    // exactly 23456.
                    if( nValue < 10000 || nValue >=20000 && nValue != 23456 )
                         nValue = 0;
                }
            }
                    
            return  nValue;
        }

        private static string _computeLicenseKey( string initialKey, string embeddedInfo )
        {
            string                  licenseKey=initialKey;
            string                  buf = licenseKey + embeddedInfo;
            ASCIIEncoding           ascii=new ASCIIEncoding();
            byte[]                  bytes= ascii.GetBytes(buf);
            System.Security.Cryptography.MD5    md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[]                              encByte = md5.ComputeHash(bytes);
            string                              tmpStr="";
            int                                 i;


            // Each of the 16 MD5 bytes, taken mod 32, picks one allowed character. 256 is a
            // multiple of 32, so no character is favoured.
            for(i=0;i<encByte.Length;i++)
                tmpStr+=_allowedChars.Substring(Convert.ToInt32(encByte[i])%_allowedChars.Length,1);
            // The nine given characters go in after the first hash character, which makes 25
            // characters.
            tmpStr=tmpStr.Insert(1,licenseKey);

            // Each insert shifts the text, so inserting at 5, 11, 17 and 23 gives five groups of
            // five in a 29-character string.
            for( i=5; i < tmpStr.Length; i+=6 )
                tmpStr=tmpStr.Insert(i,"-");

            return tmpStr;
        }
        
        private static string _getMappedFeatureKey(string featureInfo)
        {
            string strMapped = "ZZ";    // signify a bad input
            int featureValue;

            // A single digit is zero-padded, so "5" becomes "05" and maps to "KQ". Any other
            // length, or any non-digit character, yields "ZZ".
            if (featureInfo.Length == 1)
            {
                featureInfo = "0" + featureInfo;
            }

            if (featureInfo.Length == 2)            
            {
                strMapped = "";
                foreach (char item in featureInfo.ToCharArray())
                {
                    featureValue = Convert.ToInt32(item);
                    if ((featureValue >= 48) && (featureValue <= 57)) // '0' - '9'
                        strMapped += _allowedCharsFeatureMap.Substring(featureValue - 48, 1);
                    else
                    {
                        strMapped = "ZZ";
                        break;
                    }
                }
            }

            return strMapped;
        }
        
        private static  string     _selectRandomChars(int selectLength)
        {
            byte[]              rndByte = new byte[selectLength];
            System.Security.Cryptography.RNGCryptoServiceProvider   rnd = new System.Security.Cryptography.RNGCryptoServiceProvider();
            rnd.GetBytes(rndByte);
            char[]              value = new char[selectLength];
            int                 a = (int)_allowedChars.Length;
            
            for(int i=0;i < selectLength;i++)
            {
                // A random byte taken mod 32 keeps each of the seven characters evenly spread over
                // _allowedChars.
                value[i]=_allowedChars[(int)rndByte[i]%a];
            }

            return new string(value);
        }

        

        /// <summary>
        /// One hash character, nine embedded characters and fifteen more hash characters.
        /// </summary>
        private const int   _iLicenseKeyLength = 25;    // the number of characters in a license key without the dashes
        /// <summary>
        /// Holds 99 entries addressed 1-based. The first 52 are single characters, and the rest are
        /// two characters starting with x, y, X or Y, which DecodeLicenceKey uses to split tokens.
        /// </summary>
        private static   string[] _arrayKeys =
			{
				"a", "z", "b", "w", "c", "0", "v", "d", "u", "e",
				"1", "t", "f", "s", "g", "2", "r", "h", "q", "j",
				"3", "p", "k", "n", "m", "Z", "4", "A", "W", "B",
				"V", "5", "C", "U", "D", "T", "6", "E", "S", "F",
				"R", "7", "G", "Q", "H", "P", "8", "J", "N", "K",
				"M", "9", "x0", "x1", "x2", "x3", "x4", "x5", "x6", "x7",
				"x8", "x9", "xa", "xA", "y0", "y1", "y2", "y3", "y4", "y5",
				"y6", "y7", "y8", "y9", "ya", "yA", "X0", "X1", "X2", "X3",
				"X4", "X5", "X6", "X7", "X8", "X9", "Xa", "XA", "Y0", "Y1",
				"Y2", "Y3", "Y4", "Y5", "Y6", "Y7", "Y8", "Y9", "Ya"
			};

        /// <summary>
        /// Holds 32 characters, used both for the random characters and for mapping hash bytes.
        /// </summary>
        private static string _allowedChars = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
        // _allowedCharsFeatureMap supports the "_getMappedFeatureKey" and the "GetFeatureValueFromLicenseKey" functions.
        // NOTE: only 2 digit (base 10) numbers are used for features (i.e. 00-99)
		private static string _allowedCharsFeatureMap = "KLMNPQRSTU";
    }
}
