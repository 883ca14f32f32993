using System;
using Microsoft.Win32;

using MelveZo.MessageDialogs;
using MelveZo;

namespace MelveZo
{
	/// <summary>
	/// Contains Read and Write functions to read and write Registry Keys for this application.
	/// </summary>
	public class Reg
	{
		#region Constructors

		/// <summary>
		/// Constructor to set the application name and version
        /// Also sets the default location in HKEY_LOCAL_MACHINE\SOFTWARE
		/// </summary>
		/// <param name="strAppName">Application Name, this will appear under SOFTWARE\</param>
		/// <param name="strVersion">Application version, appended to the application key</param>
		public Reg(String strAppName, String strVersion)
		{
			//Compose App Key String
			strAppKey = @"SOFTWARE\" + strAppName.ToUpper();
			
			//Make a subkey for version string
			strVersionKey = strAppKey + strVersion;
		}

        
		#endregion
        
		#region Class Variables
		
		/// <summary>
		/// Display error if any
		/// True - To display error
		/// False - not to display error
		/// </summary>
		private Boolean showError;
		public Boolean ShowError
		{
			get { return showError; }
			set { showError = value; }
		}

		/// <summary>
		/// Default Registry Path where this app will store its setting.
		/// </summary>
		private String sAppkey;
		public String strAppKey
		{
			get { return sAppkey; }
			set { sAppkey = value; }
		}


        /// <summary>
        /// Registry Path where this app will store its setting.
        /// </summary>
        private String sVersionSubKey;
		/// <summary>
		/// The constructor sets this to the app key with the version appended directly, with no
		/// separator. App "Demo" and version "2" give SOFTWARE\DEMO2, which is a sibling of the app
		/// key, not a subkey, so DeleteAppKeyTree leaves it in place.
		/// </summary>
		public String strVersionKey
        {
            get { return sVersionSubKey; }
            set { sVersionSubKey = value; }
        }


        /// <summary>
        /// Default Registry key eg. HKEY_LOCAL_MACHINE
        /// Default value is HKEY_LOCAL_MACHINE
        /// </summary>
		private RegistryKey baseRegistryKey = Registry.LocalMachine;
		/// <summary>
		/// Every instance method resolves its paths under this key, so assigning it, for example to
		/// Registry.CurrentUser, moves all reads, writes and deletes. The static helpers take their
		/// own hive instead.
		/// </summary>
		public RegistryKey BaseRegistryKey
		{
			get { return (baseRegistryKey); }
			set { baseRegistryKey = value; }
		}

		#endregion
        
		#region Read Keys

		/// <summary>
		/// To Read a registry key, first will open this app registry key in the base registry key
		/// then will open strBaseKey:
		/// HKEY_LOCAL_MACHINE\SOFTWARE\strAppKey\strBaseKey
		/// </summary>
		/// <param name="strKeyName">Application key name you want to retrieve the value.</param>
		/// <param name="strBaseKey">This registry key in the hive eg. HKEY_LOCAL_MACHINE\SOFTWARE\strAppKey\strBaseKey."If null or empty, "App Registry key" will be used. </param>
        public String Read(String strKeyName, String strBaseKey )
		{
            // Keys are opened read-only. A missing app key, missing strBaseKey or missing value
            // all return null. Exceptions from opening the keys happen before the try and reach
            // the caller.
            RegistryKey rk = baseRegistryKey;

                //see if we can open AppRegKey
                RegistryKey sk1 = rk.OpenSubKey(sAppkey);

            //If base key is given then open it.
            if (sk1 != null && strBaseKey != null && "" != strBaseKey)
            {
                sk1 = sk1.OpenSubKey(strBaseKey);
            }
            
            //see if we can open subkey
            if (sk1 == null)
                return null;

            // Value names are upper-cased to match Write. The cast throws for values that are not
            // strings, such as a DWORD written from an int; that case is reported and returns
            // null.
            try
            {
                return (String) sk1.GetValue(strKeyName.ToUpper());
            }
            catch (Exception e)
            {
                ShowErrorMessage(e, "Reading registry " + strKeyName.ToUpper());
                return null;
            }
		}

        #endregion

		#region Write to Registry

		/// <summary>
		/// To write to a registry key, first will open this app registry key in the base registry key
		/// then will open strBaseKey: 
		/// HKEY_LOCAL_MACHINE\SOFTWARE\strAppKey\strBaseKey
		/// </summary>
		/// <param name="strKeyName">Application key name you want to write the value to.</param>
		/// <param name="strBaseKey">This registry key in the hive eg. HKEY_LOCAL_MACHINE\SOFTWARE\strAppKey\strBaseKey. "If null or empty, "App Registry key" will be used. </param>
		/// <param name="Value">This the value to be written to registry key </param>
		public Boolean Write(String strKeyName, String strBaseKey, System.Object Value)
		{

			// CreateSubKey opens each key writable or creates it, so a write always creates the
			// app key and strBaseKey when absent. SetValue picks the value kind from the object
			// type. Any failure, such as denied access, returns false.
			try
			{
				RegistryKey rk = baseRegistryKey;

                //CreateSubKey will first open if it exists if not will create it
                RegistryKey sk1 = rk.CreateSubKey(sAppkey);

                //If base key is given then open it.
                if (strBaseKey != null && "" != strBaseKey)
				{
                    sk1 = sk1.CreateSubKey(strBaseKey);
				}
				
				//Save passed value to regitery key
				sk1.SetValue(strKeyName.ToUpper(), Value);
				return true;
			}
			catch (Exception e)
			{
				ShowErrorMessage(e, "Writing registry " + strKeyName.ToUpper());
				return false;
			}
		}

