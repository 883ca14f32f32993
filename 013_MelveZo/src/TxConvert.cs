/*
 * Creates a SQL Server database and builds its schema from a script embedded in the assembly, and
 * can also open ODBC connections to DBF sources. The constructor that takes a connection string
 * creates the target database at once, then builds the shared sqlConnection that
 * CreateCompanyTables later opens, uses and closes. The create and drop methods each use a
 * short-lived connection of their own and write SQL errors to the console; only CreateMelterenDB
 * passes the error on to the caller.
 */
using System;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Reflection;
using Microsoft.CSharp;
using System.IO;
using System.CodeDom;
using System.CodeDom.Compiler;

namespace MelveZo
{
	public class TxConvert
	{
		private String sUser ;
		private String sPassWord ;
		private String sSqlServerName ;
		private String sSqlDataBaseName ;
		/// <summary>
		/// Goes unquoted into the create and drop statements for this database, unlike
		/// sSqlDataBaseName, which goes through QuoteName.
		/// </summary>
		private String sSqlMelterenDataBaseName = "MELTEREN_DATA" ;
		private String sDbfSourcePath ;

		private String sDbfMelterenSourcePath ;
		/// <summary>
		/// When set, both connection-string builders return it as is, so the server, user, password
		/// and database fields are then ignored for SQL connections.
		/// </summary>
		private String sConnectionString ;

		/// <summary>
		/// Shared by Connection, the string-taking constructor and CreateCompanyTables; the create
		/// and drop methods open their own connections.
		/// </summary>
		private SqlConnection sqlConnection ;
		private OdbcConnection dbfConnection ;
		private OdbcConnection dbfMelterenConnection ;

		/// <summary>
		/// All string fields are still null here, so Connection builds a SQL string with empty
		/// server, user and database and skips the Melteren DBF source.
		/// </summary>
		public TxConvert()
		{
			Connection();
		}

        public TxConvert(String sNewConnectionString, String sNewSqlDataBaseName)
        {
            sUser = null;
            sPassWord = null;
            sSqlServerName = null;
            sSqlDataBaseName = sNewSqlDataBaseName;
            sConnectionString = sNewConnectionString;

            // CreateCompanyDB connects through the supplied string itself, so that string's
            // database must be reachable for the create to run; a failure is only written to the
            // console.
            CreateCompanyDB();

            sqlConnection = new SqlConnection(getSqlConnectionString());
        }

        /// <summary>
        /// With no supplied connection string, the server name and user are trimmed (an unset one
        /// counts as empty); the password is used untrimmed.
        /// </summary>
        private String getSqlConnectionString()
        {
            if (sConnectionString == null)
            {
                return
                    "server=" + (sSqlServerName ?? "").Trim() +
                    ";uid=" + (sUser ?? "").Trim() + ";pwd=" + sPassWord +
                    ";database=" + sSqlDataBaseName + ";";
            }
            else
            {
                return sConnectionString;
            }
        }

        /// <summary>
        /// Points at MELTEREN_DATA instead of the target database, so the target can be created
        /// before it exists; a supplied connection string still takes precedence.
        /// </summary>
        private String getSqlInitialConnectionString()
        {
            if (sConnectionString == null)
            {
                return
                    "server=" + (sSqlServerName ?? "").Trim() +
                    ";uid=" + (sUser ?? "").Trim() + ";pwd=" + sPassWord +
                    ";database=MELTEREN_DATA;";
            }
            else
            {
                return sConnectionString;
            }
        }

        // Quotes a database name so it can be used safely as an identifier
        private static String QuoteName(String sName)
        {
            if (sName == null)
            {
                return "";
            }
            // Doubling a closing bracket keeps it inside the name: a]b becomes [a]]b].
            return "[" + sName.Replace("]", "]]") + "]";
        }

