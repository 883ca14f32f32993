/*
 * Works out a numeric terminal ID for the current client by checking three sources in turn: a
 * remote desktop session, a Citrix server, and otherwise the local MAC address and machine name.
 * The constructor opens the data database from the static User settings and runs the lookup at
 * once, so TerminalID and MachineName are set by the end of construction. The chosen name, and
 * sometimes the hardware ID, are matched against the Terminals table; when no row matches, one is
 * inserted, the lookup runs again and a dialog shows the new ID. TicketEntryCell then reads and
 * writes a column on the row with that ID.
 */
using System.Data;
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using MetaFrameCOM;
using Microsoft.Win32;
using System.IO;
using MelveZo;
using MelveZo.MessageDialogs;
using System.Management;

namespace MelveZo.TerminalID
{
    public class TxTerminalID
    {
        [DllImport("user32.dll")]
        public static extern int GetSystemMetrics(int nIndex);

        /// <summary>
        /// Members are left at their implicit values 0 to 16, which must line up with the Windows
        /// WTS_INFO_CLASS numbering passed to WTSQuerySessionInformation, so their order must not
        /// change.
        /// </summary>
        public enum WTS_INFO_CLASS
        {
            WTSInitialProgram,
            WTSApplicationName,
            WTSWorkingDirectory,
            WTSOEMId,
            WTSSessionId,
            WTSUserName,
            WTSWinStationName,
            WTSDomainName,
            WTSConnectState,
            WTSClientBuildNumber,
            WTSClientName,
            WTSClientDirectory,
            WTSClientProductId,
            WTSClientHardwareId,
            WTSClientAddress,
            WTSClientDisplay,
            WTSClientProtocolType
        }

        /// <summary>
        /// On success the API allocates the buffer returned in ppBuffer; callers here release it
        /// with WTSFreeMemory in a finally block.
        /// </summary>
        [DllImport("Wtsapi32.dll")]
        public static extern bool WTSQuerySessionInformation(IntPtr hServer, int sessionId, WTS_INFO_CLASS wtsInfoClass, out IntPtr ppBuffer, out int pBytesReturned);

        [DllImport("Kernel32.dll")]
        public static extern int WTSGetActiveConsoleSessionId();        

        [DllImport("wtsapi32.dll", ExactSpelling = true)]
        public static extern void WTSFreeMemory(IntPtr memory);

        /// <summary>
        /// Its value -1 is passed as the session ID argument in the calls below, where -1 selects
        /// the caller's own session.
        /// </summary>
        public const int WTS_CURRENT_SERVER_HANDLE = -1;

        public const int SM_REMOTESESSION = 0x1000;

        /// <summary>
        /// Stays empty if the Citrix farm object cannot be initialized, since that path returns
        /// before any lookup.
        /// </summary>
        string _sTerminalID = "";
        public string TerminalID
        {
            get { return _sTerminalID; }
        }
        string _machineName = "";
        public string MachineName
        {
            get { return _machineName; }
        }

        /// <summary>
        /// Only the Citrix and MAC address paths set this; in the remote desktop path it stays
        /// empty.
        /// </summary>
        string _machineID = "";
        Database _m_dbData;
        IMetaFrameFarm4 farm;

        /// <summary>
        /// The database must exist before LoadTerminalID because every path ends in GetTerminalID,
        /// which queries it.
        /// </summary>
        public TxTerminalID()
        {
            _m_dbData = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA);
            LoadTerminalID();
        }

        /// <summary>
        /// The remote desktop check runs first, the Citrix check only when the session is the
        /// active console, and the MAC address path only when neither applies.
        /// </summary>
        private void LoadTerminalID()
        {
            string sClientName = "";

            if (CheckTerminalService())
            {
                GetIDFromTerminalService();
                return;
            }
            else
                if (CheckCitrixServer(ref sClientName, User.LogonServer))
                {
                    GetIDFromCitrix(sClientName);
                    return;
                }
                else
                    GetIDFromStandard();
        }

