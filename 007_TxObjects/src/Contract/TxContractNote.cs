/*
 * Records a note against a contract header in CONTNOTE and returns the new row's identity. Only
 * the four-argument constructor sets the link and builds the company Database. Save reads that
 * Database's connection string to open its own SqlConnection.
 */
using System;
using MelveZo;
using System.Data.SqlClient;
using TxObjects.Exceptions;

namespace TxObjects.Contract
{
    public class TxContractNote
    {
        private readonly int _link;
        private readonly Database _dbCompany;
        /// <summary>
        /// This constructor creates no Database and leaves the link at 0, while Save needs that
        /// Database for its connection string.
        /// </summary>
        public TxContractNote()
        { }
        public TxContractNote(int link, string note, string user, bool systemNote = true)
        {
            _link = link;
            Note = note;
            User = user;
            SystemNote = systemNote;

            _dbCompany = new Database(MelveZo.User.strServer, 
                                       MelveZo.User.strUserId, 
                                       MelveZo.User.strPassWord, 
                                       MelveZo.User.strDataBase_COMP, 
                                       true);
        }
        public string User { get; set; }
        public string Note { get; set; }
        public bool SystemNote { get; set; }

        /// <summary>
        /// Checks that the link is not negative and that the note and user have non-blank text. It
        /// then inserts with the server's current time and returns SCOPE_IDENTITY as an int, or -1
        /// when that value does not parse. A link of 0 passes the check.
        /// </summary>
        public int Save()
        {
            if (_link < 0)
            {
                throw new ArgumentException("Contract header ID not present.");
            }
            if (string.IsNullOrWhiteSpace(Note)) throw new ArgumentException("Note is required.", "Note");
            if (string.IsNullOrWhiteSpace(User)) throw new ArgumentException("User is required.", "User");

            // Both statements run as one batch, so SCOPE_IDENTITY returns the identity produced by
            // this insert.
            const string sql = @"INSERT INTO CONTNOTE (CONTNOTE_LINK,CONTNOTE_DATE,CONTNOTE_USER,CONTNOTE_NOTE,CONTNOTE_SYSNOTE) VALUES (@CONTNOTE_LINK,GETDATE(),@CONTNOTE_USER,@CONTNOTE_NOTE,@CONTNOTE_SYSNOTE)
                SELECT SCOPE_IDENTITY()";

            using (var connection = new SqlConnection(_dbCompany.strConnect))
            {
                using (var command = new SqlCommand(sql, connection))
                {
                    command.Parameters.AddWithValue("CONTNOTE_LINK", _link);
                    command.Parameters.AddWithValue("CONTNOTE_USER", User);
                    command.Parameters.AddWithValue("CONTNOTE_NOTE", Note);
                    command.Parameters.AddWithValue("CONTNOTE_SYSNOTE", SystemNote);

                    command.Connection.Open();

                    var rowID = command.ExecuteScalar();

                    int retVal;
                    if (!Int32.TryParse(rowID.ToString(), out retVal))
                    {
                        return -1;
                    }
                    return retVal;
                }
            }
        }
    }
}
