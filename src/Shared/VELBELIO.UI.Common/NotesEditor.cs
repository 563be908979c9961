/*
 * Keeps one note per type for a person and edits the shown type's text in a rich text box. The
 * text is written back when the box loses focus, when the control is hidden, or before the type is
 * switched. _shownText is the baseline: SaveNote writes only when the box's text differs from it,
 * and RefreshNote resets it each time it reloads. Each write runs inside a CommandBoundary and is
 * followed by the matching event. ActiveNote finds the note of the current type.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MyFamily.Shared.Interfaces;
using VELBELIO.Data;
using VELBELIO.Shared;
using VELBELIO.Shared.Commands;

namespace VELBELIO.UI.Common
{
    /// <summary>
    /// Edits a person's notes by type: one general and one research note. Typing into an empty type
    /// creates its note, leaving the text saves it, Delete deletes it; each is one undoable change.
    /// </summary>
    public class NotesEditor : UserControl
    {
        /// <summary>
        /// The order here sets the order of the type buttons, and DisplayNote falls back to General
        /// for any type not in this list.
        /// </summary>
        private static readonly NoteType[] Types = { NoteType.General, NoteType.Research };
        private readonly ToolStrip _tools = new ToolStrip { Name = "notesTools", GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top };
        private readonly RichTextBox _text = new RichTextBox { Name = "noteText", Dock = DockStyle.Fill, BorderStyle = BorderStyle.None };
        private IPerson _person;
        private NoteType _type = NoteType.General;
        /// <summary>
        /// Plain text as last loaded or saved; comparing against it lets a focus change without
        /// typing write nothing and add no undo step.
        /// </summary>
        private string _shownText = string.Empty;

        public event EventHandler<EventArgs<INote>> NoteCreated;
        public event EventHandler<EventArgs<INote>> NoteUpdated;
        public event EventHandler<EventArgs<INote>> NoteDeleted;
        public event Action<NoteType> NoteTypeChangedEvent;

        public NotesEditor()
        {
            foreach (NoteType type in Types)
            {
                // The Tag holds the button's type so ShowType can tell type buttons apart; the
                // separator and the Delete button have no type Tag and are skipped.
                _tools.Items.Add(new ToolStripButton(type == NoteType.General ? GlobalStrings.NotePersonGeneralNoteLabel : GlobalStrings.NoteResearchNoteLabel, null, (sender, e) => ChangeType(type)) { Name = type + "Button", Tag = type });
            }

            _tools.Items.Add(new ToolStripSeparator());
            _tools.Items.Add(new ToolStripButton(GlobalStrings.DeleteNote, null, (sender, e) => DeleteNote()) { Name = "deleteButton" });
            Controls.Add(_text);
            Controls.Add(_tools);
            _text.LostFocus += (sender, e) => SaveNote();
            // Checks the General button, matching the initial _type.
            ShowType();
        }

        /// <summary>The person's note of the type shown, or null.</summary>
        public INote ActiveNote
        {
            get
            {
                // Null when no person is set, when the person is not an INoteContainer, or when no
                // note has the type; if several notes match, the first wins.
                return (_person as INoteContainer)?.Notes.FirstOrDefault(n => n.Type == _type);
            }
        }

        /// <summary>The editor edits a person's notes whatever the owner kind.</summary>
        public void InitNotesEditor(NoteOwner owner)
        {
        }

        public void DisplayNote(IPerson person, NoteType type)
        {
            _person = person;
            _type = Types.Contains(type) ? type : NoteType.General;
            ShowType();
            RefreshNote();
        }

        public void ClearNotesList()
        {
            _person = null;
            _text.Clear();
            _shownText = string.Empty;
        }

        public void RefreshNote()
        {
            string text = ActiveNote?.Text ?? string.Empty;
            try
            {
                // Notes are stored as RTF; the Rtf setter throws ArgumentException for text that
                // is not valid RTF, so such text is shown as plain text instead.
                _text.Rtf = text;
            }
            catch (ArgumentException)
            {
                _text.Text = text;
            }
            // The baseline is the box's plain text after loading, so SaveNote compares plain text
            // with plain text; a change only to formatting leaves Text equal and is not written.
            _shownText = _text.Text;
            // With no person there is nothing to save into, so the box cannot be edited.
            _text.ReadOnly = _person == null;
        }

        public void ResizeMe()
        {
            PerformLayout();
        }

        /// <summary>A hidden editor (another tab, another person's layout) keeps what was typed.</summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (!Visible)
            {
                SaveNote();
            }

            base.OnVisibleChanged(e);
        }

        /// <summary>Saves the text typed since the note was shown: creates the note of the type, or changes it.</summary>
        public void SaveNote()
        {
            INoteCollection notes = (_person as INoteContainer)?.Notes;
            if (notes == null || _text.Text == _shownText)
            {
                return;
            }

            INote note = ActiveNote;
            // Moving the baseline before the write means a second SaveNote before the text changes
            // again returns early.
            _shownText = _text.Text;
            if (note == null)
            {
                // The note stores the RTF, not the plain text, so formatting is kept; RefreshNote
                // reads it back through Rtf.
                note = new VelbelioNote(_person, _text.Rtf, _type);
                using (new CommandBoundary("Add note"))
                {
                    notes.Add(note);
                }

                NoteCreated?.Invoke(this, new EventArgs<INote>(note));
                return;
            }
            using (new CommandBoundary("Edit note"))
            {
                note.Text = _text.Rtf;
            }

            NoteUpdated?.Invoke(this, new EventArgs<INote>(note));
        }

        public void DeleteNote()
        {
            INote note = ActiveNote;
            if (note == null)
            {
                return;
            }

            using (new CommandBoundary("Delete note"))
            {
                ((INoteContainer)_person).Notes.Delete(note);
            }

            // No note of the type remains, so the box and baseline both become empty and the
            // cleared box is not saved as a new note.
            RefreshNote();
            NoteDeleted?.Invoke(this, new EventArgs<INote>(note));
        }

        private void ChangeType(NoteType type)
        {
            // Saves under the old type before _type changes; otherwise RefreshNote would overwrite
            // the typed text.
            SaveNote();
            _type = type;
            ShowType();
            RefreshNote();
            NoteTypeChangedEvent?.Invoke(type);
        }

        private void ShowType()
        {
            foreach (ToolStripButton button in _tools.Items.OfType<ToolStripButton>().Where(b => b.Tag is NoteType))
            {
                button.Checked = (NoteType)button.Tag == _type;
            }
        }
    }
}
