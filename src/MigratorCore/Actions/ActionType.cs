using System;

namespace MigratorCore.Actions
{
    /// <summary>
    /// The kind of objects that an action handles.
    /// </summary>
    public enum ActionType
    {
        User,
        Forum
    }
}
