/*
 * Runs the actions of Version7_9 through the same steps as a host: set ConnectionString, call Get,
 * then inspect Objects and Status. One test checks user fields and events. One checks how topics
 * and thread rows nest into categories, forums and posts. One checks the error reported when no
 * database can be reached.
 */
using System;
using System.Linq;
using MigratorCore.Actions;
using MigratorCore.Objects;
using MigratorCore.Status;
using Xunit;

namespace Migrator.WebWizForums.Tests
{
    /// <summary>
    /// Users Source and Forums Source run as a host runs them, against a SQLite database.
    /// </summary>
    public class SourceTests
    {
        /// <summary>
        /// The index picks the action by position: 0 for Users Source, 1 for Forums Source. A new
        /// provider is built on each call.
        /// </summary>
        private static ISourceAction Run(int index, string path)
        {
            ISourceAction action = (ISourceAction)new Version7_9().Actions[index];
            action.Settings["ConnectionString"] = ForumDatabase.ConnectionString(path);
            action.Get();
            return action;
        }

        [Fact]
        public void UsersSourceReadsEveryAuthorWithItsProfile()
        {
            // ann fills every column in table order. bob sets only id, username and email, leaving
            // the other columns to the schema.
            string path = ForumDatabase.Create(
                "INSERT INTO tblAuthor VALUES (1, 'ann', 'Ann Lee', 'ann@example.org', 1, 'http://ann.example.org', 'Leeds', 'annm', 'anny', '123', 'anna', 'Baker', 'Bread', '1980-02-03', 'Ann.', '2001-01-01 10:00:00', '2024-05-06 07:08:09', 5);" +
                "INSERT INTO tblAuthor (Author_ID, Username, Author_email) VALUES (2, 'bob', 'bob@example.org');");

            ISourceAction users = Run(0, path);

            User[] read = users.Objects.Cast<User>().ToArray();
            Assert.Equal(new[] { "ann", "bob" }, read.Select(u => u.Username));
            Assert.Equal(new[] { "ann@example.org", "bob@example.org" }, read.Select(u => u.Email));
            Assert.Equal("Ann Lee", read[0].CommonName);
            Assert.True(read[0].EnableEmail);
            Assert.Equal(new DateTime(1980, 2, 3), read[0].Birthday);
            Assert.Equal(5, read[0].Timezone);
            // Exactly one warning is expected, for bob, whose profile columns are unset. ann, with
            // every column set, must raise none.
            Event warning = Assert.Single(users.Status.Events, e => e.Type == EventType.Warning);
            Assert.Equal("bob has missing profile data", warning.Message);
            // Event titles count the users loaded and name each user processed.
            Assert.Contains(users.Status.Events, e => e.Title == "Loaded 2 users");
            Assert.Contains(users.Status.Events, e => e.Title == "Processed user bob");
            Assert.Equal(100, users.Status.Completed);
        }

        [Fact]
        public void ForumsSourceBuildsCategoriesForumsAndThreads()
        {
            // Topic 1's thread rows are inserted out of date order: id 1, the reply from
            // 2024-01-02, comes before id 2, the opening message from 2024-01-01.
            string path = ForumDatabase.Create(
                "INSERT INTO tblAuthor (Author_ID, Username, Author_email) VALUES (1, 'ann', 'ann@example.org'), (2, 'bob', 'bob@example.org');" +
                "INSERT INTO tblCategory VALUES (1, 'General'), (2, 'Off Topic');" +
                "INSERT INTO tblForum VALUES (1, 1, 'News', 'What is new'), (2, 1, 'Help', 'Ask here'), (3, 2, 'Chat', 'Anything');" +
                "INSERT INTO tblTopic VALUES (1, 1, 'Welcome'), (2, 1, 'Rules'), (3, 3, 'Hi');" +
                "INSERT INTO tblThread VALUES (1, 1, 2, 'Thanks', '2024-01-02 09:00:00'), (2, 1, 1, 'Hello all', '2024-01-01 09:00:00')," +
                " (3, 2, 1, 'Be kind', '2024-01-03 09:00:00'), (4, 3, 2, 'Hi there', '2024-01-04 09:00:00');");

            ISourceAction forums = Run(1, path);

            Forum[] categories = forums.Objects.Cast<Forum>().ToArray();
            Assert.Equal(new[] { "General", "Off Topic" }, categories.Select(c => c.Name));
            Assert.Equal(new[] { "News", "Help" }, categories[0].Forums.Select(f => f.Name));
            Assert.Equal("What is new", categories[0].Forums[0].Description);
            Forum news = categories[0].Forums[0];
            // Each topic becomes a Post whose Subject is the topic name. Topics keep their insert
            // order within a forum, Welcome then Rules.
            Assert.Equal(new[] { "Welcome", "Rules" }, news.Posts.Select(p => p.Subject));
            // The body comes from the earliest message, Hello all, even though its row id is
            // higher. The later message becomes the single reply.
            Assert.Equal("Hello all", news.Posts[0].Body);
            Post reply = Assert.Single(news.Posts[0].Posts);
            Assert.Equal("Thanks", reply.Body);
            Assert.Equal("bob", reply.User.Username);
            Assert.Equal("bob@example.org", reply.User.Email);
            Assert.Equal(new DateTime(2024, 1, 2, 9, 0, 0), reply.Posted);
            Assert.Empty(news.Posts[1].Posts);
            // Help has no topics and still appears, with an empty Posts list.
            Assert.Empty(categories[0].Forums[1].Posts);
            Assert.Equal("Hi there", Assert.Single(categories[1].Forums.Single().Posts).Body);
            Assert.Equal(100, forums.Status.Completed);
        }

        [Fact]
        public void BothSourcesReportAFailedConnection()
        {
            foreach (int index in new[] { 0, 1 })
            {
                // A fresh action with its default settings: their Access path is not on this machine.
                ISourceAction action = (ISourceAction)new Version7_9().Actions[index];
                action.Get();
                // The failure must arrive as an Error event rather than an exception leaving Get.
                // The action still ends at 100 with empty Objects.
                Assert.Contains(action.Status.Events, e => e.Type == EventType.Error && e.Title == "Data Connection Failed!");
                Assert.Equal(100, action.Status.Completed);
                Assert.Empty(action.Objects);
            }
        }
    }
}
