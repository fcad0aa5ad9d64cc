// Stand-in for System.Data.OleDb.OleDbDataReader: reads the rows of a SQLite reader; a getter
// throws on a null value, as Jet's does.
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Forward-only rows of an OleDbCommand, read by ordinal.
    /// </summary>
    public class OleDbDataReader
    {
        private readonly SqliteDataReader reader;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public bool Read()
        {
            return reader.Read();
        }

        public string GetString(int ordinal)
        {
            return reader.GetString(ordinal);
        }

        public bool GetBoolean(int ordinal)
        {
            return reader.GetBoolean(ordinal);
        }

        public DateTime GetDateTime(int ordinal)
        {
            return reader.GetDateTime(ordinal);
        }

        public int GetInt32(int ordinal)
        {
            return reader.GetInt32(ordinal);
        }

        public void Close()
        {
            reader.Close();
        }
    }
}
