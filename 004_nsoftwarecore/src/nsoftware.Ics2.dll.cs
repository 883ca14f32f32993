/*
 * Declares P/Invoke bindings to ics2api.dll that work through a native handle returned by
 * ics_init: adding name/value pairs, counting them, reading names and values by index, sending,
 * and destroying the handle.
 */
using System;
using System.Runtime.InteropServices;


namespace nsoftware.core {

	internal class ics2api {
		[DllImport("ics2api.dll", EntryPoint = "ics_fadd", CharSet = CharSet.Ansi)]
		public static extern int ics_fadd ( nint handle, string fname, string fvalue);

		[DllImport("ics2api.dll", EntryPoint = "ics_fname", CharSet = CharSet.Ansi)]
		private static extern nint ics_fname_native ( nint handle, int index);

		/// <summary>
		/// Converts the returned native pointer into a managed string by reading ANSI characters up
		/// to a terminating zero, and a zero pointer yields null.
		/// </summary>
		public static string ics_fname ( nint handle, int index) {
			return Marshal.PtrToStringAnsi(ics_fname_native(handle, index));
		}

		/// <summary>
		/// Reads the value at index the same way as ics_fname, through the private native entry
		/// point and Marshal.PtrToStringAnsi.
		/// </summary>
		public static string ics_fget ( nint handle, int index) {
			return Marshal.PtrToStringAnsi(ics_fget_native(handle, index));
		}

		[DllImport("ics2api.dll", EntryPoint = "ics_fget", CharSet = CharSet.Ansi)]
		private static extern nint ics_fget_native ( nint handle, int index);

		[DllImport("ics2api.dll", EntryPoint = "ics_fcount", CharSet = CharSet.Ansi)]
		public static extern int ics_fcount ( nint handle);

		[DllImport("ics2api.dll", EntryPoint = "ics_destroy", CharSet = CharSet.Ansi)]
		public static extern void ics_destroy ( nint handle);

		[DllImport("ics2api.dll", EntryPoint = "ics_send", CharSet = CharSet.Ansi)]
		public static extern nint ics_send ( nint handle);

		[DllImport("ics2api.dll", EntryPoint = "ics_init", CharSet = CharSet.Ansi)]
		public static extern nint ics_init ( int param);
	}
}
