using System;
using System.Collections.Generic;

namespace MigratorCore.Status
{
    /// <summary>
    /// The progress of an action as a percentage, and the events it added, in order.
    /// </summary>
    public class Status
    {
        private readonly List<Event> events = new List<Event>();

        public int Completed { get; set; }

        public IReadOnlyList<Event> Events
        {
            get { return events; }
        }

        public void AddEvent(Event e)
        {
            events.Add(e);
        }
    }
}
