using System;
using VELBELIO.Shared.Commands;

namespace VELBELIO.Data.Commands.CommandCreators
{
    /// <summary>Opens the command scope of a change to one person.</summary>
    public static class PersonCommandCreator
    {
        /// <summary>A scope named after the command and the person, e.g. "CommandEditPerson: Anna Berg (1)".</summary>
        public static IDisposable Create<T>(string name, int id)
        {
            return new CommandBoundary(typeof(T).Name + ": " + name + " (" + id + ")");
        }
    }
}

namespace VELBELIO.Data.Commands.Person
{
    /// <summary>The command that edits a person; PersonCommandCreator names its scope.</summary>
    public class CommandEditPerson
    {
    }

    /// <summary>The command that sets the home person; PersonCommandCreator names its scope.</summary>
    public class CommandSetHomePerson
    {
    }
}

namespace VELBELIO.Data.Commands.Relationship
{
    /// <summary>The scope of making a couple the person's preferred one; its changes undo together.</summary>
    public class CommandSetPreferredRelationship : VELBELIO.Shared.Commands.CommandBoundary
    {
        public CommandSetPreferredRelationship()
            : base("Set preferred relationship")
        {
        }
    }
}
