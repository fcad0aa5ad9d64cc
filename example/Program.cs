/*
 * Runs every action of a new Version7_9 against the one database file named on the command line,
 * then prints each action's events, its completion percentage and the objects it read. Each action
 * gets a connection string built from the argument before Get is called. Afterwards the output
 * loop treats an item as a user if it is a User, and otherwise as a category whose forums hold
 * threads and replies. Returns 0 once all actions have run, and 1 on a wrong argument count.
 */
using System;
using MigratorCore.Actions;
using MigratorCore.Objects;
using MigratorCore.Status;
using Migrator.WebWizForums;

namespace Migrator.WebWizForums.Example
{
    /// <summary>
    /// Does the host's part: runs each action of Version7_9 against a forum database file and
    /// prints its events and what it read.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- <forum database file>");
                return 1;
            }

            Version7_9 provider = new Version7_9();
            Console.WriteLine(provider.Name + ": " + provider.Description);
            foreach (ISourceAction action in provider.Actions)
            {
                // Each action gets its own ConnectionString entry. For args[0] = forum.db the
                // string contains "Data Source=forum.db".
                action.Settings["ConnectionString"] = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + args[0] + ";User Id=admin;Password=;";
                Status status = action.Status;
                action.Get();
                Console.WriteLine();
                Console.WriteLine("== " + action.Name);
                foreach (Event e in status.Events)
                    Console.WriteLine(e.Type + ": " + e.Title + " - " + e.Message);
                Console.WriteLine("Completed: " + status.Completed + "%");

                foreach (object item in action.Objects)
                {
                    if (item is User user)
                    {
                        Console.WriteLine("  " + user.Username + " <" + user.Email + "> " + user.CommonName + ", joined " + user.Datejoined.ToString("yyyy-MM-dd"));
                        continue;
                    }
                    // Any item that is not a User is cast to Forum, so an object of any other type
                    // throws InvalidCastException here.
                    Forum category = (Forum)item;
                    Console.WriteLine("  " + category.Name);
                    foreach (Forum forum in category.Forums)
                    {
                        Console.WriteLine("    " + forum.Name + ": " + forum.Description);
                        // Only two levels of posts are printed, threads and their direct replies,
                        // so Posts lists nested deeper than that are not shown.
                        foreach (Post thread in forum.Posts)
                        {
                            Console.WriteLine("      " + Describe(thread));
                            foreach (Post reply in thread.Posts)
                                Console.WriteLine("        " + Describe(reply));
                        }
                    }
                }
            }
            return 0;
        }

        private static string Describe(Post post)
        {
            // Reads post.User.Username directly, so a post with no User throws
            // NullReferenceException. A thread posted at 2024-01-01 09:00:00 by ann prints as
            // "Welcome by ann, 2024-01-01 09:00".
            return post.Subject + " by " + post.User.Username + ", " + post.Posted.ToString("yyyy-MM-dd HH:mm");
        }
    }
}