		/// <summary>
		/// The Melteren DBF string is the main one with the source path text replaced, so it is
		/// built only when a source path is set. SQL Server opens first, so if it fails the DBF
		/// sources stay closed. Errors are only written to the console and true is returned either
		/// way.
		/// </summary>
		public bool Connection()
		{
			String sConnectionStringDbf =
				"Provider=MSDASQL;" +
				"Driver={Microsoft Visual FoxPro Driver};" +
				"SourceType=DBF;" +
				"SourceDB=" + sDbfSourcePath + ";" +
				"UID=;PWD=;" ;

			String sDbfMelterenConnectionString = null;
			
			// Replace swaps every occurrence of the path text, so with source path C:\a and
			// Melteren path C:\b, SourceDB=C:\a; becomes SourceDB=C:\b;.
			if (sDbfSourcePath != null)
			sDbfMelterenConnectionString = sConnectionStringDbf.Replace(sDbfSourcePath, sDbfMelterenSourcePath);

			try
			{
				sqlConnection = new SqlConnection(getSqlConnectionString());
				if (sConnectionStringDbf != null) dbfConnection = new OdbcConnection(sConnectionStringDbf);
				if (sDbfMelterenConnectionString != null) dbfMelterenConnection = new OdbcConnection(sDbfMelterenConnectionString);
		
				// Opening order matters: if SQL Server throws, the DBF connections have been
				// created but are never opened.
				sqlConnection.Open() ;
				if (sConnectionStringDbf != null) dbfConnection.Open();
				if (sDbfMelterenConnectionString != null) dbfMelterenConnection.Open();

			}
			catch(SqlException e)
			{
				Console.WriteLine(e.ToString());
			}
			catch(OdbcException e)
			{
				Console.WriteLine(e.ToString());
			}

			return true;
		}

		// Delete the Destination SQL Server DB
		public bool DeleteCompanyDB()
		{
			SqlConnection cxn = new SqlConnection(getSqlConnectionString());
			SqlCommand cmd = cxn.CreateCommand();

			try
			{
				cxn.Open();
				// A database cannot be dropped while this connection is using it, so the session
				// moves to master first.
				cxn.ChangeDatabase("master");
				cmd.CommandText = "DROP DATABASE " + QuoteName(sSqlDataBaseName);
				Console.WriteLine(cmd.CommandText);
                cmd.ExecuteNonQuery();
				Console.WriteLine("Database " + sSqlDataBaseName + " deleted.");
			}
			catch (SqlException ex)
			{
				Console.WriteLine(ex.ToString());
			}
			finally
			{
				cxn.Close();
			}

			return true;
		}

		// Delete the Destination SQL Server DB
		public bool DeleteMelterenDB() 
		{
			SqlConnection cxn = new SqlConnection(getSqlConnectionString());
			SqlCommand cmd = cxn.CreateCommand();

			try
			{
				cxn.Open();
				cmd.CommandText = "DROP DATABASE " + sSqlMelterenDataBaseName;
				Console.WriteLine(cmd.CommandText);
				cmd.ExecuteNonQuery();
				Console.WriteLine("Database " + sSqlMelterenDataBaseName + " deleted.");
			}
			catch (SqlException ex)
			{
				Console.WriteLine(ex.ToString());
			}
			finally
			{
				cxn.Close();
			}

			return true;

		}

		// Create the Destination SQL Server DB
		public bool CreateCompanyDB()
		{
			// The target database does not exist yet, so the connection goes to MELTEREN_DATA or
			// the supplied string instead.
			SqlConnection cxn = new SqlConnection(getSqlInitialConnectionString());
			SqlCommand cmd = cxn.CreateCommand();

			try
			{
				cxn.Open();
				cmd.CommandText = "CREATE DATABASE " + QuoteName(sSqlDataBaseName) +
                    " COLLATE SQL_Latin1_General_CP1_CI_AS ";
				Console.WriteLine(cmd.CommandText);
				cmd.ExecuteNonQuery();
				Console.WriteLine("Database " + sSqlDataBaseName + " created.");
			}
			catch (SqlException ex)
			{
				Console.WriteLine(ex.ToString());
			}
			finally
			{
				cxn.Close();
			}

			return true;

		}

