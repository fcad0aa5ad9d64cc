// Stand-in for System.Data.OleDb.OleDbCommand: runs the same SQL on the SQLite connection.
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// A SQL statement run against an OleDbConnection.
    /// </summary>
    public class OleDbCommand : IDisposable
    {
        private readonly SqliteCommand command;

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            command = new SqliteCommand(commandText, connection.Connection);
        }

        public object ExecuteScalar()
        {
            return command.ExecuteScalar();
        }

        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            return new OleDbDataReader(command.ExecuteReader(behavior));
        }

        public void Dispose()
        {
            command.Dispose();
        }
    }
}
