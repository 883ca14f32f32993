using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace TxObjects
{
    /// <summary>
    /// Sends printer-language text (ZPL and the like) to a printer unchanged. Without the Windows
    /// spooler the job goes to the CUPS queue of that name as a raw job ("lp -o raw").
    /// </summary>
    public class TxRawPrinterHelper
    {
        public static bool SendStringToPrinter(string szPrinterName, string szString)
        {
            if (string.IsNullOrEmpty(szPrinterName) || szString == null)
                return false;

            string sFile = Path.GetTempFileName();
            try
            {
                File.WriteAllText(sFile, szString, Encoding.ASCII);
                ProcessStartInfo psi = new ProcessStartInfo("lp", "-d \"" + szPrinterName.Replace("\"", "") + "\" -o raw \"" + sFile + "\"");
                psi.UseShellExecute = false;
                psi.CreateNoWindow = true;
                using (Process p = Process.Start(psi))
                {
                    p.WaitForExit();
                    return p.ExitCode == 0;
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                File.Delete(sFile);
            }
        }
    }
}
