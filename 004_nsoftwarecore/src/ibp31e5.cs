/*
 * Wraps one CryptoAPI provider context and one imported key handle. A caller first acquires the
 * context through an a overload that takes a provider name and container; this releases any
 * earlier handles first. The caller then imports a key blob into that context. Both handles are
 * released together by the parameterless a, which the finalizer also runs.
 */
using System;
using nsoftware.Sys.Internal.Private;
using nsoftware.core.j2cs;
namespace nsoftware.core {

  internal class ibp31e5
   {
    private IntPtr providerHandle;
    private IntPtr keyHandle;

    internal ibp31e5() {
      providerHandle = IntPtr.Zero;
      keyHandle = IntPtr.Zero;
    }

    ~ibp31e5() {
      a();
    }

    #region Helper methods

    /// <summary>
    /// Each handle is zeroed after release, so calling this again or from the finalizer does
    /// nothing more.
    /// </summary>
    internal void a() {
      if (providerHandle != IntPtr.Zero) {
        ibp31ef.CryptReleaseContext(providerHandle, 0);
        providerHandle = IntPtr.Zero;
      }
      if (keyHandle != IntPtr.Zero) {
        ibp31ef.CryptDestroyKey(keyHandle);
        keyHandle = IntPtr.Zero;
      }
    }

    internal void a(String providerName, String container, uint flags) {
      a(providerName, container, 1, flags);
    }

    internal void a(String providerName, String container, uint providerType, uint flags) {
      a();
      if ((providerName != null) && (providerName.Length == 0))
        providerName = null;
      // A failure is ignored when flag bit 16 is set. Otherwise the one error code checked below
      // triggers a retry with bit 8 added, and any other error throws 10221.
      if ((!ibp31ef.a(ref providerHandle, container, providerName, providerType, flags)) && ((flags & 16) != 16))
      {
        String message;
        if (-2146893802 == CSystem.GetLastError()) {
          if (!ibp31ef.a(ref providerHandle, container, providerName, providerType, 8 | flags)) {
            message = String.Format("Could not create new keyset: {0}", CSystem.FormatLastError());
            throw new ibp31o(10221, ibp31d.a(message));
          }
        }
        else {
          message = String.Format("Could not acquire CSP: {0}", CSystem.FormatLastError());
          throw new ibp31o(10221, ibp31d.a(message));
        }
      }
    }

    internal void a(byte[] keyBlob, uint flags) {
      // keyHandle is overwritten by the import, so a context must already be acquired through the
      // four-argument a.
      if (!ibp31ef.CryptImportKey(providerHandle, keyBlob, keyBlob.Length, IntPtr.Zero, flags, ref keyHandle))
        throw new ibp31c0(CSystem.GetLastError(), "Could not import key.");
    }

    #endregion
  }

}
