/*
 * Creates facts, keeps one shared type object per fact type, and applies each edit with an undo
 * entry on the CommandManager it was given. Every edit first captures the old values or list
 * position, then changes the fact or its container's list, then records a closure that puts them
 * back. A fact's container list is found through its Owner, which must be a fact container whose
 * Facts is a VelbelioFactCollection. People and relationships built on this manager take the same
 * CommandManager.
 */
using System.Collections.Generic;
using System.Linq;
using MyFamily.Shared.Interfaces;
using VELBELIO.Shared.Commands;

namespace VELBELIO.Data
{
    /// <summary>Makes, changes and deletes the facts of the tree; each change can be undone.</summary>
    public class VelbelioFactManager : IFactManager, IFactTypeManager
    {
        private readonly Dictionary<FactTypeID, IFactType> _types = new Dictionary<FactTypeID, IFactType>();
        private readonly List<VelbelioFact> _facts = new List<VelbelioFact>();

        public VelbelioFactManager(CommandManager commandManager)
        {
            CommandManager = commandManager;
        }

        internal CommandManager CommandManager { get; }

        /// <summary>
        /// Types are created on first request and then cached, so all facts of one type share one
        /// object.
        /// </summary>
        public IFactType Get(FactTypeID id)
        {
            IFactType type;
            if (!_types.TryGetValue(id, out type))
            {
                _types.Add(id, type = new FactType(id));
            }

            return type;
        }

        /// <summary>The descriptions that the facts of the tree hold, each once.</summary>
        public IEnumerable<string> GetDescriptions()
        {
            // Reads every fact NewFact has made, because _facts is only ever appended to. Only
            // facts with a date and a non-empty text count, and Distinct drops repeated texts.
            return _facts.Where(f => f.Date != null && !string.IsNullOrEmpty(f.Text)).Select(f => f.Text).Distinct();
        }

        /// <summary>
        /// All four values are captured before any change, so undo restores the whole fact even
        /// when only one member was edited. The type changes only for FactMember.ALL with a
        /// non-null data.Type, and a null data.Text clears the text.
        /// </summary>
        public void Change(IFact fact, FactData data, FactMember member)
        {
            VelbelioFact f = (VelbelioFact)fact;
            IFactType type = f.Type;
            string text = f.Text;
            IDate date = f.Date;
            IPlace place = f.Place;
            if (member == FactMember.ALL && data.Type != null)
            {
                f.Type = data.Type;
            }

            if (member == FactMember.ALL || member == FactMember.Text)
            {
                f.Text = data.Text?.Value;
            }

            if (member == FactMember.ALL || member == FactMember.Date)
            {
                f.Date = data.Date;
            }

            if (member == FactMember.ALL || member == FactMember.Place)
            {
                f.Place = data.Place;
            }

            CommandManager.Record(() =>
            {
                f.Type = type;
                f.Text = text;
                f.Date = date;
                f.Place = place;
            });
        }

        public void Delete(IFact fact)
        {
            List<IFact> facts = ContainerFacts(fact);
            int index = facts.IndexOf(fact);
            // A fact missing from its container's list is ignored and nothing is recorded.
            // Otherwise undo puts the fact back at the index it left.
            if (index < 0)
            {
                return;
            }

            facts.RemoveAt(index);
            CommandManager.Record(() => facts.Insert(index, fact));
        }

        /// <summary>Makes the fact the first, preferred one of its type in its container.</summary>
        public void SetPreferred(IFact fact)
        {
            List<IFact> facts = ContainerFacts(fact);
            int index = facts.IndexOf(fact);
            int first = facts.FindIndex(f => f.Type.ID == fact.Type.ID);
            // Also returns when the fact is not in the list (index -1). For example, [Name A,
            // Birth B, Name C] with C gives index 2 and first 0, so C moves to the front as [C, A,
            // B]; undo puts it back at 2.
            if (index <= first)
            {
                return;
            }

            facts.RemoveAt(index);
            facts.Insert(first, fact);
            CommandManager.Record(() =>
            {
                facts.Remove(fact);
                facts.Insert(index, fact);
            });
        }

        public void SetPrivate(IFact fact, bool isPrivate)
        {
            VelbelioFact f = (VelbelioFact)fact;
            bool old = f.IsPrivate;
            f.IsPrivate = isPrivate;
            CommandManager.Record(() => f.IsPrivate = old);
        }

        /// <summary>Moves a fact to another container, e.g. a couple's fact to another relationship of the person.</summary>
        public void Move(IFact fact, IFactContainer container)
        {
            VelbelioFact f = (VelbelioFact)fact;
            object owner = f.Owner;
            // Delete records its own undo entry for the old container, so a move leaves two
            // entries. A fact not found in its old list is still added to the new one. Owner then
            // points at the new container, so later calls find this list.
            Delete(fact);
            f.Owner = container;
            ((VelbelioFactCollection)container.Facts).Facts.Add(f);
            CommandManager.Record(() =>
            {
                ((VelbelioFactCollection)container.Facts).Facts.Remove(f);
                f.Owner = owner;
            });
        }

        /// <summary>Cites a master source for the fact.</summary>
        public void AddCitation(IFact fact, IMasterSource source)
        {
            // The fact must implement ICitationContainer; the master source object itself is
            // stored as the citation.
            ICollection<object> citations = ((ICitationContainer)fact).Citations;
            citations.Add(source);
            CommandManager.Record(() => citations.Remove(source));
        }

        private static List<IFact> ContainerFacts(IFact fact)
        {
            return ((VelbelioFactCollection)((IFactContainer)((IOwned)fact).Owner).Facts).Facts;
        }

        internal VelbelioFact NewFact(object owner, FactTypeID type, string text, IDate date, IPlace place)
        {
            // Ids count from 1 in creation order. _facts never shrinks, so an id is not reused
            // after a delete.
            VelbelioFact fact = new VelbelioFact(new FactID(_facts.Count + 1), owner, Get(type), text, date, place);
            _facts.Add(fact);
            return fact;
        }

        private class FactType : IFactType
        {
            public FactType(FactTypeID id)
            {
                ID = id;
                // Birth, death and marriage take a date and a place; residence and occupation take
                // a value as well; every other type takes only a value.
                Info = id == FactTypeID.Birth || id == FactTypeID.Death || id == FactTypeID.Marriage
                    ? FactTypeBehaviors.Date | FactTypeBehaviors.Place
                    : id == FactTypeID.Residence || id == FactTypeID.Occupation
                    ? FactTypeBehaviors.Date | FactTypeBehaviors.Place | FactTypeBehaviors.Value
                    : FactTypeBehaviors.Value;
                // These couple-level types also get the Union flag.
                if (id == FactTypeID.Marriage || id == FactTypeID.AutomatedRecordIdentifierUnion || id == FactTypeID.FirstNameUnion)
                {
                    Info |= FactTypeBehaviors.Union;
                }
            }

            public FactTypeID ID { get; }

            public FactTypeBehaviors Info { get; }

            /// <summary>The type's words: "Reference number", "Alternate name", "Birth".</summary>
            public override string ToString()
            {
                // Other types split the enum name before each capital that follows a lowercase
                // letter and lowercase that capital. For example, FamilySearchRecordId becomes
                // "Family search record id".
                return ID == FactTypeID.AutomatedRecordIdentifier || ID == FactTypeID.AutomatedRecordIdentifierUnion
                    ? "Reference number"
                    : System.Text.RegularExpressions.Regex.Replace(ID.ToString(), "(?<=[a-z])([A-Z])", m => " " + m.Value.ToLowerInvariant());
            }
        }
    }
}
