/*
 * Declares local, type-equivalent copies of the few Excel automation types the program uses:
 * creating a workbook, adding sheets, reading and writing cells through Range's default indexer,
 * saving and closing. TypeIdentifier matches each interface to Excel's own by GUID, so an
 * interface lists only the members needed, each with its DispId.
 */
namespace Microsoft.Office.Interop.Excel
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System.Reflection;
	using System.Collections;
	
	/// <summary>
	/// Access modes passed to _Workbook.SaveAs, which uses xlNoChange when the caller omits
	/// AccessMode.
	/// </summary>
	[TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlSaveAsAccessMode")]
	public enum XlSaveAsAccessMode
	{
		xlExclusive = 3,
		xlNoChange = 1,
		xlShared = 2,
	}
    [ComImport, Guid("000208D7-0000-0000-C000-000000000046"), TypeIdentifier, DefaultMember("_Default")]
    public interface Sheets : IEnumerable
    {
        /// <summary>
        /// Before, After, Count and Type travel as VARIANTs and may be omitted; LCIDConversion(4)
        /// makes the runtime insert the locale ID as the fifth unmanaged argument, after these
        /// four, and the new sheet comes back as an IDispatch object.
        /// </summary>
        [DispId(0xb5), LCIDConversion(4)] [return: MarshalAs(UnmanagedType.IDispatch)]
        object Add([Optional, In, MarshalAs(UnmanagedType.Struct)] object Before, [Optional, In, MarshalAs(UnmanagedType.Struct)] object After, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Count, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Type);
    }

    [ComImport, Guid("000208DB-0000-0000-C000-000000000046"), DefaultMember("_Default"), TypeIdentifier]
    public interface Workbooks : IEnumerable
    {
        /// <summary>
        /// Template may be omitted; the locale ID is inserted after it as the second unmanaged
        /// argument.
        /// </summary>
        [DispId(0xb5), LCIDConversion(1)] [return: MarshalAs(UnmanagedType.Interface)]
        Workbook Add([Optional, In, MarshalAs(UnmanagedType.Struct)] object Template);
    }

    [Guid("000208DA-0000-0000-C000-000000000046"), TypeIdentifier, ComImport]
    public interface _Workbook
    {
        Sheets Sheets { [DispId(0x1e5)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x115), LCIDConversion(3)]
        void Close([Optional, In, MarshalAs(UnmanagedType.Struct)] object SaveChanges, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Filename, [Optional, In, MarshalAs(UnmanagedType.Struct)] object RouteWorkbook);
        /// <summary>
        /// Eleven of the twelve arguments are VARIANTs, but AccessMode is passed as the enum itself
        /// and defaults to xlNoChange; the locale ID follows all twelve.
        /// </summary>
        [DispId(0x785), LCIDConversion(12)]
        void SaveAs([Optional, In, MarshalAs(UnmanagedType.Struct)] object Filename, [Optional, In, MarshalAs(UnmanagedType.Struct)] object FileFormat, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Password, [Optional, In, MarshalAs(UnmanagedType.Struct)] object WriteResPassword, [Optional, In, MarshalAs(UnmanagedType.Struct)] object ReadOnlyRecommended, [Optional, In, MarshalAs(UnmanagedType.Struct)] object CreateBackup, [Optional, In, DefaultParameterValue(XlSaveAsAccessMode.xlNoChange)] XlSaveAsAccessMode AccessMode, [Optional, In, MarshalAs(UnmanagedType.Struct)] object ConflictResolution, [Optional, In, MarshalAs(UnmanagedType.Struct)] object AddToMru, [Optional, In, MarshalAs(UnmanagedType.Struct)] object TextCodepage, [Optional, In, MarshalAs(UnmanagedType.Struct)] object TextVisualLayout, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Local);
    }
	
	
    [ComImport, Guid("00020846-0000-0000-C000-000000000046"), TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Range : IEnumerable
    {
        /// <summary>
        /// Default member (DispId 0), so range[row, col] reads or writes a cell value as a VARIANT;
        /// either index may be omitted.
        /// </summary>
        [IndexerName("_Default")]
        object this[[Optional, In, MarshalAs(UnmanagedType.Struct)] object RowIndex, [Optional, In, MarshalAs(UnmanagedType.Struct)] object ColumnIndex] { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.PreserveSig), DispId(0)] get; [MethodImpl(MethodImplOptions.PreserveSig), DispId(0)] [param: In, Optional, MarshalAs(UnmanagedType.Struct)] set; }
    }
}
