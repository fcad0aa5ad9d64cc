/*
 * Reads a Web Wiz Forums Access database through OLE DB and rebuilds its forum hierarchy in
 * Objects: categories become top-level Forum objects that hold their forums, and posts are
 * attached to forums and grouped into threads by subject. Get runs two queries in order, first the
 * category/forum join through a data reader, then the post join loaded into a DataSet, because
 * posts can only be placed once their forums exist. Progress and errors go to the shared Status
 * object, and the connection string comes from Settings.
 */
using System;
using System.Text;
using MigratorCore.Status;
using MigratorCore.Objects;
using MigratorCore.Actions;
using System.Data.OleDb;
using MigratorCore.Bases;
using System.Data;

namespace Migrator.WebWizForums.version7_9
{
    public class ForumSource : ISourceAction
    {
        #region ISourceAction Members


            private Status status;
            private ObjectSet objects;
            private Settings settings;

            public void Get()
            {
                // Get starts from an empty set on each call, so running it twice does not
                // duplicate categories.
                objects = new ObjectSet();
                // Going through the Status property here also creates the status field, which the
                // catch block and the later events use directly.
                Status.AddEvent(new Event(EventType.Normal, "Initializing", "Initializing Action", DateTime.Now));
                
                OleDbConnection sourceConnection = new OleDbConnection(Settings["ConnectionString"].ToString());
                OleDbDataReader reader;
                OleDbCommand command = new OleDbCommand("SELECT tblCategory.Cat_name, tblForum.Forum_name, tblForum.Forum_description FROM tblCategory INNER JOIN tblForum ON tblCategory.Cat_ID = tblForum.Cat_ID;", sourceConnection);

                try
                {
                    sourceConnection.Open();
                    // CloseConnection ties the connection's lifetime to the reader, so closing the
                    // reader below also closes the connection.
                    reader = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                }
                catch (Exception ex)
                {
                    // If the open or the query fails, the action marks itself finished, logs an
                    // error event and returns with Objects empty.
                    status.Completed = 100;
                    status.AddEvent(new Event(EventType.Error, "Data Connection Failed!", ex.Message, ex, DateTime.Now));
                    return;
                }

                int i = 0;

                status.AddEvent(new Event(EventType.Normal, "Loading Forum Structre", "Loaded Forum Structre from Source", DateTime.Now));
                while (reader.Read())
                {
                    i++;
                    // Each category name is stored in Objects only once, because a new one is
                    // added only when no existing entry matches. Later rows for the same category
                    // append their forum to it: rows (A, F1) then (A, F2) give one category A
                    // holding F1 and F2.
                    bool categoryFound = false;
                    foreach (Forum category in this.Objects)
                        if (category.Name.Equals(reader.GetString(0)))
                        {
                            Forum newForum = new Forum(reader.GetString(1), reader.GetString(2));
                            category.Forums.Add(newForum);
                            categoryFound = true;
                        }
                    if (categoryFound == false)
                    {
                        // A category is stored as a Forum with an empty description, and its
                        // forums live in its Forums list.
                        Forum newCategory = new Forum(reader.GetString(0), "");
                        Forum newForum = new Forum(reader.GetString(1), reader.GetString(2));
                        newCategory.Forums.Add(newForum);
                        this.Objects.Add(newCategory);
                    }
                }
                reader.Close();
                command.Dispose();
                status.AddEvent(new Event(EventType.Normal, "Loaded " + i.ToString() + " Forums and Groups", "Loaded " + i.ToString() + " Forums, Sub Forums and Groups from Source", DateTime.Now));
                i = 0;
                status.AddEvent(new Event(EventType.Normal, "Loaded Posts", "Loading posts from Source", DateTime.Now));
                // Uses the settings field directly; it is already populated because the Settings
                // getter ran before the first query. Ordering by message date makes the earliest
                // post of each subject the thread starter.
                OleDbDataAdapter Posts = new OleDbDataAdapter("SELECT tblForum.Forum_name, tblTopic.Subject, tblThread.Message, tblThread.Message_date, tblAuthor.Username, tblAuthor.Author_email FROM tblForum INNER JOIN (tblAuthor INNER JOIN (tblTopic INNER JOIN tblThread ON tblTopic.Topic_ID = tblThread.Topic_ID) ON tblAuthor.Author_ID = tblThread.Author_ID) ON tblForum.Forum_ID = tblTopic.Forum_ID ORDER BY tblThread.Message_date;", settings["ConnectionString"].ToString());
                DataSet PostSet = new DataSet();
                Posts.Fill(PostSet);
                foreach (DataRow row in PostSet.Tables[0].Rows)
                {
                    i++;
                   
                    Post newPost = new Post();
                    newPost.Subject = row[1].ToString();
                    newPost.Body = row[2].ToString();
                    newPost.Posted = (DateTime)row[3];

                    newPost.User = new User(row[4].ToString(), row[5].ToString());
                    // The forum name from the row is compared with the forums inside each category.
                    foreach (Forum category in this.Objects)
                    foreach (Forum thisForum in category.Forums)
                        if (thisForum.Name.Equals(row[0].ToString()))
                        {
                            bool found=false;
                            // Only the top-level posts of this forum are compared. A post whose
                            // subject equals one of them becomes a reply in that thread; otherwise
                            // it starts a new thread. A forum name that appears under several
                            // categories receives the post in each of them.
                            foreach (Post thread in thisForum.Posts)
                                if (thread.Subject == newPost.Subject)
                                {
                                    thread.Posts.Add(newPost);
                                    found = true;
                                }
                            if (found == false)
                                thisForum.Posts.Add(newPost);
                        }
                    // Progress is rows processed over total rows, rounded to a whole percent.
                    // After 3 of 8 rows, 3 / 8.0 * 100 = 37.5, which rounds to 38 because decimal
                    // Math.Round rounds halves to even.
                    double total = PostSet.Tables[0].Rows.Count;
                    this.Status.Completed = Convert.ToInt32(Math.Round(Convert.ToDecimal((i / total) * 100d), 0));
                    this.Status.AddEvent(new Event(EventType.Normal, "Processed Post " + row["Subject"].ToString(), "Processed Post " + row["Subject"].ToString(), DateTime.Now));
                
                }
               
            }

            public string Name
            {
                get { return ("Forums Source"); }
            }

            public Status Status
            {
                get 
                {
                    if (status == null)
                        status = new Status();
                    return status; 
                }
            }

            public ObjectSet Objects
            {
                get 
                {
                    if (objects == null)
                        objects = new ObjectSet();
                    return objects; 
                    }
                set { objects = value; }
            }

            public ActionType ActionType
            {
                get { return ActionType.Forum; }
            }

            public Settings Settings
            {
                get 
                {
                    if (settings == null)
                    {
                        settings = new Settings();
                        // The default connection string is added only when Settings is first
                        // created; callers can replace the entry before Get reads it.
                        settings.Add("ConnectionString", @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\Databases\www.mdb;User Id=admin;Password=;");
                    }
                    return settings; 
                }
            }

            #endregion
        }
    }
