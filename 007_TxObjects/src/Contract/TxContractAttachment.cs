/*
 * Stores a file attachment against a contract header row in the company database. The constructor
 * captures the link, the file details and a database built from the User settings. Save validates
 * the fields, inserts one CONTATTACH row and returns its new identity.
 */
using System;
using MelveZo;

namespace TxObjects.Contract
{
    public class TxContractAttachment
    {
        private readonly Database _dbCompany;

        private readonly int _link;

        /// <summary>
        /// Sets no link and no database, so Save needs an instance built by the other constructor.
        /// </summary>
        public TxContractAttachment()
        { }

        public TxContractAttachment(
            int link,
            string fileName,
            byte[] file,
            string note = "")
        {
            _link = link;
            this.Note = note;
            this.FileName = fileName;
            this.File = file;

            // Save takes its connection string from this object.
            _dbCompany =
                new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
        }

        public string FileName { get; set; }
        public string Note { get; set; }
        public byte[] File { get; set; }
        /// <summary>
        /// Neither constructor sets this, so it is stored as 0 unless it is assigned before Save.
        /// </summary>
        public int AttachmentType { get; set; }

        public int Save()
        {
            // A link of 0 passes this check; only negative values are rejected.
            if (_link < 0)
            {
                throw new ArgumentException("Contract header ID not present.");
            }

            if (string.IsNullOrWhiteSpace(FileName))
            {
                throw new ArgumentException("FileName is required.", "FileName");
            }

            if (File == null || File.Length < 1)
            {
                throw new ArgumentException("File is required.", "File");
            }

            // SCOPE_IDENTITY returns the identity generated by this INSERT in the same batch, so
            // ExecuteScalar yields the new row's ID.
            string sqlString = @"INSERT INTO CONTATTACH(CONTATTACH_LINK,CONTATTACH_NAME,CONTATTACH_FILE,CONTATTACH_NOTE,CONTATTACH_TYPE) VALUES (@CONTATTACH_LINK,@CONTATTACH_NAME,@CONTATTACH_FILE,@CONTATTACH_NOTE,@CONTATTACH_TYPE)
                SELECT SCOPE_IDENTITY()";

            using (System.Data.SqlClient.SqlConnection conn =
                new System.Data.SqlClient.SqlConnection(_dbCompany.strConnect))
            {
                using (System.Data.SqlClient.SqlCommand cmd =
                    new System.Data.SqlClient.SqlCommand(sqlString, conn))
                {
                    cmd.Parameters.AddWithValue("@CONTATTACH_LINK", _link);
                    cmd.Parameters.AddWithValue("@CONTATTACH_NAME", FileName);
                    cmd.Parameters.AddWithValue("@CONTATTACH_FILE", File);
                    // A null note is stored as an empty string.
                    cmd.Parameters.AddWithValue("@CONTATTACH_NOTE", Note ?? "");
                    cmd.Parameters.AddWithValue("@CONTATTACH_TYPE", AttachmentType);

                    cmd.Connection.Open();
                    object res = cmd.ExecuteScalar();

                    int returnValue;
                    // The identity comes back as a decimal; its text, for example "42", parses to
                    // 42, while text that is not an integer gives -1.
                    if (int.TryParse(res.ToString(), out returnValue))
                    {
                        return returnValue;
                    }
                    else
                    {
                        return -1;
                    }

                }
            }
        }
    }
}
