// Stand-in for System.Data.OleDb.OleDbDataAdapter: fills a DataSet from a SQLite query, with a
// column declared DATETIME as DateTime values, as Jet gives a date column.
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Runs a select on its own connection and copies the rows into a DataSet.
    /// </summary>
    public class OleDbDataAdapter
    {
        private readonly string selectCommandText;
        private readonly string connectionString;

        public OleDbDataAdapter(string selectCommandText, string connectionString)
        {
            this.selectCommandText = selectCommandText;
            this.connectionString = connectionString;
        }

        public void Fill(DataSet dataSet)
        {
            OleDbConnection connection = new OleDbConnection(connectionString);
            using (SqliteConnection sqlite = connection.Connection)
            using (SqliteCommand command = new SqliteCommand(selectCommandText, sqlite))
            {
                sqlite.Open();
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    DataTable table = new DataTable();
                    for (int i = 0; i < reader.FieldCount; i++)
                        table.Columns.Add(reader.GetName(i), reader.GetDataTypeName(i) == "DATETIME" ? typeof(DateTime) : typeof(object));
                    while (reader.Read())
                    {
                        DataRow row = table.NewRow();
                        for (int i = 0; i < reader.FieldCount; i++)
                            if (!reader.IsDBNull(i))
                                row[i] = table.Columns[i].DataType == typeof(DateTime) ? reader.GetDateTime(i) : reader.GetValue(i);
                        table.Rows.Add(row);
                    }
                    dataSet.Tables.Add(table);
                }
            }
        }
    }
}
