/*
 * Declares COM interop types for Windows Image Acquisition: a device-type enum and a common-dialog
 * interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WIA
{
	[TypeIdentifier("94a0e92d-43c0-494e-ac29-fd45948a5221", "WIA.WiaDeviceType")]
	[Guid("E1FCB780-C848-4076-9637-7609156F47A2")]
	public enum WiaDeviceType
	{
		UnspecifiedDeviceType,
		ScannerDeviceType,
		CameraDeviceType,
		VideoDeviceType
	}

	[TypeIdentifier]
	[Guid("B4760F13-D9F3-4DF8-94B5-D225F86EE9A1")]
	[ComImport]
	public interface ICommonDialog
	{
		/// <summary>
		/// ShowTransfer is invoked through COM dispatch ID 7, and its result comes back marshalled
		/// as a VARIANT.
		/// </summary>
		[DispId(7)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object ShowTransfer([In] [MarshalAs(UnmanagedType.Interface)] Item Item, [In] [MarshalAs(UnmanagedType.BStr)] string FormatID = "{00000000-0000-0000-0000-000000000000}", [In] bool CancelError = false);
	}
}
