/*
 * Holds one forum member. The username and email are fixed at construction, and every other
 * profile field can be set afterwards. A field a source leaves unset keeps its default: null for
 * strings, DateTime.MinValue for dates, false for EnableEmail and zero for Timezone.
 */
using System;

namespace MigratorCore.Objects
{
    /// <summary>
    /// A forum member and its profile.
    /// </summary>
    public class User
    {
        /// <summary>
        /// Neither argument is checked, so a null username or email is stored as given.
        /// </summary>
        public User(string username, string email)
        {
            Username = username;
            Email = email;
        }

        public string Username { get; }
        public string Email { get; }
        public string CommonName { get; set; }
        public bool EnableEmail { get; set; }
        public string WebAddress { get; set; }
        public string Location { get; set; }
        public string Msn { get; set; }
        public string Yahoo { get; set; }
        public string Icq { get; set; }
        public string Aol { get; set; }
        public string Occupation { get; set; }
        public string Interests { get; set; }
        public DateTime Birthday { get; set; }
        public string Signature { get; set; }
        public DateTime Datejoined { get; set; }
        public DateTime Datelastvisited { get; set; }
        public int Timezone { get; set; }
    }
}
