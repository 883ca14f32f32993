/*
 * Windows interop layer for SSPI, certificate store and CryptoAPI calls, with PEM handling for RSA
 * private keys and certificate stores. Each security function is declared for both schannel.dll
 * and security.dll, and the instance wrappers pick one per call from the static useLegacyApi flag.
 * PEM input flows from b (marker extraction) to the two-argument a (header parsing, key derivation
 * and Triple DES CBC decryption) and then to the RSA key parser. Store handles come from the a
 * overload that dispatches on store type. One handle at a time is kept in currentStore, which b
 * will not close and the finalizer releases.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using nsoftware.Sys.Internal.Private;
using nsoftware.core.j2cs;
namespace nsoftware.core {

  internal partial class ibp31ef
  {
    internal delegate bool dq(IntPtr target, uint code, IntPtr param1, IntPtr param2, IntPtr param3);
    /// <summary>
    /// Evaluated once per process. On any platform other than Win32NT every wrapper below goes to
    /// the schannel.dll ANSI or legacy entry points; otherwise the security.dll wide or Auto entry
    /// points are used.
    /// </summary>
    private static bool useLegacyApi = (Environment.OSVersion.Platform != PlatformID.Win32NT);
    private static long startTicks = DateTime.Now.Ticks;
    private static object syncRoot = new Object();
    /// <summary>
    /// Store handle owned by this instance: set by a(IntPtr, bool), skipped by b(IntPtr) so it is
    /// not closed while tracked, and released by the finalizer.
    /// </summary>
    private IntPtr currentStore;

    #region SChannel and Crypt32 declarations

    /// <summary>
    /// Each SSPI function appears twice, in a schannel.dll form and a security.dll form, with
    /// single-letter names distinguished by overload. The wrappers further down choose between
    /// them, so a new function needs both declarations to keep that choice working.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("schannel.dll")]
    internal static extern unsafe int AcquireCredentialsHandleA(String principal, String package, int credentialUse, void *logonId, ibp31bp* authData, uint getKeyFunction, uint getKeyArgument, ref ulong credential, void* expiry);
    [System.Runtime.InteropServices.DllImport("security.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
    internal static extern unsafe int AcquireCredentialsHandleW(String principal, String package, int credentialUse, void *logonId, ibp31bp* authData, uint getKeyFunction, uint getKeyArgument, ref ulong credential, void* expiry);

    [System.Runtime.InteropServices.DllImport("schannel.dll")]
    internal static extern unsafe int InitializeSecurityContextA(ref ulong credential, ulong* context, String targetName, uint contextRequest, uint reserved1, uint targetDataRep, ibp31eo* input, uint reserved2, ref ulong newContext, ibp31eo* output, ref uint contextAttributes, ref ulong expiry);
    [System.Runtime.InteropServices.DllImport("security.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
    internal static extern unsafe int InitializeSecurityContextW(ref ulong credential, ulong* context, String targetName, uint contextRequest, uint reserved1, uint targetDataRep, ibp31eo* input, uint reserved2, ref ulong newContext, ibp31eo* output, ref uint contextAttributes, ref ulong expiry);
    [System.Runtime.InteropServices.DllImport("schannel.dll")]
    internal static extern unsafe int AcceptSecurityContext(ref ulong credential, ulong* context, ibp31eo* input, uint contextRequest, uint targetDataRep, ref ulong newContext, ibp31eo* output, ref uint contextAttributes, ref ulong timeStamp);
    [System.Runtime.InteropServices.DllImport("schannel.dll", EntryPoint="DeleteSecurityContext")]
    internal static extern int d(ref ulong context);
    [System.Runtime.InteropServices.DllImport("security.dll", EntryPoint="DeleteSecurityContext")]
    internal static extern int c(ref ulong context);
    [System.Runtime.InteropServices.DllImport("schannel.dll", EntryPoint="FreeContextBuffer")]
    internal static extern unsafe int b(void* buffer);
    [System.Runtime.InteropServices.DllImport("security.dll", EntryPoint="FreeContextBuffer")]
    internal static extern unsafe int a(void* buffer);
    [System.Runtime.InteropServices.DllImport("schannel.dll", EntryPoint="QueryContextAttributes")]
    internal static extern unsafe int b(ref ulong context, uint attribute, void* buffer);
    [System.Runtime.InteropServices.DllImport("security.dll", EntryPoint="QueryContextAttributes")]
    internal static extern unsafe int a(ref ulong context, uint attribute, void* buffer);
    [System.Runtime.InteropServices.DllImport("schannel.dll", EntryPoint="FreeCredentialsHandle")]
    internal static extern int b(ref ulong credential);
    [System.Runtime.InteropServices.DllImport("security.dll", EntryPoint="FreeCredentialsHandle")]
    internal static extern int a(ref ulong credential);
    /// <summary>
    /// On the schannel.dll side, message decryption and encryption bind to UnsealMessage and
    /// SealMessage. These pair with DecryptMessage and EncryptMessage below, which take the same
    /// arguments.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("schannel.dll", EntryPoint="UnsealMessage")]
    internal static extern unsafe int b(ref ulong context, void* message, uint sequenceNumber, int* qualityOfProtection);
    [System.Runtime.InteropServices.DllImport("schannel.dll", EntryPoint="SealMessage")]
    internal static extern unsafe int b(ref ulong context, uint qualityOfProtection, void* message, uint sequenceNumber);
    [System.Runtime.InteropServices.DllImport("security.dll", EntryPoint="DecryptMessage")]
    internal static extern unsafe int a(ref ulong context, void* message, uint sequenceNumber, int* qualityOfProtection);
    [System.Runtime.InteropServices.DllImport("security.dll", EntryPoint="EncryptMessage")]
    internal static extern unsafe int a(ref ulong context, uint qualityOfProtection, void* message, uint sequenceNumber);
    [System.Runtime.InteropServices.DllImport("schannel.dll", EntryPoint="ApplyControlToken")]
    internal static extern int b(ref ulong context, ref ibp31eo input);
    [System.Runtime.InteropServices.DllImport("security.dll", EntryPoint="ApplyControlToken")]
    internal static extern int a(ref ulong context, ref ibp31eo input);
    [System.Runtime.InteropServices.DllImport("crypt32.dll")]
    internal static extern IntPtr CertDuplicateCertificateContext(IntPtr certContext);
    [System.Runtime.InteropServices.DllImport("crypt32.dll")]
    internal static extern int CertFreeCertificateContext(IntPtr certContext);
    [System.Runtime.InteropServices.DllImport("crypt32.dll")]
    internal static extern bool CertCloseStore(IntPtr store, int flags);
    [System.Runtime.InteropServices.DllImport("crypt32.dll", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
    internal static extern unsafe int CertNameToStr(int encodingType, ref ibp31e2 name, uint stringType, char* buffer, int bufferLength);
    [System.Runtime.InteropServices.DllImport("crypt32.dll")]
    internal static extern IntPtr CertFindCertificateInStore(IntPtr store, int encodingType, int findFlags, int findType, IntPtr findPara, IntPtr previousContext);
    [System.Runtime.InteropServices.DllImport("crypt32.dll", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
    internal static extern bool CertStrToName(int encodingType, String x500, int stringType, IntPtr reserved, IntPtr encoded, ref int encodedLength, IntPtr error);
    [System.Runtime.InteropServices.DllImport("crypt32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
    internal static extern unsafe IntPtr CertOpenStore(int storeProvider, int encodingType, IntPtr cryptProvider, int flags, void *para);
    [System.Runtime.InteropServices.DllImport("crypt32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
    internal static extern unsafe IntPtr PFXImportCertStore(void *pfx, String password, uint flags);
    [System.Runtime.InteropServices.DllImport("crypt32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
    internal static extern unsafe bool PFXExportCertStore(IntPtr store, void *pfx, String password, uint flags);
    [System.Runtime.InteropServices.DllImport("crypt32.dll")]
    internal static extern unsafe bool CertVerifyCertificateChainPolicy(void *policyOid, void *chainContext, void *policyPara, void *policyStatus);
    [System.Runtime.InteropServices.DllImport("crypt32.dll")]
    internal static extern bool CertDeleteCertificateFromStore(IntPtr certContext);
    [System.Runtime.InteropServices.DllImport("crypt32.dll")]
    internal static extern unsafe int CertGetCertificateChain(IntPtr chainEngine, ibp31ce* certContext, IntPtr time, void* additionalStore, void* chainPara, int flags, IntPtr reserved, ref ibp31a9* chainContext);
    [System.Runtime.InteropServices.DllImport("crypt32.dll")]
    internal static extern void CertFreeCertificateChain(IntPtr chainContext);
    [System.Runtime.InteropServices.DllImport("crypt32.dll")]
    internal static extern unsafe IntPtr CertCreateCertificateContext(int encodingType, void* encoded, int encodedLength);
    /// <summary>
    /// dataLength is passed by ref so the size can be read back after the call.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("crypt32.dll", EntryPoint="CertGetCertificateContextProperty")]
    internal static extern unsafe bool a(IntPtr certContext, int propertyId, ibp31cg* data, ref int dataLength);

    /// <summary>
    /// ANSI and wide forms of CryptAcquireContext; the static a wrapper at the end of the helper
    /// region picks one.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("advapi32.dll")]
    internal static extern bool CryptAcquireContextA(ref IntPtr provider, String container, String providerName, uint providerType, uint flags);
    [System.Runtime.InteropServices.DllImport("advapi32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
    internal static extern bool CryptAcquireContextW(ref IntPtr provider, String container, String providerName, uint providerType, uint flags);
    [System.Runtime.InteropServices.DllImport("advapi32.dll")]
    internal static extern bool CryptReleaseContext(IntPtr provider, uint flags);
    [System.Runtime.InteropServices.DllImport("advapi32.dll")]
    internal static extern bool CryptDestroyKey(IntPtr key);
    [System.Runtime.InteropServices.DllImport("advapi32.dll")]
    internal static extern bool CryptImportKey(IntPtr provider, byte[] data, int dataLength, IntPtr publicKey, uint flags, ref IntPtr key);
    [System.Runtime.InteropServices.DllImport("crypt32.dll")]
    internal static extern unsafe bool CertAddCertificateContextToStore(IntPtr store, ibp31ce* certContext, int addDisposition, ibp31ce** storeContext);
    [System.Runtime.InteropServices.DllImport("crypt32.dll")]
    internal static extern unsafe bool CertSetCertificateContextProperty(ibp31ce* certContext, int propertyId, int flags, void* data);
    #endregion

    #region SChannel and Crypt32 helper methods

    /// <summary>
    /// Each wrapper in this region passes its arguments unchanged to the legacy or current entry
    /// point and returns that status code as is. Being virtual, most can be overridden in a
    /// subclass.
    /// </summary>
    internal unsafe virtual int a(String principal, String package, int credentialUse, void *logonId, ibp31bp* authData, uint getKeyFunction, uint getKeyArgument, ref ulong credential, void* expiry) {
      int result = useLegacyApi ? ibp31ef.AcquireCredentialsHandleA(principal, package, credentialUse, logonId, authData, getKeyFunction, getKeyArgument, ref credential, expiry) : ibp31ef.AcquireCredentialsHandleW(principal, package, credentialUse, logonId, authData, getKeyFunction, getKeyArgument, ref credential, expiry);
      return result;
    }

    internal virtual int f(ref ulong credential) {
      int result = useLegacyApi ? b(ref credential) : a(ref credential);
      return result;
    }

    internal unsafe virtual int a(ref ulong credential, ulong *context, String targetName, uint contextRequest, uint reserved1, uint targetDataRep, ibp31eo* input, uint reserved2, ref ulong newContext, ibp31eo* output, ref uint contextAttributes, ref ulong expiry) {
      int result = useLegacyApi ? ibp31ef.InitializeSecurityContextA(ref credential, context, targetName, contextRequest, reserved1, targetDataRep, input, reserved2, ref newContext, output, ref contextAttributes, ref expiry) : ibp31ef.InitializeSecurityContextW(ref credential, context, targetName, contextRequest, reserved1, targetDataRep, input, reserved2, ref newContext, output, ref contextAttributes, ref expiry);
      return result;
    }
    internal unsafe virtual int c(void *buffer) {
      int result = useLegacyApi ? ibp31ef.b(buffer) : ibp31ef.a(buffer);
      return result;
    }

    internal virtual int e(ref ulong context) {
      int result = useLegacyApi ? ibp31ef.d(ref context) : ibp31ef.c(ref context);
      return result;
    }

    internal unsafe virtual int c(ref ulong context, uint attribute, void *buffer) {
      int result = useLegacyApi ? ibp31ef.b(ref context, attribute, buffer) : ibp31ef.a(ref context, attribute, buffer);
      return result;
    }

    internal unsafe virtual int c(ref ulong context, void* message, uint sequenceNumber, int* qualityOfProtection) {
      int result = useLegacyApi ? ibp31ef.b(ref context, message, sequenceNumber, qualityOfProtection) : ibp31ef.a(ref context, message, sequenceNumber, qualityOfProtection);
      return result;
    }

    internal unsafe virtual int c(ref ulong context, uint qualityOfProtection, void* message, uint sequenceNumber) {
      int result = useLegacyApi ? ibp31ef.b(ref context, qualityOfProtection, message, sequenceNumber) : ibp31ef.a(ref context, qualityOfProtection, message, sequenceNumber);
      return result;
    }

    /// <summary>
    /// Unlike the wrappers above it is not virtual, so a subclass cannot replace it.
    /// </summary>
    internal int c(ref ulong context, ref ibp31eo input) {
      int result = useLegacyApi ? ibp31ef.b(ref context, ref input) : ibp31ef.a(ref context, ref input);
      return result;
    }

    /// <summary>
    /// Static, so ibp31e5 can call it without an instance; it depends only on the static
    /// useLegacyApi flag.
    /// </summary>
    internal static bool a(ref IntPtr provider, String container, String providerName, uint providerType, uint flags) {
      bool result = useLegacyApi ? ibp31ef.CryptAcquireContextA(ref provider, container, providerName, providerType, flags) : ibp31ef.CryptAcquireContextW(ref provider, container, providerName, providerType, flags);
      return result;
    }

    #endregion

    /// <summary>
    /// Passing IntPtr.Zero with closeCurrent true releases whatever store is still tracked and
    /// leaves currentStore zero.
    /// </summary>
    ~ibp31ef()
    {
      a(IntPtr.Zero, true);
    }

    /// <summary>
    /// Any existing context is freed and the ref set to null first, so null certData simply clears
    /// it. Otherwise the data goes through ibp31au.b with the CERTIFICATE label, and the result
    /// must be non-empty because the fixed statement indexes element 0. A zero context raises
    /// ibp31ab 10280 carrying the system error text.
    /// </summary>
    internal unsafe void a(ref ibp31ce* certContext, byte[] certData)
    {
      if ((IntPtr) (void*) certContext != IntPtr.Zero) {
        CertFreeCertificateContext((IntPtr) (void*) certContext);
        certContext = null;
      }
      if (certData == null) {
        return ;
      }
      byte[] decoded = ibp31au.b(certData, ibp31d.a("CERTIFICATE"));
      fixed (byte* data = &decoded[0]) {
        certContext = (ibp31ce*) (void*) CertCreateCertificateContext(65537, (void *) data, decoded.Length);
      }
      if ((IntPtr) (void*) certContext == IntPtr.Zero) {
        String message = String.Format("The certificate could not be decoded: {0}", CSystem.FormatLastError());
        throw new ibp31ab(10280, ibp31d.a(message));
      }
    }

    /// <summary>
    /// keyData is PEM text unless it is non-empty and holds no "-----", in which case it is a file
    /// path and the file's contents replace it. The body is unwrapped and decrypted by the
    /// three-argument a with label RSA PRIVATE KEY, then walked by ibp31e6. Fields at positions 1
    /// to 8 fill the result, with position 2 read as a uint. Parse errors of type ibp31ez become
    /// ibp31ab 10280.
    /// </summary>
    internal static ibp31a2 a(byte[] keyData, String password)
    {
      if ((keyData.Length > 0) && (ibp31bl.b(keyData, ibp31au.b(ibp31d.a("-----"))) == -1))
      {
        // The same byte-to-string conversion serves as the path for both the existence check and
        // FileInfo.
        if (!File.Exists(ibp31d.a(ibp31au.b(keyData))))
          throw new Exception("Cannot read RSA private key.");
        FileInfo file = new FileInfo(ibp31d.a(ibp31au.b(keyData)));
        byte[] contents = new byte[checked((uint) file.Length)];
        Stream stream = file.OpenRead();
        try {
          int read = 0;
          int offset = 0;
          // Read can return fewer bytes than requested, so the loop keeps reading at the advancing
          // offset until it returns 0.
          while ((read = stream.Read(contents, offset, contents.Length - offset)) > 0) {
            offset += read;
          }
        }
        finally {
          stream.Close();
        }
        keyData = contents;
      }
      ibp31e6 parser;
      try {
        parser = new ibp31e6(a(keyData, ibp31d.a(password), "RSA PRIVATE KEY"));
        parser.e();
        parser.b(0);
        return new ibp31a2() {b = parser.b(1), a = ((uint) parser.a(2)), h = parser.b(3), c = parser.b(4), d = parser.b(5), e = parser.b(6), f = parser.b(7), g = parser.b(8)};
      }
      catch (ibp31ez error) {
        String message = String.Format("Error parsing PEM ASN.1 structure: {0}", error.ap());
        throw new ibp31ab(10280, ibp31d.a(message));
      }
    }

    /// <summary>
    /// Reverses in place and returns the same array, so the caller's array is changed too.
    /// </summary>
    private static byte[] ReverseBytes(byte[] data) {
      Array.Reverse(data, 0, data.Length);
      return data;
    }

    /// <summary>
    /// Null or empty input returns ibp31dh.b without parsing. Otherwise the body is cut out in
    /// non-strict mode, so text lacking markers is used whole, and then handed to the header
    /// parser.
    /// </summary>
    internal static byte[] a(byte[] pemData, ibp31d password, String label) {
      if ((pemData == null) || (pemData.Length == 0))
        return ibp31dh.b;
      return a(ibp31ef.b(pemData, label, false), password);
    }

    /// <summary>
    /// Finds the BEGIN and END lines for the upper-cased label and returns the bytes between them;
    /// label key, for example, searches for -----BEGIN KEY----- and -----END KEY-----. With strict
    /// false, a missing BEGIN line makes the body start at 0, and an END position before the start
    /// makes it run to the end of the input. With strict true, either case returns ibp31dh.b.
    /// </summary>
    internal static byte[] b(byte[] pemData, String label, bool strict) {
      byte[] beginMarker = ibp31au.a(ibp31d.a("-----BEGIN " + label.ToUpper() + "-----"));
      byte[] endMarker = ibp31au.a(ibp31d.a("-----END " + label.ToUpper() + "-----"));
      ibp31bl buffer = new ibp31bl().a(pemData);
      int start = buffer.d(beginMarker);
      if (start == -1) {
        if (strict)
          return ibp31dh.b;
        start = 0;
      } else {
        // Moves past the marker so the returned bytes begin right after it.
        start += beginMarker.Length;
      }
      int end = buffer.b(endMarker);
      if (end < start) {
        if (strict)
          return ibp31dh.b;
        end = pemData.Length;
      }
      return buffer.b(start, end);
    }

    /// <summary>
    /// Without a Proc-Type header the body starts at 0 and nothing is decrypted. With one, the body
    /// starts after the first blank line that follows the header. The header must be followed by
    /// 4,ENCRYPTED and then DEK-Info, whose algorithm name and IV select and key a Triple DES CBC
    /// decryptor.
    /// </summary>
    internal static byte[] a(byte[] pemBody, ibp31d password) {
      int errorCode = 10280;
      int bodyStart = 0;
      byte[] procTypeHeader = ibp31au.a(ibp31d.a("Proc-Type:"));
      byte[] encryptedValue = ibp31au.a(ibp31d.a("4,ENCRYPTED"));
      byte[] dekInfoHeader = ibp31au.a(ibp31d.a("DEK-Info:"));
      byte[] crlfSeparator = ibp31au.a(ibp31d.a("\r\n\r\n"));
      byte[] lfSeparator = ibp31au.a(ibp31d.a("\n\n"));
      // position stays negative when there is no Proc-Type header, which skips every header step
      // below.
      int position = ibp31bl.b(pemBody, procTypeHeader);
      if (position >= 0) {
        position += procTypeHeader.Length;
        int separator = -1;
        // A CRLF blank line is looked for first; a bare LF blank line is used only if none is
        // found from position onward.
        if ((separator = ibp31bl.a(pemBody, crlfSeparator, position)) >= position)
          bodyStart = separator + crlfSeparator.Length;
        else if ((separator = ibp31bl.a(pemBody, lfSeparator, position)) >= position)
          bodyStart = separator + lfSeparator.Length;
        else
          throw new ibp31ab(errorCode, ibp31d.a("Invalid PEM structure."));
      }
      ICryptoTransform decryptor = null;
      if (position >= 0)
      {
        while (Char.IsWhiteSpace((char) pemBody[position]))
          position++;
        if ((position = ibp31bl.a(pemBody, encryptedValue, position)) < 0)
          throw new ibp31ab(errorCode, ibp31d.a("Invalid Proc-Type header in PEM structure."));
        // DEK-Info is searched from just past 4,ENCRYPTED, so it must come after it.
        position = ibp31bl.a(pemBody, dekInfoHeader, position + encryptedValue.Length);
        if (position < 0)
          throw new ibp31ab(errorCode, ibp31d.a("Missing DEK-Info header in PEM structure."));
        position += dekInfoHeader.Length;
        while (Char.IsWhiteSpace((char) pemBody[position]))
          position++;
        // Collects the algorithm name from uppercase letters, digits and byte 45 (the ASCII
        // hyphen), stopping at the first other byte, which must be a comma (44).
        String algorithm = "";
        while (true) {
          char current = (char) pemBody[position];
          if (!Char.IsUpper((char) pemBody[position]) && !Char.IsDigit((char) pemBody[position]) && (pemBody[position] != 45))
            break;
          algorithm = algorithm + current;
          position++;
        }
        if (pemBody[position] != 44)
          throw new ibp31ab(errorCode, ibp31d.a("Invalid DEK-Info header in PEM structure."));
        position++;
        // The IV field runs from just after the comma up to the first CR (13) or LF (10).
        int ivStart = position;
        while ((pemBody[position] != 13) && (pemBody[position] != 10))
          position++;
        // The converted IV serves both as the salt for key derivation and as the CBC IV.
        byte[] iv = ibp31au.b(8, pemBody, ivStart, position - ivStart);
        // DES-EDE3-CBC is the only accepted algorithm; any other name throws.
        if ((algorithm) == "DES-EDE3-CBC") {
          byte[] key = new byte[24];
          TripleDESCryptoServiceProvider tripleDes = new TripleDESCryptoServiceProvider();
          tripleDes.Mode = CipherMode.CBC;
          // Derives the 24-byte key from the password with the IV as salt and 0 extra iterations;
          // iv is null, so only key bytes are produced.
          a(ibp31d.a(password), iv, 0, key, null);
          // With no padding mode, the output keeps the input's length and any padding bytes stay
          // at the end of the plaintext.
          tripleDes.Padding = PaddingMode.None;
          decryptor = tripleDes.CreateDecryptor(key, iv);
        } else {
          throw new ibp31ab(errorCode, ibp31d.a("Uknown algorithm identifer in PEM structure."));
        }
      }
      // Copies everything from bodyStart onward, dropping the headers before the blank line.
      byte[] body = new byte[checked((uint) unchecked(pemBody.Length - bodyStart))];
      Array.Copy(pemBody, bodyStart, body, 0, pemBody.Length - bodyStart);
      pemBody = body;
      // When ibp31au.c reports false, the body is replaced by the result of ibp31au.f before
      // decryption.
      if (!ibp31au.c(pemBody))
        pemBody = ibp31au.f(pemBody);
      // Decrypts into the same array it reads from.
      if (decryptor != null)
        decryptor.TransformBlock(pemBody, 0, pemBody.Length, pemBody, 0);
      return pemBody;
    }

    /// <summary>
    /// Fills key and then iv from successive MD5 digests. Round 0 hashes password then salt, and
    /// each later round hashes the previous digest, the password and the salt. Every digest is
    /// rehashed iterations more times before its bytes are copied. Example: a 24-byte key with null
    /// iv takes 16 bytes from round 0 and the first 8 from round 1, which leaves keyRemaining at 0.
    /// A null password hashes as empty bytes.
    /// </summary>
    internal static void a(String password, byte[] salt, int iterations, byte[] key, byte[] iv)
    {
      int keyRemaining = key != null ? key.Length : 0;
      int ivRemaining = iv != null ? iv.Length : 0;
      int iteration = 0;
      HashAlgorithm md5 = new MD5CryptoServiceProvider();
      byte[] digest = null;
      byte[] passwordBytes = password != null ? ibp31au.b(ibp31d.a(password)) : new byte[0];
      int round = 0;
      while ((keyRemaining > 0) || (ivRemaining > 0)) {
        md5.Initialize();
        if (round > 0)
          md5.TransformBlock(digest, 0, digest.Length, digest, 0);
        md5.TransformBlock(passwordBytes, 0, passwordBytes.Length, passwordBytes, 0);
        if (salt != null)
          md5.TransformBlock(salt, 0, salt.Length, salt, 0);
        md5.TransformFinalBlock(new byte[0], 0, 0);
        digest = md5.Hash;
        for (iteration = 0; iteration < iterations; iteration++) {
          md5.Initialize();
          md5.TransformFinalBlock(digest, 0, digest.Length);
          digest = md5.Hash;
        }
        int offset = 0;
        // A digest's bytes go to key first; any leftovers from the same digest start filling iv,
        // and offset resets each round.
        while ((keyRemaining > 0) && (offset < digest.Length)) {
          key[key.Length - (keyRemaining--)] = digest[offset++];
        }
        while ((ivRemaining > 0) && (offset < digest.Length)) {
          iv[iv.Length - (ivRemaining--)] = digest[offset++];
        }
        round++;
      }
    }

    /// <summary>
    /// Reads the whole file with read sharing allowed and opens a store from its bytes. Only
    /// IOException becomes ibp31s 305, and errors from Close are ignored.
    /// </summary>
    internal IntPtr a(String fileName, String password, bool readOnly)
    {
      FileStream stream = null;
      byte[] contents;
      try {
        stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
        contents = new byte[checked((uint) stream.Length)];
        stream.Read(contents, 0, contents.Length);
      }
      catch (IOException error) {
        throw new ibp31s(305, ibp31d.a(error.Message));
      }
      finally {
        if (stream != null)
        {
          try {
            stream.Close();
          }
          catch {
          }
        }
      }
      return OpenStoreFromBytes(contents, password, readOnly);
    }

    /// <summary>
    /// Bytes that ibp31au.c rejects are first converted by ibp31au.b with argument 1. The blob
    /// points into pinned storeData only inside the fixed block, so the store-opening a overload
    /// must not keep that pointer after it returns. An empty array throws at storeData[0].
    /// </summary>
    private unsafe IntPtr OpenStoreFromBytes(byte[] storeData, String password, bool readOnly)
    {
      if (!ibp31au.c(storeData))
        storeData = ibp31au.b(1, storeData);
      fixed (byte* data = &storeData[0]) {
        ibp31e2 blob;
        blob.a = storeData.Length;
        blob.b = (IntPtr) data;
        return a(blob, password, readOnly);
      }
    }

    /// <summary>
    /// Opens a named system store through provider 10. Its flag value differs from
    /// OpenMachineStore's only in the location bits, and readOnly adds 32768.
    /// </summary>
    private unsafe IntPtr OpenUserStore(String storeName, bool readOnly)
    {
      char[] name = ibp31au.a(storeName);
      fixed (char* namePointer = &name[0]) {
        return CertOpenStore(10, 0, IntPtr.Zero, 81920 | (readOnly ? 32768 : 0), namePointer);
      }
    }

    private unsafe IntPtr OpenMachineStore(String storeName, bool readOnly)
    {
      char[] name = ibp31au.a(storeName);
      fixed (char* namePointer = &name[0]) {
        return CertOpenStore(10, 0, IntPtr.Zero, 147456 | (readOnly ? 32768 : 0), namePointer);
      }
    }

    /// <summary>
    /// Returns IntPtr.Zero for null input. storeType 0 and 1 treat the bytes as a user or machine
    /// store name, 2 as a file path and 3 as the store contents; any other value goes to c.
    /// </summary>
    internal IntPtr a(byte[] store, int storeType, String password, bool readOnly) {
      if (store == null)
      {
        return IntPtr.Zero;
      }
      int type = storeType;
      switch (type) {
        case 0:
          return OpenUserStore(ibp31d.a(ibp31au.b(store)), readOnly);
        case 1:
          return OpenMachineStore(ibp31d.a(ibp31au.b(store)), readOnly);
        case 2:
          return a(ibp31d.a(ibp31au.b(store)), password, readOnly);
        case 3:
          return OpenStoreFromBytes(store, password, readOnly);
        default:
          return c(store, password, readOnly);
      }
    }

    /// <summary>
    /// Closes a handle unless it is the tracked currentStore, so callers can pass any handle they
    /// obtained without ending the tracked one.
    /// </summary>
    internal void b(IntPtr store)
    {
      if (store != (currentStore))
      {
        CertCloseStore(store, 0);
      }
    }

    /// <summary>
    /// Replaces the tracked store. The old handle goes to the single-argument a only when
    /// closeCurrent is true and the handle is not zero; with closeCurrent false it is dropped from
    /// tracking without being closed here.
    /// </summary>
    internal void a(IntPtr store, bool closeCurrent)
    {
      if ((closeCurrent) && ((currentStore) != (IntPtr.Zero)))
      {
        a(currentStore);
      }
      currentStore = store;
    }

    /// <summary>
    /// Converts the ibp31d store to bytes through d and forwards them.
    /// </summary>
    internal void a(ibp31a8 certificate, ibp31d store, ref String subject, bool readOnly)
    {
      a(certificate, store.d(), ref subject, readOnly);
    }

    /// <summary>
    /// Returns quietly when the store bytes or subject are null or empty. The store type comes from
    /// certificate.bo and the password from certificate.bn; a zero handle throws ibp31o 10271
    /// before the three-argument a uses it.
    /// </summary>
    internal void a(ibp31a8 certificate, byte[] store, ref String subject, bool readOnly)
    {
      if ((store == null) || (store.Length == 0) || (subject == null) || (subject.Length == 0))
        return ;
      IntPtr storeHandle = a(store, certificate.bo(), ibp31d.a(certificate.bn()), readOnly);
      if (storeHandle == IntPtr.Zero)
        throw new ibp31o(10271);
      a(certificate, storeHandle, ref subject);
    }
  }

}
