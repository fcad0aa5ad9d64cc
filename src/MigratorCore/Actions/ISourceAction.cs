using System;
using MigratorCore.Bases;
using MigratorCore.Objects;

namespace MigratorCore.Actions
{
    /// <summary>
    /// An action that reads objects from a source: the host sets Settings, calls Get, then reads
    /// Status and Objects.
    /// </summary>
    public interface ISourceAction : IAction
    {
        void Get();
        Settings Settings { get; }
        Status.Status Status { get; }
        ObjectSet Objects { get; set; }
        ActionType ActionType { get; }
    }
}
