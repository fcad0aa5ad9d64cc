using System;
using System.Collections.Generic;

namespace MigratorCore.Objects
{
    /// <summary>
    /// A category or a forum: Forums holds the forums inside it, Posts its threads.
    /// </summary>
    public class Forum
    {
        public Forum(string name, string description)
        {
            Name = name;
            Description = description;
        }

        public string Name { get; }
        public string Description { get; }
        public List<Forum> Forums { get; } = new List<Forum>();
        public List<Post> Posts { get; } = new List<Post>();
    }
}
