/*
 * Declares P/Invoke bindings to pfpro.dll for library setup and cleanup, creating and destroying
 * an int-handled context, and submitting transactions.
 */
using System;
using System.Runtime.InteropServices;


namespace nsoftware.core {
	internal class PfproAPI {
		[DllImport("pfpro.dll", EntryPoint = "pfproInit", CharSet = CharSet.Ansi)]
		public static extern int pfproInit ();

		/// <summary>
		/// phCtx is passed by ref so the native call can write the new context handle back into the
		/// caller's int.
		/// </summary>
		[DllImport("pfpro.dll", EntryPoint = "pfproCreateContext", CharSet = CharSet.Ansi)]
		public static extern int pfproCreateContext ( ref int phCtx, string pszHostAddress, int iHostPort, int iTimeOut, string pszProxyAddress, int iProxyPort, string pszCert_Path, string pszBundledCertPath);

		/// <summary>
		/// The result comes back as a raw pointer rather than a string, so the caller must read it
		/// itself, and that same pointer is what pfproCompleteTransaction takes.
		/// </summary>
		[DllImport("pfpro.dll", EntryPoint = "pfproSubmitTransaction", CharSet = CharSet.Ansi)]
		public static extern int pfproSubmitTransaction ( int hCtx, string pszRequest, int uiLen, ref IntPtr pszResult);

		[DllImport("pfpro.dll", EntryPoint = "pfproCompleteTransaction", CharSet = CharSet.Ansi)]
		public static extern void pfproCompleteTransaction ( IntPtr pszResult);

		[DllImport("pfpro.dll", EntryPoint = "pfproDestroyContext", CharSet = CharSet.Ansi)]
		public static extern int pfproDestroyContext ( int hCtx);

		[DllImport("pfpro.dll", EntryPoint = "pfproCleanup", CharSet = CharSet.Ansi)]
		public static extern int pfproCleanup ();
	}
}
