/*
 * Handle rethrows whatever exception it receives, leaving its handling to callers further up.
 */
using System;

namespace TxReport.ReportBase
{
    public class ExceptionHandler
    {
        public ExceptionHandler()
        {
        }

        #region Public Methods

        public static void Handle(Exception ce)
        {
            throw ce;
        }
        #endregion

    }
}
