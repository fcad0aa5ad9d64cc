/*
 * Builds a database with two authors and one topic that has an opening message and a reply. It
 * runs the example host with that file and then with no argument, capturing standard output in a
 * StringWriter. It then checks the exit codes and the printed lines.
 */
using System;
using System.IO;
using Migrator.WebWizForums.Example;
using Xunit;

namespace Migrator.WebWizForums.Tests
{
    /// <summary>
    /// The example host started on a database file, and with no argument.
    /// </summary>
    public class ExampleTests
    {
        [Fact]
        public void PrintsWhatTheActionsRead()
        {
            string path = ForumDatabase.Create(
                "INSERT INTO tblAuthor (Author_ID, Username, Real_name, Author_email) VALUES (1, 'ann', 'Ann Lee', 'ann@example.org'), (2, 'bob', 'Bob Ray', 'bob@example.org');" +
                "INSERT INTO tblCategory VALUES (1, 'General');" +
                "INSERT INTO tblForum VALUES (1, 1, 'News', 'What is new');" +
                "INSERT INTO tblTopic VALUES (1, 1, 'Welcome');" +
                "INSERT INTO tblThread VALUES (1, 1, 1, 'Hello all', '2024-01-01 09:00:00'), (2, 1, 2, 'Thanks', '2024-01-02 09:00:00');");
            // The previous writer is kept so the finally block restores it even if Main throws,
            // leaving later tests writing to the real console.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Assert.Equal(0, Program.Main(new[] { path }));
                // With no argument, Main writes its usage line to Console.Error, which is not
                // redirected, and returns 1 before any action runs.
                Assert.Equal(1, Program.Main(new string[0]));
            }
            finally
            {
                Console.SetOut(console);
            }

            string n = Environment.NewLine;
            // The join date is not matched, since the author row sets no join date.
            Assert.Contains(n + "  bob <bob@example.org> Bob Ray, joined ", output.ToString());
            // The expected text shows the reply printed with its topic's subject, Welcome, and
            // both dates cut to minutes.
            Assert.Contains(n + "  General" + n + "    News: What is new" + n + "      Welcome by ann, 2024-01-01 09:00" + n + "        Welcome by bob, 2024-01-02 09:00" + n, output.ToString());
        }
    }
}
