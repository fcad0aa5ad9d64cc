/*
 * Describes the Web Wiz Forums 7.9 source as an IProvider. It exposes a lazily created Settings
 * object and a lazily built list of two actions, one for users and one for forums, which callers
 * can look up by name.
 */
using System;
using System.Collections.Generic;
using MigratorCore.Bases;
using Migrator.WebWizForums.version7_9;

namespace Migrator.WebWizForums
{
    public class Version7_9 : IProvider
    {
        #region IProvider Members
            private Settings settings;
            private List<IAction> actions;

            public string Name
            {
                get { return "Web Wiz Forums 7.9"; }
            }

            public int Version
            {
                get { return (1); }
            }

            public Settings Settings
            {
                get 
                {
                    if (settings == null)
                        settings = new Settings();
                    return settings;
                }
            }

            public string Description
            {
                get { return "Web Wiz Forums Version 7.9"; }
            }

            public List<IAction> Actions
            {
                get
                {
                    // The list is built once on first access, with users before forums. Later
                    // calls return the same list and the same action instances, so state held by
                    // each action persists between lookups.
                    if (actions == null)
                    {
                        actions = new List<IAction>();
                        actions.Add(new UserSource());
                        actions.Add(new ForumSource());
                    }
                    
                    return actions;
                }
            }

            /// <summary>
            /// Does a case-sensitive linear search that returns the first action whose Name
            /// matches, or null if none does. For example, "Users Source" yields the UserSource
            /// instance.
            /// </summary>
            public IAction getAction(string Name)
            {
                foreach(IAction action in Actions)
                    if (action.Name == Name)
                        return (action);
                return (null);
            }
            #endregion
        }
    }