        /// <summary>
        /// Passes an empty ID with the no-MAC flag set, so the match is by client name alone.
        /// </summary>
        private void GetIDFromTerminalService()
        {
            _machineName = GetProperty(WTS_INFO_CLASS.WTSClientName);
            _sTerminalID = GetTerminalID("", _machineName, true);
        }

        /// <summary>
        /// Returns the requested session value as ASCII text with trailing NULs removed, e.g. a
        /// client name buffer "PC01\0" gives "PC01"; any exception gives "", and the buffer is
        /// freed in every case.
        /// </summary>
        private string GetProperty(WTS_INFO_CLASS wts)
        {
            IntPtr buffer = IntPtr.Zero;
            int strLen; ;
            string strIP = "";
            try
            {
                WTSQuerySessionInformation(
                IntPtr.Zero,
                WTS_CURRENT_SERVER_HANDLE,
                wts,
                out buffer,
                out strLen);
                byte[] rawBuffer = new byte[strLen];
                Marshal.Copy(buffer, rawBuffer, 0, strLen);
                System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
                strIP = enc.GetString(rawBuffer).TrimEnd('\0');
            }
            catch
            {
                return strIP;
            }
            finally
            {
                WTSFreeMemory(buffer);
                buffer = IntPtr.Zero;
            }
            return strIP;
        }

        private bool CheckTerminalService()
        {
            IntPtr buffer = IntPtr.Zero;
            int strLen;
            int sessionID;
            try
            {
                WTSQuerySessionInformation(
                IntPtr.Zero,
                WTS_CURRENT_SERVER_HANDLE,
                WTS_INFO_CLASS.WTSSessionId,
                out buffer,
                out strLen);

                // The session ID comes back as a 4-byte integer at the start of the buffer.
                sessionID = Marshal.ReadInt32(buffer);
            }
            catch
            {
                // If the query throws, the session is treated as not remote.
                return false;
            }
            finally
            {
                WTSFreeMemory(buffer);
                buffer = IntPtr.Zero;
            }

            // If the console session ID cannot be read it is taken as 0, so any non-zero session
            // then counts as remote.
            int consoleID = 0;
            try
            {
                consoleID = WTSGetActiveConsoleSessionId();
            }
            catch
            {
                consoleID = 0;
            }
            // Equal IDs mean the user is on the physical console, e.g. session 1 with console 1
            // gives false, while session 2 with console 1 gives true.
            if (consoleID == sessionID)
                return false;                       
            return true;
        }

        /// <summary>
        /// Reports Citrix only when HKLM SOFTWARE\Citrix\IMA\RUNTIME HostName equals the given
        /// server name exactly, with case, and HKCU Volatile Environment exists; its CLIENTNAME
        /// goes into clientname. A missing HostName value makes Equals throw on null, which is
        /// caught as false.
        /// </summary>
        private bool CheckCitrixServer(ref string clientname, string CitrixServerName)
        {
            try
            {
                RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(Path.Combine("SOFTWARE", "Citrix", "IMA", "RUNTIME"));

                if (registryKey != null)
                {
                    string hostname = (string)registryKey.GetValue("HostName");

                    if (hostname.Equals(CitrixServerName))
                    {
                        RegistryKey citrix = Registry.CurrentUser.OpenSubKey("Volatile Environment");
                        if (citrix != null)
                        {
                            string clientName = (string)citrix.GetValue("CLIENTNAME");
                            clientname = clientName;
                            return true;
                        }
                    }
                }
            }
            catch
            {
                return false;
            }

            return false;
        }

