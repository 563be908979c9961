/*
 * Models people and couples in memory, and the links between them, with every change recorded on
 * the CommandManager taken from the fact manager. A person holds two ordered lists: Parents, the
 * relationships in which the person is a child, and Relationships, the couples in which the person
 * is a partner. The first entry of each list is the preferred one, which Father, Mother, Spouse
 * and Marriage read. Relationship methods update the couple's partner or child side and the
 * person's matching list together, and record undo closures that reverse both. UndoableCollection
 * gives media and web links the same undo behaviour.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MyFamily.Shared.Interfaces;
using VELBELIO.Shared.Commands;

namespace VELBELIO.Data
{
    /// <summary>A person of the tree, kept in memory, with their links.</summary>
    public class VelbelioPerson : IPerson, IFamilySearchPerson, IMediaContainer, INoteContainer, IWebLinkContainer
    {
        /// <summary>
        /// Filled and emptied only by VelbelioRelationship (AddChild and ReplacePerson); the list's
        /// order sets the preferred parents.
        /// </summary>
        internal readonly List<IRelationship> Parents = new List<IRelationship>();
        /// <summary>
        /// Filled by AddPartner and ReplacePerson; the first couple is the preferred one.
        /// </summary>
        internal readonly List<IRelationship> Relationships = new List<IRelationship>();

        private readonly CommandManager _commandManager;
        private IMedia _photo;

        internal VelbelioPerson(PersonID id, VelbelioFactManager facts)
        {
            ID = id;
            // The collection is owned by this person, so facts made through it get the person as
            // their Owner.
            Facts = new VelbelioFactCollection(facts, this);
            _commandManager = facts.CommandManager;
            Media = new UndoableCollection<IMedia>(_commandManager);
            WebLinks = new UndoableCollection<IWebLink>(_commandManager);
        }

        public PersonID ID { get; }

        public IFactCollection Facts { get; }

        public IPersonName Name
        {
            get
            {
                // Null when there is no name fact, or when that fact is not an IPersonName.
                return Facts.GetPreferred(FactTypeID.Name) as IPersonName;
            }
        }

        /// <summary>The text of the sex fact: "Male", "Female", or nothing.</summary>
        public Sex Sex
        {
            get
            {
                Sex sex;
                // Parsing ignores case, so "male" also works. A missing fact gives null, which
                // fails to parse and yields Sex.Unknown.
                return Enum.TryParse(Facts.GetPreferred(FactTypeID.Sex)?.Text, true, out sex) ? sex : Sex.Unknown;
            }
        }

        public IPerson Father
        {
            get
            {
                // Primary of the preferred parents' couple, or null when the person has no
                // parents' couple.
                return GetPreferredParents()?.Primary;
            }
        }

        public IPerson Mother
        {
            get
            {
                return GetPreferredParents()?.Secondary;
            }
        }

        public IPerson Spouse
        {
            get
            {
                IRelationship relationship = GetPreferredRelationship();
                // A reference comparison picks the other partner. If the person is Secondary and
                // Primary is empty, the result is null.
                return relationship == null ? null : relationship.Primary == this ? relationship.Secondary : relationship.Primary;
            }
        }

        public IFact Birth
        {
            get
            {
                return Facts.GetPreferred(FactTypeID.Birth);
            }
        }

        public IFact Death
        {
            get
            {
                return Facts.GetPreferred(FactTypeID.Death);
            }
        }

        public IFact Marriage
        {
            get
            {
                // Taken from the preferred couple's facts, not from the person's own facts.
                return GetPreferredRelationship()?.Facts.GetPreferred(FactTypeID.Marriage);
            }
        }

        public IMedia Photo
        {
            get { return _photo; }
            set
            {
                IMedia old = _photo;
                _photo = value;
                _commandManager.Record(() => _photo = old);
            }
        }

        /// <summary>The media linked to the person.</summary>
        public ICollection<IMedia> Media { get; }

        /// <summary>The person's own notes (general and research).</summary>
        public INoteCollection Notes { get; } = new VelbelioNoteCollection();

        /// <summary>The web links of the person.</summary>
        public ICollection<IWebLink> WebLinks { get; }

        public IList<IRelationship> GetParents()
        {
            return Parents.ToList();
        }

        public IRelationship GetPreferredParents()
        {
            return Parents.FirstOrDefault();
        }

        public void SetPreferredParents(IRelationship relationship)
        {
            Move(Parents, relationship, 0);
        }

        public IList<IRelationship> GetRelationships(bool includeTemporary)
        {
            return Relationships.ToList();
        }

        public IRelationship GetPreferredRelationship()
        {
            return Relationships.FirstOrDefault();
        }

        public void SetPreferredRelationship(IRelationship relationship)
        {
            Move(Relationships, relationship, 0);
        }

        /// <summary>Puts the person's couples in the given order (one undoable change).</summary>
        public void SetRelationshipOrder(IList<IRelationship> order)
        {
            // Each Move records its own undo entry and skips a couple that is missing or already
            // in place. For example, [A, B, C] with order [C, A] moves C to 0, giving [C, A, B],
            // and then finds A already at 1.
            for (int i = 0; i < order.Count; i++)
            {
                Move(Relationships, order[i], i);
            }
        }

        /// <summary>Moves a link to the given place in the list; undoable.</summary>
        private void Move(List<IRelationship> list, IRelationship relationship, int index)
        {
            // For example, moving C in [A, B, C] to 0 gives [C, A, B]; undo takes C out and
            // reinserts it at 2. A link that is not in the list, or is already at index, changes
            // nothing and records nothing.
            int old = list.IndexOf(relationship);
            if (old < 0 || old == index)
            {
                return;
            }

            list.RemoveAt(old);
            list.Insert(index, relationship);
            _commandManager.Record(() =>
            {
                list.Remove(relationship);
                list.Insert(old, relationship);
            });
        }

        public IList<IChild> GetChildren()
        {
            // Lists the children of every couple of the person, in couple order and then in each
            // couple's own child order.
            return Relationships.SelectMany(r => r.GetChildren(false)).ToList();
        }

        public IList<IChild> GetChildren(IRelationship relationship)
        {
            // A couple that is not one of the person's couples gives an empty list.
            return Relationships.Contains(relationship) ? relationship.GetChildren(false) : new List<IChild>();
        }

        /// <summary>The text of the FamilySearch record id fact.</summary>
        public string Id
        {
            get
            {
                // Null when no such fact exists.
                return Facts.GetPreferred(FactTypeID.FamilySearchRecordId)?.Text;
            }
        }

        public string GetAutoReferenceNumber()
        {
            // The number behind the PersonID, as text.
            return ((int)ID).ToString();
        }

        /// <summary>The person's couples, the preferred one first, for the spouse choice of a couple's fact.</summary>
        public IList<IRelationship> GetSortedRelationships()
        {
            // The order comes straight from Relationships.
            return Relationships.ToList();
        }

        public string ToString(string format)
        {
            return ToString(format, null);
        }

        /// <summary>Every format gives the full name here.</summary>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            return ToString();
        }

        public override string ToString()
        {
            return Name?.ToString() ?? string.Empty;
        }
    }

    /// <summary>A couple, or a single parent, with their children.</summary>
    public class VelbelioRelationship : IRelationship
    {
        private readonly CommandManager _commandManager;
        /// <summary>
        /// _lastNumber is shared by every relationship, so each relationship gets the next number
        /// from 1 in creation order and uses it as its auto reference number.
        /// </summary>
        private static int _lastNumber;
        private readonly int _number = ++_lastNumber;
        private readonly List<IChild> _children = new List<IChild>();
        /// <summary>
        /// A new couple starts as spouses with unknown status; setting either value records the old
        /// value for undo.
        /// </summary>
        private RelationshipNature _nature = RelationshipNature.Spouse;
        private RelationshipStatus _status = RelationshipStatus.Unknown;

        internal VelbelioRelationship(VelbelioFactManager facts, VelbelioPerson primary, VelbelioPerson secondary)
        {
            _commandManager = facts.CommandManager;
            Facts = new VelbelioFactCollection(facts, this);
            Primary = primary;
            Secondary = secondary;
        }

        public IPerson Primary { get; private set; }

        public IPerson Secondary { get; private set; }

        public IFactCollection Facts { get; }

        public RelationshipNature Nature
        {
            get { return _nature; }
            set
            {
                RelationshipNature old = _nature;
                _nature = value;
                _commandManager.Record(() => _nature = old);
            }
        }

        public RelationshipStatus Status
        {
            get { return _status; }
            set
            {
                RelationshipStatus old = _status;
                _status = value;
                _commandManager.Record(() => _status = old);
            }
        }

        public IList<IChild> GetChildren(bool includeTemporary)
        {
            return _children.ToList();
        }

        public void AddPartner(IPerson person)
        {
            // The first partner added goes to Primary, and any later one goes to Secondary.
            AddPartner(person, Primary != null);
        }

        /// <summary>Puts the person on the given side of the couple (the secondary one for a mother or wife).</summary>
        internal void AddPartner(IPerson person, bool secondary)
        {
            // The cast throws for any IPerson that is not a VelbelioPerson.
            VelbelioPerson partner = (VelbelioPerson)person;
            // A primary request falls through to Secondary when Primary is taken, and with both
            // sides filled the method throws before any list changes. The couple is appended to
            // the partner's Relationships, so it becomes preferred only if the partner had no
            // couple yet.
            if (Primary == null && !secondary)
            {
                Primary = partner;
                _commandManager.Record(() => Primary = null);
            }
            else if (Secondary == null)
            {
                Secondary = partner;
                _commandManager.Record(() => Secondary = null);
            }
            else
            {
                throw new InvalidOperationException("The relationship has two partners.");
            }

            partner.Relationships.Add(this);
            _commandManager.Record(() => partner.Relationships.Remove(this));
        }

        public string GetAutoReferenceNumber()
        {
            return _number.ToString();
        }

        /// <summary>Takes the person off the couple; the person stays in the tree.</summary>
        public void RemovePartner(IPerson person)
        {
            // ReplacePerson with no replacement empties the person's partner side and also drops
            // the person's child link, if either exists.
            ReplacePerson((VelbelioPerson)person, null);
        }

        /// <summary>Takes the child link of the person out of the family; the person stays in the tree.</summary>
        public void RemoveChild(IPerson person)
        {
            ReplacePerson((VelbelioPerson)person, null);
        }

        public IChild AddChild(IPerson person)
        {
            VelbelioPerson child = (VelbelioPerson)person;
            // The couple is appended to the child's Parents, so it becomes the preferred parents
            // only if the child had none yet.
            Child link = new Child(child, _commandManager);
            _children.Add(link);
            child.Parents.Add(this);
            _commandManager.Record(() =>
            {
                _children.Remove(link);
                child.Parents.Remove(this);
            });
            return link;
        }

        /// <summary>The partners' names, "Olav Berg &amp; Anna Berg".</summary>
        public override string ToString()
        {
            // Each partner's ToString gives the full name. An empty side is skipped, so a single
            // parent shows alone.
            return string.Join(" & ", new[] { Primary, Secondary }.Where(p => p != null));
        }

        public void MoveChild(IChild child, int index)
        {
            // For example, moving the child at 0 in [X, Y, Z] to 2 gives [Y, Z, X]; undo returns X
            // to 0.
            int old = _children.IndexOf(child);
            _children.RemoveAt(old);
            _children.Insert(index, child);
            _commandManager.Record(() =>
            {
                _children.Remove(child);
                _children.Insert(old, child);
            });
        }

        /// <summary>Puts by in the person's place, as partner and as child; with no by (or by already there), takes the person out.</summary>
        internal void ReplacePerson(VelbelioPerson person, VelbelioPerson by)
        {
            // Partner side: by takes the person's place, unless by is already one of the two
            // partners, in which case that side is emptied. For example, replacing Primary Olav by
            // Secondary Anna leaves Primary null. The person loses the link at its list position,
            // and by gains it at the end of its own list.
            if (Primary == person || Secondary == person)
            {
                bool primary = Primary == person;
                VelbelioPerson partner = Primary == by || Secondary == by ? null : by;
                int index = person.Relationships.IndexOf(this);
                person.Relationships.RemoveAt(index);
                partner?.Relationships.Add(this);
                if (primary)
                {
                    Primary = partner;
                }
                else
                {
                    Secondary = partner;
                }

                _commandManager.Record(() =>
                {
                    if (primary)
                    {
                        Primary = person;
                    }
                    else
                    {
                        Secondary = person;
                    }

                    partner?.Relationships.Remove(this);
                    person.Relationships.Insert(index, this);
                });
            }
            // Child side: all links come from AddChild, so the cast holds. When the person has no
            // child link, the method ends after the partner step.
            Child link = _children.Cast<Child>().FirstOrDefault(c => c.Person == person);
            if (link == null)
            {
                return;
            }

            int childIndex = _children.IndexOf(link);
            int parentsIndex = person.Parents.IndexOf(this);
            // by takes over the existing link, keeping its relationship info with father and
            // mother, unless by is already a child here, in which case the link is removed.
            VelbelioPerson child = _children.Any(c => c.Person == by) ? null : by;
            person.Parents.RemoveAt(parentsIndex);
            if (child == null)
            {
                _children.RemoveAt(childIndex);
            }
            else
            {
                link.Person = child;
                child.Parents.Add(this);
            }
            // Undo reinserts the link or points it back at the person, and returns the couple to
            // the person's Parents at its old index.
            _commandManager.Record(() =>
            {
                if (child == null)
                {
                    _children.Insert(childIndex, link);
                }
                else
                {
                    child.Parents.Remove(this);
                    link.Person = person;
                }
                person.Parents.Insert(parentsIndex, this);
            });
        }

        private class Child : IChild
        {
            private readonly CommandManager _commandManager;
            /// <summary>
            /// Both start as Biological with Unknown status; each setter records the old value for
            /// undo.
            /// </summary>
            private RelationshipInfo _withFather = new RelationshipInfo(RelationshipStatus.Unknown, RelationshipNature.Biological);
            private RelationshipInfo _withMother = new RelationshipInfo(RelationshipStatus.Unknown, RelationshipNature.Biological);

            public Child(IPerson person, CommandManager commandManager)
            {
                Person = person;
                _commandManager = commandManager;
            }

            public IPerson Person { get; set; }

            public RelationshipInfo RelationshipWithFather
            {
                get { return _withFather; }
                set
                {
                    RelationshipInfo old = _withFather;
                    _withFather = value;
                    _commandManager.Record(() => _withFather = old);
                }
            }

            public RelationshipInfo RelationshipWithMother
            {
                get { return _withMother; }
                set
                {
                    RelationshipInfo old = _withMother;
                    _withMother = value;
                    _commandManager.Record(() => _withMother = old);
                }
            }
        }
    }

    /// <summary>A list whose additions and removals can be undone.</summary>
    internal class UndoableCollection<T> : System.Collections.ObjectModel.Collection<T>
    {
        private readonly CommandManager _commandManager;

        public UndoableCollection(CommandManager commandManager)
        {
            _commandManager = commandManager;
        }

        /// <summary>
        /// Add, Insert, Remove and RemoveAt reach these overrides. The undo closures call the base
        /// methods, so undoing records no new entry.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            // Undo removes whatever item sits at the recorded index at the time of the undo.
            _commandManager.Record(() => base.RemoveItem(index));
        }

        protected override void RemoveItem(int index)
        {
            T item = this[index];
            base.RemoveItem(index);
            _commandManager.Record(() => base.InsertItem(index, item));
        }
    }
}
