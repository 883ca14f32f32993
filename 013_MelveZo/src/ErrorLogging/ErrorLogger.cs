using System;
using System.IO;

namespace MelveZo.ErrorLogging
{
    /// <summary>
    /// Appends an error with its exception to the error log file (Errors.log in the working
    /// folder of the program, or the temp folder).
    /// </summary>
    public class ErrorLogger
    {
        private Exception _m_exception = null;

        public ErrorLogger()
        {
        }

        public ErrorLogger(Exception ex)
        {
            _m_exception = ex;
        }

        public static string LogFile
        {
            get
            {
                string dir = !string.IsNullOrEmpty(User.MelterenWorkingDir) ? User.MelterenWorkingDir : Path.GetTempPath();
                return Path.Combine(dir, "Errors.log");
            }
        }

        public void Write(string message)
        {
            string text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " [" + User.strLoggedInCompanyCode + "/" + User.strUserId + "] " + message + Environment.NewLine;
            if (_m_exception != null)
                text += _m_exception.ToString() + Environment.NewLine;
            lock (typeof(ErrorLogger))
                File.AppendAllText(LogFile, text);
        }
    }
}
