/*
 * Keeps notes, and the note lists of people, relationships and facts, in memory, and records undo
 * entries on CommandManager.Current. When there is no current manager, the change is made but not
 * recorded.
 */
using System.Collections.Generic;
using MyFamily.Shared.Interfaces;
using VELBELIO.Shared.Commands;

namespace VELBELIO.Data
{
    /// <summary>A note kept in memory; changing its text can be undone.</summary>
    public class VelbelioNote : INote
    {
        /// <summary>
        /// This counter is shared by all notes, so ids count from 1 across every note made in the
        /// process.
        /// </summary>
        private static int _lastID;
        private string _text;

        public VelbelioNote(object owner, string text)
        {
            ID = new NoteID(++_lastID);
            Owner = owner;
            _text = text;
        }

        public VelbelioNote(object owner, string text, NoteType type) : this(owner, text)
        {
            Type = type;
        }

        public NoteID ID { get; }

        public object Owner { get; }

        public NoteType Type { get; } = NoteType.General;

        public string Text
        {
            get { return _text; }
            set
            {
                string old = _text;
                _text = value;
                CommandManager.Current?.Record(() => _text = old);
            }
        }
    }

    /// <summary>The notes of one fact, person or relationship; adding and deleting can be undone.</summary>
    public class VelbelioNoteCollection : List<INote>, INoteCollection
    {
        public new void Add(INote note)
        {
            base.Add(note);
            // Undo calls base.Remove, which takes out the first entry equal to the note.
            CommandManager.Current?.Record(() => base.Remove(note));
        }

        public void Delete(INote n)
        {
            int index = IndexOf(n);
            if (index < 0)
            {
                return;
            }

            RemoveAt(index);
            // Undo reinserts the note at the index it left.
            CommandManager.Current?.Record(() => Insert(index, n));
        }
    }
}
