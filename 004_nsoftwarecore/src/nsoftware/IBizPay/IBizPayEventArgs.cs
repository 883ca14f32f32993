/*
 * Event argument classes for error, server certificate and SSL status events. Their internal
 * fields are set from inside the assembly, while handlers see read-only properties. Only Accept
 * has a setter, so it is the one value a handler can change.
 */
using System;

namespace nsoftware.IBizPay {
  /// <include file='IBizPayEventArgs_doc.xml' path='type[@name="1"]/*' />  
  public class IchargeErrorEventArgs : EventArgs {
    
    /// <summary>
    /// Holds the numeric code behind ErrorCode; it stays 0 unless set within the assembly.
    /// </summary>
    internal int _ErrorCode;
    /// <include file='IBizPayEventArgs_doc.xml' path='type[@name="1"]/property[@name="ErrorCode"]/*' />
    public int ErrorCode {
      get { return _ErrorCode; }
    }

    internal String _Description;
    /// <include file='IBizPayEventArgs_doc.xml' path='type[@name="1"]/property[@name="Description"]/*' />
    public String Description {
      get { return _Description; }
    }
  }

  /// <include file='IBizPayEventArgs_doc.xml' path='type[@name="2"]/*' />  
  public class IchargeSSLServerAuthenticationEventArgs : EventArgs {
    
    /// <summary>
    /// Raw certificate bytes; CertEncoded below is derived from them.
    /// </summary>
    internal byte[] _CertEncodedB;
    /// <include file='IBizPayEventArgs_doc.xml' path='type[@name="2"]/property[@name="CertEncodedB"]/*' />
    public byte[] CertEncodedB {
      get { return _CertEncodedB; }
    }
    /// <include file='IBizPayEventArgs_doc.xml' path='type[@name="2"]/property[@name="CertEncoded"]/*' />
    public string CertEncoded {
    // Converted on every read with no caching, so it always reflects the current bytes in
    // CertEncodedB.
    get { return nsoftware.core.j2cs.ByteConverter.BytesToString(CertEncodedB); }
  }

    internal String _CertSubject;
    /// <include file='IBizPayEventArgs_doc.xml' path='type[@name="2"]/property[@name="CertSubject"]/*' />
    public String CertSubject {
      get { return _CertSubject; }
    }

    internal String _CertIssuer;
    /// <include file='IBizPayEventArgs_doc.xml' path='type[@name="2"]/property[@name="CertIssuer"]/*' />
    public String CertIssuer {
      get { return _CertIssuer; }
    }

    internal String _Status;
    /// <include file='IBizPayEventArgs_doc.xml' path='type[@name="2"]/property[@name="Status"]/*' />
    public String Status {
      get { return _Status; }
    }

    /// <summary>
    /// Stays false unless set within the assembly or by a handler through Accept.
    /// </summary>
    internal bool _Accept;
    /// <include file='IBizPayEventArgs_doc.xml' path='type[@name="2"]/property[@name="Accept"]/*' />
    public bool Accept {
      get { return _Accept; }
      set { _Accept = value; }
    }
  }

  /// <include file='IBizPayEventArgs_doc.xml' path='type[@name="3"]/*' />  
  public class IchargeSSLStatusEventArgs : EventArgs {
    
    /// <summary>
    /// The only value these args carry; it stays null unless set within the assembly.
    /// </summary>
    internal String _Message;
    /// <include file='IBizPayEventArgs_doc.xml' path='type[@name="3"]/property[@name="Message"]/*' />
    public String Message {
      get { return _Message; }
    }
  }
}
