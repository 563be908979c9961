/*
 * Keeps one fact in memory and the ordered list of facts that belongs to one person or couple. The
 * collection's Create calls VelbelioFactManager.NewFact with the collection's owner, appends the
 * new fact and records an undo entry that removes it again. The list's order matters: the first
 * fact of each type counts as the preferred one, and the manager reaches this same list through a
 * fact's Owner when it reorders or deletes facts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MyFamily.Shared;
using MyFamily.Shared.Interfaces;

namespace VELBELIO.Data
{
    /// <summary>A fact of a person or relationship, kept in memory.</summary>
    public class VelbelioFact : IPersonName, IOwned, ICitationContainer, INoteContainer, IMediaContainer
    {
        /// <summary>
        /// The constructor is internal, so facts come only from the manager, which assigns the id
        /// and the shared type object. Owner is the person or relationship whose collection holds
        /// the fact.
        /// </summary>
        internal VelbelioFact(FactID id, object owner, IFactType type, string text, IDate date, IPlace place)
        {
            ID = id;
            Owner = owner;
            Type = type;
            Text = text;
            Date = date;
            Place = place;
        }

        public FactID ID { get; }

        public object Owner { get; internal set; }

        public IFactType Type { get; internal set; }

        public string Text { get; internal set; }

        public IDate Date { get; internal set; }

        public IPlace Place { get; internal set; }

        public bool IsPrivate { get; internal set; }

        public ICollection<object> Citations { get; } = new List<object>();

        public ICollection<IMedia> Media { get; } = new List<IMedia>();

        public INoteCollection Notes { get; } = new VelbelioNoteCollection();

        /// <summary>A name's parts as PersonName reads them: the surname is its last word, or the words between slashes ("Anna /Berg/").</summary>
        public string Surname
        {
            get
            {
                // A new PersonName is parsed from Text on every read, so the name parts always
                // follow the current text.
                return new PersonName(Text).Surname;
            }
        }

        public string GivenNames
        {
            get
            {
                return new PersonName(Text).GivenNames;
            }
        }

        public string ToString(string format)
        {
            return ToString(format, null);
        }

        /// <summary>
        /// The provider is not used. For example, a fact with no place gives "" for "p", and any
        /// other format, null included, falls back to ToString().
        /// </summary>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            switch (format)
            {
                case "d": return Date?.ToString() ?? string.Empty;
                case "p": return Place?.Name ?? string.Empty;
                case "t": return Text ?? string.Empty;
                default: return ToString();
            }
        }

        /// <summary>A name shows as "given names surname"; other facts as their text.</summary>
        public override string ToString()
        {
            return Type.ID == FactTypeID.Name ? new PersonName(Text).ToString() : Text ?? string.Empty;
        }
    }

    /// <summary>The facts of one person or relationship.</summary>
    public class VelbelioFactCollection : IFactCollection
    {
        private readonly VelbelioFactManager _manager;
        private readonly object _owner;
        internal readonly List<IFact> Facts = new List<IFact>();

        internal VelbelioFactCollection(VelbelioFactManager manager, object owner)
        {
            _manager = manager;
            _owner = owner;
        }

        public IList<IFact> GetAll()
        {
            // Returns a copy, so changes to the returned list do not reach the collection.
            return Facts.ToList();
        }

        public IList<IFact> GetPreferred()
        {
            // The first fact of each type, in list order, is the preferred one. For example, facts
            // [Name A, Birth B, Name C] give [A, B].
            return Facts.GroupBy(f => f.Type.ID).Select(g => g.First()).ToList();
        }

        public IFact GetPreferred(FactTypeID id)
        {
            // Returns null when the collection holds no fact of that type.
            return Facts.FirstOrDefault(f => f.Type.ID == id);
        }

        public IFact Create(FactTypeID type, Text text, IDate date, IPlace place)
        {
            VelbelioFact fact = _manager.NewFact(_owner, type, text?.Value, date, place);
            Facts.Add(fact);
            // Undo takes the fact back out of this list; the fact stays in the manager's own list.
            _manager.CommandManager.Record(() => Facts.Remove(fact));
            return fact;
        }

        public IEnumerator<IFact> GetEnumerator()
        {
            return Facts.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
