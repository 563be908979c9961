using System.Collections.Generic;

namespace MyFamily.Shared.Interfaces
{
    /// <summary>A note of a person, relationship or fact.</summary>
    public interface INote
    {
        NoteID ID { get; }

        string Text { get; set; }

        NoteType Type { get; }

        object Owner { get; }
    }

    /// <summary>Anything that holds notes.</summary>
    public interface INoteContainer
    {
        INoteCollection Notes { get; }
    }

    /// <summary>The notes of one container.</summary>
    public interface INoteCollection : ICollection<INote>
    {
        void Delete(INote n);
    }

    public enum NoteType
    {
        General,
        Biography,
        Research
    }

    /// <summary>Who a notes editor edits notes for.</summary>
    public enum NoteOwner
    {
        Person
    }

    /// <summary>What stays of a deleted note: its ID, type and text (the payload of PersonNotesDeleted).</summary>
    public class NoteData
    {
        public NoteData(INote note)
        {
            ID = note.ID;
            Type = note.Type;
            Text = note.Text;
        }

        public NoteID ID { get; }

        public NoteType Type { get; }

        public string Text { get; }
    }

    public class NoteID
    {
        public NoteID(int value)
        {
            Value = value;
        }

        public int Value { get; }
    }
}
