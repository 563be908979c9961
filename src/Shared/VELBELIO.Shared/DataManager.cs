/*
 * Keeps the open tree in memory. People sit in a PersonManager, and one VelbelioFactManager serves
 * both Facts and FactTypes. Custom person groups are held in a list, along with a chosen home
 * person. Each change made here (creating or deleting people, saving, updating or deleting groups,
 * setting the home person) records on CommandManager an action that puts back the state before it.
 * Backup reads the people and their families to write a tab-separated text file. Dispose only sets
 * a flag.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MyFamily.Shared.Interfaces;
using VELBELIO.Data;
using VELBELIO.Shared.Commands;

namespace VELBELIO.Shared
{
    /// <summary>
    /// The open family tree, kept in memory. A new DataManager holds a new, empty tree and its undo
    /// history, CommandManager, which the host registers as a root service too.
    /// </summary>
    public class DataManager : IDataService
    {
        private readonly PersonManager _people;
        private readonly VelbelioFactManager _facts;

        public DataManager()
        {
            // Created first because the fact manager is handed it, and people, groups and the home
            // person record their undo steps on it.
            CommandManager = new CommandManager();
            _facts = new VelbelioFactManager(CommandManager);
            // The person manager is given this tree so it can reach the fact manager and
            // CommandManager.
            _people = new PersonManager(this);
            Kinship = new KinshipCalculator(this);
        }

        public CommandManager CommandManager { get; }

        public IPersonManager People
        {
            get
            {
                return _people;
            }
        }

        public IFactManager Facts
        {
            get
            {
                return _facts;
            }
        }

        public IFactTypeManager FactTypes
        {
            get
            {
                return _facts;
            }
        }

        public PersonID CurrentPerson { get; set; } = PersonID.None;

        /// <summary>The person set as home person; while none is set (or they left the tree), the tree's first person.</summary>
        public PersonID HomePerson
        {
            get
            {
                // A stored ID counts only while a person with it is in the tree. Deleting that
                // person makes the getter fall back without clearing _homePerson, so undoing the
                // delete makes them home person again.
                if (_people.Get(_homePerson) != null)
                {
                    return _homePerson;
                }

                // Falls back to the lowest ID: with people 3, 5 and 9 it returns 3. An empty tree
                // gives None.
                return _people.Any() ? _people.Min(p => (int)p.ID) : PersonID.None;
            }
        }

        private PersonID _homePerson = PersonID.None;

        /// <summary>Finds how the tree's people are related.</summary>
        public KinshipCalculator Kinship { get; }

        public bool IsDisposed { get; private set; }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public void SetHomePerson(PersonID id)
        {
            PersonID old = _homePerson;
            _homePerson = id;
            // The undo step puts back the earlier ID without checking that the person still
            // exists; the HomePerson getter deals with that.
            CommandManager.Record(() => _homePerson = old);
        }

        public IRelationship CreateRelationship(IPerson primary, IPerson secondary)
        {
            // The new relationship is not stored anywhere here, and no undo step is recorded for
            // it. The first partner is added plainly, the second with the extra flag set.
            VelbelioRelationship relationship = new VelbelioRelationship(_facts, null, null);
            if (primary != null)
            {
                relationship.AddPartner(primary);
            }

            if (secondary != null)
            {
                relationship.AddPartner(secondary, true);
            }

            return relationship;
        }

        /// <summary>The folder the backups are written to.</summary>
        public static string BackupFolder
        {
            get
            {
                // A folder under the user's local application data; Backup creates it if needed.
                return System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "VELBELIO", "Backups");
            }
        }

        /// <summary>
        /// Writes the tree in its plainest form, a line for each person (ID, name, sex, birth, death)
        /// and for each family (partners' IDs, marriage, children's IDs), to a new file.
        /// </summary>
        public string Backup()
        {
            System.IO.Directory.CreateDirectory(BackupFolder);
            // The timestamp goes down to milliseconds, so backups taken within the same second get
            // different names, and the names sort in time order.
            string path = System.IO.Path.Combine(BackupFolder, "Backup " + System.DateTime.Now.ToString("yyyy-MM-dd HHmmss.fff") + ".txt");
            List<string> lines = new List<string>();
            HashSet<IRelationship> families = new HashSet<IRelationship>();
            foreach (IPerson person in _people)
            {
                lines.Add(string.Join("\t", "Person", (int)person.ID, person, person.Sex, Event(person.Birth), Event(person.Death)));
                // A set, so a family reached through both partners is written once.
                families.UnionWith(person.GetRelationships(false));
            }
            foreach (IRelationship family in families)
            {
                // A missing partner gives an empty field, because string.Join writes null as
                // empty. Children's IDs are comma-separated, and an empty field means no children.
                lines.Add(string.Join("\t", "Family", (int?)family.Primary?.ID, (int?)family.Secondary?.ID, Event(family.Facts.GetPreferred(FactTypeID.Marriage)),
                    string.Join(",", family.GetChildren(false).Select(c => (int)c.Person.ID))));
            }

            System.IO.File.WriteAllLines(path, lines);
            return path;
        }

        private static string Event(IFact fact)
        {
            // No fact gives an empty field. Trim removes the space when the date or the place text
            // is empty.
            return fact == null ? string.Empty : (fact.ToString("d") + " " + fact.ToString("p")).Trim();
        }

        private readonly List<VelbelioPersonGroup> _groups = new List<VelbelioPersonGroup>();
        private long _lastGroupID;

        public IEnumerable<IPersonGroupInfo> GetGroups(bool withCounts)
        {
            // Returns a new list, so later additions and removals in _groups do not change what
            // the caller holds.
            return _groups.ToList();
        }

        public IEnumerable<long> GetPersonsForGroup(long groupId)
        {
            // An unknown ID gives an empty list, not null.
            return _groups.FirstOrDefault(g => g.GroupID == groupId)?.Persons.ToList() ?? new List<long>();
        }

        public long SaveCustomGroup(List<long> personIds, int? color, string title)
        {
            // IDs count up from 1 and are never handed out again, even after a save is undone.
            VelbelioPersonGroup group = new VelbelioPersonGroup { GroupID = ++_lastGroupID, Name = title, GroupColor = color };
            group.Persons.AddRange(personIds);
            _groups.Add(group);
            CommandManager.Record(() => _groups.Remove(group));
            return group.GroupID;
        }

        public void UpdateCustomGroup(long groupId, int? color, string title)
        {
            // First throws InvalidOperationException for an unknown ID.
            VelbelioPersonGroup group = _groups.First(g => g.GroupID == groupId);
            int? oldColor = group.GroupColor;
            string oldName = group.Name;
            group.GroupColor = color;
            group.Name = title;
            // One undo step puts back both colour and name.
            CommandManager.Record(() => { group.GroupColor = oldColor; group.Name = oldName; });
        }

        public void DeleteGroup(long groupId)
        {
            // FindIndex gives -1 for an unknown ID, and indexing with -1 throws
            // ArgumentOutOfRangeException.
            int index = _groups.FindIndex(g => g.GroupID == groupId);
            VelbelioPersonGroup group = _groups[index];
            _groups.RemoveAt(index);
            // Reinserting at the saved index restores the group's place. Deleting the second of
            // three groups puts it back second, if the list has not changed since.
            CommandManager.Record(() => _groups.Insert(index, group));
        }

        public void Dispose()
        {
            // Only marks the tree as disposed; nothing is released.
            IsDisposed = true;
        }

        private class PersonManager : IPersonManager
        {
            private readonly DataManager _tree;
            private readonly Dictionary<PersonID, IPerson> _persons = new Dictionary<PersonID, IPerson>();
            /// <summary>
            /// The last person ID handed out; IDs start at 1 and rise, so Add below never meets a
            /// duplicate.
            /// </summary>
            private int _lastID;

            public PersonManager(DataManager tree)
            {
                _tree = tree;
            }

            public IPerson Get(PersonID id)
            {
                IPerson person;
                return _persons.TryGetValue(id, out person) ? person : null;
            }

            public IPerson Create()
            {
                VelbelioPerson person = new VelbelioPerson(++_lastID, _tree._facts);
                _persons.Add(person.ID, person);
                // Undoing a create only takes the person out of the dictionary.
                _tree.CommandManager.Record(() => _persons.Remove(person.ID));
                return person;
            }

            public void Delete(IPerson person)
            {
                VelbelioPerson p = (VelbelioPerson)person;
                // The families are captured before MoveRelationships detaches the person from
                // them.
                List<IRelationship> families = p.Relationships.ToList();
                // Replacing with null takes the person out of every family, both as partner and as
                // child.
                MoveRelationships(p, null);
                // A family left with neither partner holds no links: its children leave it too.
                foreach (VelbelioRelationship family in families.Where(f => f.Primary == null && f.Secondary == null))
                {
                    foreach (IChild child in family.GetChildren(false))
                    {
                        // Each child is replaced with null, which empties the family.
                        family.ReplacePerson((VelbelioPerson)child.Person, null);
                    }
                }

                foreach (IFact fact in p.Facts.ToList())
                {
                    _tree._facts.Delete(fact);
                }

                _persons.Remove(p.ID);
                // The undo step adds the same object back under its old ID.
                _tree.CommandManager.Record(() => _persons.Add(p.ID, p));
            }

            public void MoveRelationships(IPerson from, IPerson to)
            {
                VelbelioPerson p = (VelbelioPerson)from;
                // Covers families where the person is a partner and those where they are a child.
                // The list is copied before any replacement is made.
                foreach (VelbelioRelationship relationship in p.Relationships.Concat(p.Parents).ToList())
                {
                    // A null target is how Delete detaches a person.
                    relationship.ReplacePerson(p, (VelbelioPerson)to);
                }
            }

            public IEnumerator<IPerson> GetEnumerator()
            {
                return _persons.Values.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }
    }
}
