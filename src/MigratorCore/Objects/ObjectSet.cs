using System;
using System.Collections.Generic;

namespace MigratorCore.Objects
{
    /// <summary>
    /// The objects that an action read: users, or categories holding forums.
    /// </summary>
    public class ObjectSet : List<object>
    {
    }
}
