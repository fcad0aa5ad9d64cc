/*
 * Creates a uniquely named SQLite file in the temp folder. It runs the schema script forum.sql,
 * read from the test output folder, with the caller's rows appended, as one batch. It also builds
 * the Jet-style connection string that points at such a file.
 */
using System;
using System.IO;
using Microsoft.Data.Sqlite;

namespace Migrator.WebWizForums.Tests
{
    /// <summary>
    /// Makes a temporary SQLite database with the tables of stubs/forum.sql and the given rows.
    /// </summary>
    public static class ForumDatabase
    {
        public static string Create(string rows)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            // Pooling is off so that disposing the connection closes the file instead of keeping
            // it in a pool.
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + path + ";Pooling=False"))
            {
                connection.Open();
                SqliteCommand command = connection.CreateCommand();
                // The rows text is appended directly after the script, so it must be SQL that can
                // follow it in the same batch.
                command.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "forum.sql")) + rows;
                command.ExecuteNonQuery();
            }
            return path;
        }

        public static string ConnectionString(string path)
        {
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path + ";User Id=admin;Password=;";
        }
    }
}
