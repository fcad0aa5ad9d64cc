/*
 * Loads every author row from a Web Wiz Forums Access database through OLE DB into User objects in
 * Objects. Get first counts the authors so that progress can be computed as a percentage. It then
 * reuses the open connection to read the profile columns row by row. A user is added even when
 * part of its profile cannot be read, and a warning event is recorded on the shared Status
 * instead.
 */
using System;
using System.Text;
using MigratorCore.Status;
using MigratorCore.Objects;
using MigratorCore.Actions;
using MigratorCore.Bases;
using System.Data.OleDb;

namespace Migrator.WebWizForums.version7_9
{
    public class UserSource : ISourceAction
    {
        #region ISourceAction Members

            private Settings settings;

            private Status status;
            private ObjectSet objects;

            public void Get()
            {
                // Resets the collected users so each Get call produces a fresh set. The Status
                // call that follows also creates the status field used directly below.
                objects = new ObjectSet();
                Status.AddEvent(new Event(EventType.Normal, "Intilizing", "Intilizing Database Connection", DateTime.Now));
                
                OleDbConnection sourceConnection = new OleDbConnection(Settings["ConnectionString"].ToString());
                OleDbCommand command = new OleDbCommand("SELECT Count(Author_ID) FROM tblAuthor;", sourceConnection);
                OleDbDataReader reader;
                
                int count = 0;
                try
                {
                    sourceConnection.Open();
                    // The count query runs first on the same open connection. The reader opened
                    // after it closes that connection when the reader is closed.
                    count = Convert.ToInt32(command.ExecuteScalar());
                    command = new OleDbCommand("SELECT Username, Real_name, Author_email, Show_email, Homepage, Location, MSN, Yahoo, ICQ, AIM, Occupation, Interests, DOB, Signature, Join_date, Last_visit, Time_offset_hours FROM tblAuthor;", sourceConnection);
                    reader = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                }
                catch (Exception ex)
                {
                    // If opening, counting or querying fails, progress is set to 100 and an error
                    // event is logged before returning with no users.
                    this.status.Completed = 100;
                    status.AddEvent(new Event(EventType.Error, "Data Connection Failed!", ex.Message, ex, DateTime.Now));
                    return;
                }

                status.AddEvent(new Event(EventType.Normal, "Loaded " + count.ToString() + " users", "Loaded " + count.ToString() + " users from Source Database", DateTime.Now));

                int i = 0;
                while (reader.Read())
                {
                    i++;
                    // Username and email are read before the try block below, so an exception from
                    // these getters is not handled there and propagates out of Get.
                    User newUser = new User(reader.GetString(0), reader.GetString(2));
                    // Fields are assigned in column order, and the first getter that throws skips
                    // all the remaining ones. For example, if Location cannot be read, CommonName
                    // through WebAddress stay set while Location through Timezone are left
                    // unassigned.
                    try
                    {
                        newUser.CommonName = reader.GetString(1);
                        newUser.EnableEmail = reader.GetBoolean(3);
                        newUser.WebAddress = reader.GetString(4);
                        newUser.Location = reader.GetString(5);
                        newUser.Msn = reader.GetString(6);
                        newUser.Yahoo = reader.GetString(7);
                        newUser.Icq = reader.GetString(8);
                        newUser.Aol = reader.GetString(9);
                        newUser.Occupation = reader.GetString(10);
                        newUser.Interests = reader.GetString(11);
                        newUser.Birthday = reader.GetDateTime(12);
                        newUser.Signature = reader.GetString(13);
                        newUser.Datejoined = reader.GetDateTime(14);
                        newUser.Datelastvisited = reader.GetDateTime(15);
                        newUser.Timezone = reader.GetInt32(16);
                    }
                    catch (Exception ex)
                    {
                        status.AddEvent(new Event(EventType.Warning, "Missing Profile Data", reader.GetString(0) + " has missing profile data", ex, DateTime.Now));
                    }
                    this.Objects.Add(newUser);
                    // The percentage uses the earlier count as its denominator. User 1 of 8 gives
                    // 12.5, which Math.Round on a double rounds to even, giving 12.
                    this.status.Completed = Convert.ToInt32(Math.Round(((double)i / count) * 100));
                    status.AddEvent(new Event(EventType.Normal, "Processed user " + reader.GetString(0), "Processed user " + reader.GetString(0), DateTime.Now));

                }
                reader.Close();
            }

            public Settings Settings
            {
                get
                {
                    if (settings == null)
                    {
                        settings = new Settings();
                        // Created with a default connection string on first access, which callers
                        // can overwrite before calling Get.
                        settings.Add("ConnectionString", @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\Databases\www.mdb;User Id=admin;Password=;");
                    }
                    return settings;
                }
            }

            public string Name
            {
                get { return ("Users Source"); }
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
                get { return ActionType.User; }
            }

            #endregion
        }
    }
