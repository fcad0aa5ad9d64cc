using System;
using System.Collections.Generic;

namespace MigratorCore.Objects
{
    /// <summary>
    /// A message by a user; as the start of a thread, Posts holds its replies.
    /// </summary>
    public class Post
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public DateTime Posted { get; set; }
        public User User { get; set; }
        public List<Post> Posts { get; } = new List<Post>();
    }
}