        private void GetIDFromCitrix(string clientname)
        {           
            try
            {
                // On failure a dialog is shown and the method returns without setting any ID.
                farm = new MetaFrameFarmClass();
                farm.Initialize(MetaFrameObjectType.MetaFrameWinFarmObject);
            }
            catch
            {
                TxMessageDialog.Show(
                    "An exception occurred while initializing the farm object.",
                    "MetaFrameCOM Exception", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            IMetaFrameSession session;
            foreach (IMetaFrameSession s in farm.Sessions)
            {
                session = s;
                // The first session whose name appears inside the registry client name, ignoring
                // case, is taken: "ABC-PC" matches a session named "ABC". If none matches, the ID
                // and name keep their earlier values.
                if (!string.IsNullOrEmpty(session.ClientName.ToString()) && clientname.ToUpper().IndexOf(session.ClientName.ToString().ToUpper()) > -1)
                {
                    // Formats the hardware ID as uppercase hex, e.g. 255 becomes "FF".
                    _machineID = session.ClientHardwareID.ToString("x").ToUpper();
                    _machineName = session.ClientName.ToString();
                    break;
                }
            }
            _sTerminalID = GetTerminalID(_machineID, _machineName, false);
        }

        /// <summary>
        /// Takes the first network adapter that reports a MAC address; on a WMI error a dialog
        /// shows the exception and the MAC stays empty.
        /// </summary>
        private void GetIDFromStandard()
        {
            string sMacAddress = "";
            try
            {
                ManagementObjectCollection mcol = new ManagementObjectSearcher
                    ("SELECT MACAddress FROM Win32_NetworkAdapterConfiguration").Get();
                foreach (ManagementObject mo in mcol)
                {
                    if (mo["MacAddress"] != null)
                    {
                        sMacAddress = mo["MACAddress"].ToString();
                        break;
                    }

                }
            }
            catch (Exception ec)
            {
                TxMessageDialog.Show(ec.ToString(), "GetMacAddress");
            }
            _machineID = sMacAddress;
            _machineName = Environment.MachineName;
            // The no-MAC flag is true, so matching uses the machine name only, though the MAC is
            // still stored if a row is inserted.
            _sTerminalID = GetTerminalID(_machineID, _machineName, true);
        }

        /// <summary>
        /// Matches by name alone when the ID is empty or the flag is set, otherwise by both ID and
        /// name; single quotes are doubled inside the literals.
        /// </summary>
        private string GetTerminalID(string machineID, string machineName, bool bnoMacAddressCheck)
        {
            string sql = "";
            if (machineID.Equals("") || bnoMacAddressCheck)
            {
                sql = "select * from Terminals where MachineName='" + machineName.Replace("'", "''") + "'";
            }
            else
            {
                sql = "select * from Terminals where MachineID='" + _machineID.Replace("'", "''") + "' and MachineName='" + machineName.Replace("'", "''") + "'";
            }

            DataSet ds = _m_dbData.GetDataSet(sql, "terminals");
            DataTable tDataTable = ds.Tables[0];


            if (tDataTable.Rows.Count <= 0)//Terminal doesn't exist;
            {
                // Inserts from the fields _machineID and _machineName, which every caller here has
                // already set to the same values as the arguments.
                _m_dbData.ExcuteSqlNonQuery("insert into terminals (MachineID, MachineName) values ('" + _machineID.Replace("'", "''") + "', '" + _machineName.Replace("'", "''") + "')");
                // Runs the same query again to read the ID the database gave the new row; the
                // dialog then shows that ID.
                string nMechineTerminalID = GetTerminalID(machineID, machineName, bnoMacAddressCheck);
                TxMessageDialog.Show("New terminal ID(" + nMechineTerminalID + ") will be assigned to this machine automatically!", "Terminal ID");
                return nMechineTerminalID;
            }
            else
            {
                // When several rows match, the first row returned supplies the ID.
                string sTerminalID = tDataTable.Rows[0]["ID"].ToString();
                return sTerminalID;
            }
        }

        #region Ticket Entry Cell
        /// <summary>
        /// The ID is placed in the SQL without quotes, so it is used as a number; a missing row or
        /// a NULL column reads as "".
        /// </summary>
        public string TicketEntryCell
        {
            get
            {
                object objId = _m_dbData.ExecuteScalar("SELECT TicketEntryCell FROM Terminals WHERE [ID] = " + _sTerminalID);
                if (objId == null || objId == DBNull.Value)
                    return "";
                return objId.ToString();
            }
            set
            {
                // Runs the UPDATE through ExecuteScalar and ignores its result; quotes in the
                // value are doubled.
                _m_dbData.ExecuteScalar("UPDATE Terminals SET TicketEntryCell = '" + value.Replace("'", "''") + "' WHERE [ID] = " + _sTerminalID);
            }
        }
        #endregion
    }
}
