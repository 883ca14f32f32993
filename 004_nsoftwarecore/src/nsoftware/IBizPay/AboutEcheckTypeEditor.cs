/*
 * A design-time property editor that opens an about dialog when invoked; the dialog text comes
 * from LicenseCore and is replaced by OEM text when the lookup reports a nonzero OEM code.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using nsoftware.core;
namespace nsoftware.IBizPay {
/// <include file='AboutEcheckTypeEditor_doc.xml' path='type[@name="1"]/*' />  
[System.Runtime.InteropServices.ComVisible(false)]
public class AboutEcheckTypeEditor: UITypeEditor {
  /// <include file='AboutEcheckTypeEditor_doc.xml' path='type[@name="1"]/method[@name="EditValue"]/*' />  
  public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
    int OEM = 0;
    string sData = null;
    try {
      // Any exception here is swallowed, so the dialog still opens; OEM stays 0 unless the call
      // set it through its ref parameter.
      sData = LicenseCore.GetAboutInfo(30, null, ref OEM, ref sData, false);
    } catch (Exception) {
    }
    if( OEM != 0 )
      sData = LicenseCore.GetOemInfo(OEM);
    
    new AboutDialog(sData).ShowDialog();
    
    // The edited value always becomes an empty string, whatever value came in.
    return "";
  }
  
  /// <include file='AboutEcheckTypeEditor_doc.xml' path='type[@name="1"]/method[@name="GetEditStyle"]/*' />  
  public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
    // Without a context and instance, the base editor's style is used, so the dialog is offered
    // only on a real object.
    if(context != null && context.Instance != null)
      return UITypeEditorEditStyle.Modal;
		
    return base.GetEditStyle(context);
  }
}
}
