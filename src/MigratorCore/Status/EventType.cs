using System;

namespace MigratorCore.Status
{
    /// <summary>
    /// How serious an event is.
    /// </summary>
    public enum EventType
    {
        Normal,
        Warning,
        Error
    }
}
