/*
 * Shows the end user license agreement from an RTF resource embedded in the assembly and reports
 * the user's choice through DialogResult. Accepting stores the agreement version in the TRUXSYS
 * row keyed EULAACCEPTED and returns Yes. Declining, an unreadable resource or a failed database
 * write returns No.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

using MelveZo.MessageDialogs;

namespace MelveZo.Licensing
{
	public partial class dlgLicenseAgreement : System.Windows.Forms.Form
	{
		public dlgLicenseAgreement()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void dlgLicenseAgreement_Load(object sender, EventArgs e)
		{
			try
			{
				Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
				// The resource name must match the embedded file's namespace-qualified name, or
				// the stream comes back null, the StreamReader constructor throws, and the catch
				// below runs.
				using (Stream streamDoc = assembly.GetManifestResourceStream("MelveZo.DBCreation.LicenseAgreement.rtf"))
				{
					using (StreamReader reader = new StreamReader(streamDoc))
					{
						this.txtLicenseAgreement.Rtf = reader.ReadToEnd();
					}
				}
            }
            catch (Exception)
            {
                // Set before closing so the caller sees No even though the agreement text never
                // appeared.
                this.DialogResult = DialogResult.No;
                
				TxMessageDialog.Show("Could not open License Agreement","License Agreement");
                this.Close();
            }
		}

        private void btnAgree_Click(object sender, EventArgs e)
        {
            try
            {
                // Updates the row or inserts it in one transaction. Holding updlock with
                // serializable on the key means two simultaneous acceptances cannot both take the
                // insert branch. A null version is written as an empty string, and single quotes
                // are doubled so the value stays a valid SQL literal.
                string strQuery = @"begin tran
                        if exists (select * from TRUXSYS with (updlock,serializable) where TRUXSYS_KEY = 'EULAACCEPTED')
	                        begin
		                        UPDATE 
			                        TRUXSYS 
		                        SET 
			                        TRUXSYS_VALUE = '" + (MelveZo.DBCreation.DBUpdater.sAgreementVer ?? "").Replace("'", "''") + @"' 
		                        WHERE 
			                        TRUXSYS_KEY = 'EULAACCEPTED'
	                        end
                        else
	                        begin
		                        insert into TRUXSYS values 
			                        ('EULAACCEPTED','" + (MelveZo.DBCreation.DBUpdater.sAgreementVer ?? "").Replace("'", "''") + @"')
	                        end
                    commit tran";
                Database dbtemp = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA);
                dbtemp.ExcuteSqlNonQuery(strQuery);
                // Yes is returned only after the statement ran without throwing.
                this.DialogResult = DialogResult.Yes;
                this.Close();
            }
            catch (Exception)
            {
                this.DialogResult = DialogResult.No;

                TxMessageDialog.Show("Failed to Update License Agreement", "License Agreement");
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }
	}
}
