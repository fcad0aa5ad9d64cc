using System;
using System.Collections.Generic;

namespace MigratorCore.Bases
{
    /// <summary>
    /// A source system that a host loads, with the actions it offers.
    /// </summary>
    public interface IProvider
    {
        string Name { get; }
        int Version { get; }
        Settings Settings { get; }
        string Description { get; }
        List<IAction> Actions { get; }
        IAction getAction(string Name);
    }
}