		#endregion

		#region Delete Registry
        /// <summary>
        /// To delete a registry value
        /// HKEY_LOCAL_MACHINE\SOFTWARE\strAppKey\strBaseKey\strKeyName.
        /// </summary>
        /// <param name="strKeyName">Name of the value to delete</param>
        /// <param name="strBaseKey">OPTIONAL, sub key under the app key holding the value.</param>
        public Boolean DeleteKey(String strKeyName, String strBaseKey)
		{
			// Opening the app key with CreateSubKey creates it when absent, so deleting a value
			// can leave an empty app key behind.
			try
			{
				RegistryKey rk = baseRegistryKey;
				RegistryKey sk1 = rk.CreateSubKey(sAppkey);

                //If base key is given then open it.
                if (strBaseKey != null && "" != strBaseKey)
                {
                    // Opened writable because DeleteValue needs write access. A missing strBaseKey
                    // yields null and is reported as success.
                    sk1 = sk1.OpenSubKey(strBaseKey, true);
                }
                
                // DeleteValue throws when the value does not exist, so deleting an absent value
                // returns false. The name is not upper-cased here, but registry names are
                // case-insensitive, so it still matches what Write stored.
                if (sk1 == null)
                    return true;
                else
                    sk1.DeleteValue(strKeyName);

				return true;
			}
			catch (Exception e)
			{
				ShowErrorMessage(e, "Deleting SubKey " + sAppkey);
				return false; 
			}
		}

        /// <summary>
        /// To delete the App registry Key tree
        /// HKEY_LOCAL_MACHINE\SOFTWARE\strAppKey.
        /// </summary>
        public Boolean DeleteAppKeyTree()
		{
			// The existence check is needed because DeleteSubKeyTree throws on a missing key; an
			// absent tree counts as success.
			try
			{
				RegistryKey rk = baseRegistryKey;
				RegistryKey sk1 = rk.OpenSubKey(sAppkey);

                // Delete Tree if needed
                if (sk1 != null)
                {
                    rk.DeleteSubKeyTree(sAppkey);
                }
                
                return true;
            }
			catch (Exception e)
			{
				ShowErrorMessage(e, "Deleting SubKey " + sAppkey);
				return false; 
			}
		}


        /// <summary>
        /// To delete the version registry Key tree
        /// HKEY_LOCAL_MACHINE\SOFTWARE\strVersionKey.
        /// </summary>
        public Boolean DeleteVersionKeyTree()
		{
			// Same rule for the version key; only that path is removed and the app key is
			// untouched.
			try
			{
				RegistryKey rk = baseRegistryKey;
				RegistryKey sk1 = rk.OpenSubKey(sVersionSubKey);

                // Delete Tree if needed
                if (sk1 != null)
                {
                    rk.DeleteSubKeyTree(sVersionSubKey);
                }
                
				return true;
			}
			catch (Exception e)
			{
				ShowErrorMessage(e, "Deleting SubKey " + sVersionSubKey);
				return false;
			}
		}

		#endregion

		#region Getting Subkey count

		/// <summary>
		/// This function returns app key subkey count
		/// HKEY_LOCAL_MACHINE\SOFTWARE\strAppKey.
		/// </summary>
		/// <returns>Count of subkeys</returns>
        public Int32 AppKeyCount()
		{
			// Returns 0 both for a missing key and after an error, so 0 does not prove the key
			// exists. Only direct children are counted.
			try
			{
				RegistryKey rk = baseRegistryKey;
				RegistryKey sk1 = rk.OpenSubKey(sAppkey);
                
                if (sk1 != null)
                    return sk1.SubKeyCount;
                    
                return 0;
            }
			catch (Exception e)
			{
				ShowErrorMessage(e, "Retriving subkeys of " + sAppkey);
				return 0;
			}
		}

		/// <summary>
		/// This function returns version _subkey count
		/// HKEY_LOCAL_MACHINE\SOFTWARE\strVersionKey.
		/// </summary>
		/// <returns>Count of subkeys</returns>
        public Int32 VersionKeyCount()
		{
			try
			{
				RegistryKey rk = baseRegistryKey;
				RegistryKey sk1 = rk.OpenSubKey(sVersionSubKey);
                if (sk1 != null)
                    return sk1.SubKeyCount;
                
                return 0;
            }
			catch (Exception e)
			{
				ShowErrorMessage(e, "Retriving subkeys of " + sVersionSubKey);
				return 0;
			}
		}

