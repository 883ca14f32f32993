/*
 * Declares P/Invoke bindings to kernel32.dll for copying bytes between raw pointers and reading
 * the last Win32 error code.
 */
using System.Runtime.InteropServices;


namespace nsoftware.core {
	internal class Kernel32 {
		[DllImport("kernel32.dll", EntryPoint = "RtlMoveMemory")]
		internal static extern unsafe int RtlMoveMemory ( byte* destination, byte* source, int length);

		[DllImport("kernel32.dll", EntryPoint = "GetLastError")]
		internal static extern int GetLastError ();
	}
}
