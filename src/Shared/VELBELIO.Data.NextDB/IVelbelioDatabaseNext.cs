using System.Collections.Generic;
using MyFamily.Shared.Interfaces;

namespace VELBELIO.Data.NextDB
{
    /// <summary>The open tree's database: here, the settings it keeps for the tree.</summary>
    public interface IVelbelioDatabaseNext
    {
        IDbSettingsManager DbSettingsManager { get; }
    }

    /// <summary>Settings kept per tree.</summary>
    public interface IDbSettingsManager
    {
        /// <summary>The People layout last used, as the integer of a <see cref="SubPeopleWorkSpaceState"/> in text.</summary>
        string LastUsedPeopleSubWorkspace { get; set; }

        /// <summary>The people bookmarked in the tree, in the order they were marked.</summary>
        List<PersonID> Bookmarks { get; }
    }

    /// <summary>The layouts of the People workspace.</summary>
    public enum SubPeopleWorkSpaceState
    {
        Family = 0,
        Person = 1
    }

    /// <summary>The settings of a tree kept in memory while it is open.</summary>
    public class VelbelioDatabaseNext : IVelbelioDatabaseNext, IDbSettingsManager
    {
        public IDbSettingsManager DbSettingsManager
        {
            get
            {
                return this;
            }
        }

        public string LastUsedPeopleSubWorkspace { get; set; }

        public List<PersonID> Bookmarks { get; } = new List<PersonID>();
    }
}
