// Stand-in for System.Data.OleDb.OleDbConnection, whose Jet provider works on Windows only: it
// opens, read-only, the SQLite file named by the Data Source of a Jet connection string.
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// A connection to the SQLite database that stands in for the Access file.
    /// </summary>
    public class OleDbConnection
    {
        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder jet = new DbConnectionStringBuilder();
            jet.ConnectionString = connectionString;
            SqliteConnectionStringBuilder sqlite = new SqliteConnectionStringBuilder();
            sqlite.DataSource = jet["Data Source"].ToString();
            sqlite.Mode = SqliteOpenMode.ReadOnly;
            Connection = new SqliteConnection(sqlite.ToString());
        }

        internal SqliteConnection Connection { get; }

        public void Open()
        {
            Connection.Open();
        }
    }
}
