using System.Collections.Generic;

namespace MyFamily.Shared.Interfaces
{
    /// <summary>The open family tree.</summary>
    public interface IDataService
    {
        IPersonManager People { get; }

        IFactManager Facts { get; }

        IFactTypeManager FactTypes { get; }

        /// <summary>The person the user looked at last.</summary>
        PersonID CurrentPerson { get; set; }

        PersonID HomePerson { get; }

        void SetHomePerson(PersonID id);

        bool IsDisposed { get; }

        bool IsReadOnly { get; }

        /// <summary>A new couple (or single-parent) relationship; either partner may be null.</summary>
        IRelationship CreateRelationship(IPerson primary, IPerson secondary);

        /// <summary>Writes the tree to a new backup file; returns the file's path.</summary>
        string Backup();

        /// <summary>The tree's groups of people (saved lists).</summary>
        IEnumerable<IPersonGroupInfo> GetGroups(bool withCounts);

        /// <summary>The IDs of the group's people.</summary>
        IEnumerable<long> GetPersonsForGroup(long groupId);

        /// <summary>Adds a saved list of these people; returns its group ID.</summary>
        long SaveCustomGroup(List<long> personIds, int? color, string title);

        void UpdateCustomGroup(long groupId, int? color, string title);

        void DeleteGroup(long groupId);
    }

    /// <summary>The people of the tree.</summary>
    public interface IPersonManager : IEnumerable<IPerson>
    {
        /// <summary>The person with this ID, or null.</summary>
        IPerson Get(PersonID id);

        /// <summary>Adds a new person with no facts and no links.</summary>
        IPerson Create();

        /// <summary>Takes the person, their facts and their links out of the tree.</summary>
        void Delete(IPerson person);

        /// <summary>Moves the person's links, as partner and as child, to another person.</summary>
        void MoveRelationships(IPerson from, IPerson to);
    }

    /// <summary>Changes the facts of the tree.</summary>
    public interface IFactManager
    {
        /// <summary>Changes the given member (or all) of the fact to the values of data.</summary>
        void Change(IFact fact, FactData data, FactMember member);

        /// <summary>Removes the fact from its owner.</summary>
        void Delete(IFact fact);
    }

    /// <summary>The fact types of the tree.</summary>
    public interface IFactTypeManager
    {
        IFactType Get(FactTypeID id);
    }
}
