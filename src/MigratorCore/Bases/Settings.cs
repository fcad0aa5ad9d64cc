using System;
using System.Collections.Generic;

namespace MigratorCore.Bases
{
    /// <summary>
    /// Named values that configure a provider or an action, such as "ConnectionString".
    /// </summary>
    public class Settings : Dictionary<string, object>
    {
    }
}