		// Create the Destination SQL Server DB
		public bool CreateMelterenDB()
		{
			String sTemp;

			// The field holds master only while the string is built and is restored at once; with
			// a supplied connection string the swap has no effect.
			sTemp = sSqlDataBaseName;
			sSqlDataBaseName = "master";
			SqlConnection cxn = new SqlConnection(getSqlConnectionString());
			sSqlDataBaseName = sTemp;

			SqlCommand cmd = cxn.CreateCommand();

			try
			{
				cxn.Open();
				cmd.CommandText = "CREATE DATABASE " + sSqlMelterenDataBaseName;
				Console.WriteLine(cmd.CommandText);
				cmd.ExecuteNonQuery();
				Console.WriteLine("Database " + sSqlMelterenDataBaseName + " created.");
			}

			catch (SqlException ex)
			{
				Console.WriteLine(ex.ToString());
				throw ex;
			}
			finally
			{
				cxn.Close();
			}

			return true;

		}

		/// <summary>
		/// Returns 0 whatever CreateCompanyTables reports.
		/// </summary>
		public int CreateTables()
		{
			CreateCompanyTables();
			return 0;
		}

		public bool CreateCompanyTables()
		{
			// Opens the shared connection here and closes it at the end, so it must be closed on
			// entry; the string-taking constructor leaves it unopened.
			sqlConnection.Open();
			sqlConnection.ChangeDatabase(sSqlDataBaseName);

			SqlCommand cmd = sqlConnection.CreateCommand();

			System.Reflection.Assembly thisExe;
			thisExe = System.Reflection.Assembly.GetExecutingAssembly();
			// GetManifestResourceStream returns null when no embedded resource has this exact
			// name.
			System.IO.StreamReader file = new System.IO.StreamReader(thisExe.GetManifestResourceStream("MelveZo.DBCreation.DB_Comp.txt"));

			// While bViewSwitch is true, lines of the vDM01_ACCTOTALS view go into sView instead
			// of the current batch.
			bool bViewSwitch = false;
			String sView = "";

			String sOneLine = "";

			while (sOneLine != null)
			{
				sOneLine = file.ReadLine();
				
				if (sOneLine != null)
				{
					// Outside the view, only a line exactly equal to GO ends a batch; a GO with
					// surrounding spaces is appended to the batch text.
					if (!sOneLine.Equals("GO") || bViewSwitch)
					{
						if (sOneLine.Trim().Equals("CREATE VIEW vDM01_ACCTOTALS") || bViewSwitch)
						{
							// Inside the view, a trimmed GO ends collection without running
							// anything.
							if (sOneLine.Trim().Equals("GO"))
							{
								bViewSwitch = false;
							}
							else
							{
								bViewSwitch = true;
								sView = sView + " \n" + sOneLine;
							}
						}
						else
						{
							cmd.CommandText = cmd.CommandText + " \n" + sOneLine;
						}
					}
					else
					{
						// Batches run in script order; a failed one is logged and cleared so the
						// following batches still run.
						try
						{
							cmd.ExecuteNonQuery();
							cmd.CommandText = "";
						}
						catch (Exception e)
						{
							Console.WriteLine(e.ToString());
							Console.WriteLine("Company Database creation failed.");
							cmd.CommandText = "";
						}
					}
				}
			}

			// The collected view runs after every other batch; the length check skips it when
			// nothing was collected.
			if (sView.Trim().Length > 1)
			{
				try
				{
					cmd.CommandText = sView;
					cmd.ExecuteNonQuery();
				}
				catch (Exception e)
				{
					Console.WriteLine(e.ToString());
					Console.WriteLine("Company Database creation failed.");
				}
			}

			file.Close();

			sqlConnection.Close();

			return true;
		}
	}
}
