using System;

namespace TxReport.ReportBase {
    /// <summary>
    /// One queued report parameter. PreProcess sets it by index when ParaIndex is not -1,
    /// otherwise by name, and into the named subreport when ParaSubReportName is not empty.
    /// </summary>
    public class TxReportParameter {
        public string ParaName = "";

        public object ParaValue;

        public int ParaIndex = -1;

        public string ParaSubReportName = "";
    }
}
