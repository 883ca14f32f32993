namespace Microsoft.Office.Interop.Excel
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Local copy of Excel's Workbook interface (returned by Workbooks.Add), matched to the real
    /// one by its id like the other types of EXCEL.cs.
    /// </summary>
    [ComImport, Guid("000208DA-0000-0000-C000-000000000046"), TypeIdentifier]
    public interface Workbook : _Workbook
    {
    }
}
