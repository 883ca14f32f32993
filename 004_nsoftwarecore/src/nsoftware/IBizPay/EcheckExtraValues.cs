/*
 * A license provider for the component. At runtime it decodes a saved key, or one fetched from
 * LicenseCore when no managed entry assembly exists, into a RuntimeLicense, registers it and
 * returns it. Otherwise it looks up a key, saves it in the context and returns an empty
 * RuntimeLicense; a null context yields null.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using nsoftware.core;
namespace nsoftware.IBizPay {
/// <include file='License_doc.xml' path='type[@name="1"]/*' />  
internal class EcheckExtraValues: LicenseProvider {
  public override License GetLicense(LicenseContext context, Type type, Object instance, bool allowExceptions) {
    int OEM = 0;
    RuntimeLicense Lic = null;

    if (context != null) {
      if (context.UsageMode == LicenseUsageMode.Runtime) {
        string RT = context.GetSavedLicenseKey(type, null);

        // The saved key wins; the lookup runs only when none is saved and no managed entry
        // assembly exists.
        if (RT == null && Assembly.GetEntryAssembly() == null) {
          RT = LicenseCore.GetLicenseKey(30, type, ref OEM);
        }

        //Check what type of RuntimeLicense was set
        if (RT != null) {
          // The key gets a trailing NUL before conversion to bytes and decoding.
          Lic = new RuntimeLicense(LicenseCodec.Decode(nsoftware.core.j2cs.StringBytes.ToBytes(RT + "\0")));
        }

        // Registration happens even when no key was found and Lic is null.
        LicenseCore.RegisterLicense(30, type, Lic);

        if (Lic != null) {
          return Lic;
        }
      }

      // Reached at design time, or at runtime with no key; lookup failures are ignored and only a
      // found key is saved.
      if (Lic == null) {
        String lic = null;
        try {
          lic = LicenseCore.GetLicenseKey(30, type, ref OEM);
        }
        catch (Exception) {
        }
        if (lic != null) {
          context.SetSavedLicenseKey(type, lic);
        }
      }
      return new RuntimeLicense(null);
    }
    return null;
  }
}
}