		/// <summary>
		/// This function returns the app key value count
		/// HKEY_LOCAL_MACHINE\SOFTWARE\strAppKey.
		/// </summary>
		/// <returns>Count of values</returns>
        public Int32 AppKeyValueCount()
		{
			try
			{
				RegistryKey rk = baseRegistryKey;
				RegistryKey sk1 = rk.OpenSubKey(sAppkey);
                if (sk1 != null)
                    return sk1.ValueCount;
                
                return 0;
            }
			catch (Exception e)
			{
				ShowErrorMessage(e, "Retriving keys of " + sAppkey);
				return 0;
			}
		}

		/// <summary>
		/// This function returns the version key value count
		/// HKEY_LOCAL_MACHINE\SOFTWARE\strVersionKey.
		/// </summary>
		/// <returns>Count of values</returns>
        public Int32 VersionKeyValueCount()
		{
			try
			{
				RegistryKey rk = baseRegistryKey;
				RegistryKey sk1 = rk.OpenSubKey(sVersionSubKey);
                if (sk1 != null)
                    return sk1.ValueCount;
                
                return 0;
            }
			catch (Exception e)
			{
				ShowErrorMessage(e, "Retriving keys of " + sVersionSubKey);
				return 0;
			}
		}

		#endregion

		#region Helper Functions
		/// <summary>
		/// Display Error Message if boolean value ShowError is true
		/// </summary>
		/// <param name="exp">Exception to display</param>
		/// <param name="Title">Title of the message</param>
		private void ShowErrorMessage(Exception exp, String Title)
		{
			// showError defaults to false, so failures are silent unless the caller opts in, and
			// callers must check the return value.
			if (showError == true)
			{
				TxMessageDialog.Show(exp.Message, Title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}

        /// <summary>
        /// Creates a registry subkey and assigns it a value.
        /// </summary>
        /// <param name="RegHive">Registry hive ex.Microsoft.Win32.Registry.LocalMachine</param>
        /// <param name="RegPath">Registry path to subkey to be written ex.Software\\AppName\\KEYS</param>
        /// <param name="KeyName">KeyName</param>
        /// <param name="KeyValue">Value to be assigned to Subkey</param>
        /// <param name="KeyType">Registry subkey type</param>
        /// <returns>Nothing</returns>
        public static void WriteToRegistry(Microsoft.Win32.RegistryKey RegHive, string RegPath, string KeyName, string KeyValue, Microsoft.Win32.RegistryValueKind KeyType)
        {
            // Ignores BaseRegistryKey. All exceptions are swallowed, so the caller cannot tell
            // whether the write happened.
            try
            {
                Microsoft.Win32.RegistryKey tmpReg = RegHive.OpenSubKey(RegPath, true);
          
                // CreateSubKey also creates any missing keys along RegPath.
                if (tmpReg == null)
                {
                    //Key does not exist so we'll create it.
                    tmpReg = RegHive.CreateSubKey(RegPath);
                }
                tmpReg.SetValue(KeyName, KeyValue, KeyType);
                
            }
            catch (Exception)
            {
                
            }
        }


        /// <summary>
        /// Reads a registry subkey with a given default value returned in the absence of the path.
        /// </summary>
        /// <param name="RegHive">Registry hive ex.Microsoft.Win32.Registry.LocalMachine</param>
        /// <param name="RegPath">Registry path to subkey to be read ex.Software\\AppName\\KEYS, seperated by "\"</param>
        /// <param name="KeyName">KeyName</param>
        /// <param name="DefaultValue">Value returned when the value or path is missing</param>
        /// <returns>A string value of the registry subkey</returns>
        public static string ReadFromRegistry(Microsoft.Win32.RegistryKey RegHive, string RegPath, string KeyName, string DefaultValue)
        {
            // Walks RegPath one segment at a time from the hive and returns DefaultValue as soon
            // as a segment is missing. "Software\App\KEYS" splits into 3 parts, so subkeys holds 4
            // entries with the hive at index 0.
            string[] parts;
            string rValue = "";
                        
            parts = RegPath.Split('\\');

            Microsoft.Win32.RegistryKey[] subkeys = new Microsoft.Win32.RegistryKey[parts.Length + 1];
            subkeys[0] = RegHive;
            
            for (int i = 0; i < parts.Length; i++)
            {
                subkeys[i + 1] = subkeys[i].OpenSubKey(parts[i]);

                if (subkeys[i + 1] == null)
                {
                    return DefaultValue; // Path does not exist
                }

                if (i == parts.Length - 1)
                {
                    // The value is read only at the last segment. A missing value and a value that
                    // is not a string both give DefaultValue.
                    rValue = subkeys[i + 1].GetValue(KeyName, DefaultValue) as string ?? DefaultValue;
                }
            }
            
            return rValue;
        }

        #endregion
    }
}
