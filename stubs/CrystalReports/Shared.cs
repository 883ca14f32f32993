// Stand-in for the Crystal Reports runtime (CrystalDecisions.Shared): the option, enum and value
// types the project's reports use. Not the vendor's code; written from the callers.
using System;
using System.Collections.Generic;

namespace CrystalDecisions.Shared
{
    public enum ExportFormatType { NoFormat, CrystalReport, RichText, WordForWindows, Excel, PortableDocFormat, HTML32, HTML40, ExcelRecord, Text, CharacterSeparatedValues, TabSeperatedText }

    public enum ExportDestinationType { NoDestination, DiskFile, ExchangeFolder, MicrosoftMail }

    public enum PaperOrientation { DefaultPaperOrientation = 0, Portrait = 1, Landscape = 2 }

    public enum PaperSize { DefaultPaperSize = 0, PaperLetter = 1, PaperLetterSmall = 2, PaperTabloid = 3, PaperLedger = 4, PaperLegal = 5, PaperStatement = 6, PaperExecutive = 7, PaperA3 = 8, PaperA4 = 9, PaperA4Small = 10, PaperA5 = 11 }

    public enum PrinterDuplex { Default = 0, Simplex = 1, Vertical = 2, Horizontal = 3 }

    public enum RangeBoundType { NoBound = 0, BoundExclusive = 1, BoundInclusive = 2 }

    public enum ReportObjectKind { None, FieldObject, TextObject, LineObject, BoxObject, SubreportObject, OleObject, ChartObject, CrossTabObject, BlobFieldObject, MapObject, OlapGridObject, FieldHeadingObject }

    public struct PageMargins
    {
        public int leftMargin;
        public int topMargin;
        public int rightMargin;
        public int bottomMargin;
    }

    public class ExportOptions
    {
        public ExportFormatType ExportFormatType { get; set; }
        public ExportDestinationType ExportDestinationType { get; set; }
        public object DestinationOptions { get; set; }
        /// <summary>Same slot as DestinationOptions.</summary>
        public object ExportDestinationOptions { get { return DestinationOptions; } set { DestinationOptions = value; } }
        public object FormatOptions { get; set; }
    }

    public class DiskFileDestinationOptions
    {
        public string DiskFileName { get; set; }
    }

    public class ExcelFormatOptions
    {
        public bool ExcelUseConstantColumnWidth { get; set; }
    }

    public interface IParameterField
    {
        string Name { get; }
        object CurrentValue { get; }
    }

    public class ParameterFields : List<IParameterField>
    {
    }

    public class ParameterRangeValue
    {
        public object StartValue { get; set; }
        public object EndValue { get; set; }
        public RangeBoundType LowerBoundType { get; set; }
        public RangeBoundType UpperBoundType { get; set; }

        public override string ToString()
        {
            return Convert.ToString(StartValue) + " - " + Convert.ToString(EndValue);
        }
    }

    public class ConnectionInfo
    {
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string UserID { get; set; }
        public string Password { get; set; }
    }

    public class TableLogOnInfo
    {
        public ConnectionInfo ConnectionInfo { get; set; } = new ConnectionInfo();
    }

    /// <summary>
    /// This stub's RequestContext is an empty class, so GetCustomizedCacheKey implementations get
    /// no request details from it, unlike the runtime's class, which carries information about the
    /// current request.
    /// </summary>
    public class RequestContext
    {
    }
}

namespace CrystalDecisions.ReportSource
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;

    public interface ICachedReport
    {
        bool IsCacheable { get; set; }
        bool ShareDBLogonInfo { get; set; }
        TimeSpan CacheTimeOut { get; set; }
        ReportDocument CreateReport();
        string GetCustomizedCacheKey(RequestContext request);
    }

    public static class CachedReportConstants
    {
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromHours(6);
    }
}
