using System;

namespace MigratorCore.Bases
{
    /// <summary>
    /// One step of a migration, found by its name.
    /// </summary>
    public interface IAction
    {
        string Name { get; }
    }
}
