using System;
using MigratorCore.Bases;
using Migrator.WebWizForums;
using Xunit;

namespace Migrator.WebWizForums.Tests
{
    /// <summary>
    /// The provider as a host uses it: its actions, in order, and the lookup by name.
    /// </summary>
    public class ProviderTests
    {
        [Fact]
        public void ListsItsActionsAndFindsOneByName()
        {
            Version7_9 provider = new Version7_9();
            Assert.Equal(new[] { "Users Source", "Forums Source" }, provider.Actions.ConvertAll(a => a.Name));
            Assert.Same(provider.Actions[1], provider.Actions[1]);

            IProvider fresh = new Version7_9();
            Assert.Equal("Forums Source", fresh.getAction("Forums Source").Name);
            Assert.Same(fresh.Actions[1], fresh.getAction("Forums Source"));
            Assert.Null(fresh.getAction("forums source"));
            Assert.Null(fresh.getAction("Posts Source"));
        }
    }
}
