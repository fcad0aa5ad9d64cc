using System;

namespace MigratorCore.Status
{
    /// <summary>
    /// Something that happened while an action ran, with the exception behind it, if any.
    /// </summary>
    public class Event
    {
        public Event(EventType type, string title, string message, DateTime time)
            : this(type, title, message, null, time)
        {
        }

        public Event(EventType type, string title, string message, Exception exception, DateTime time)
        {
            Type = type;
            Title = title;
            Message = message;
            Exception = exception;
            Time = time;
        }

        public EventType Type { get; }
        public string Title { get; }
        public string Message { get; }
        public Exception Exception { get; }
        public DateTime Time { get; }
    }
}
