/*
 * Shows the first note of a fact in a multiline box and saves it when the box loses focus.
 * DisplayNote only records the fact and fills the box. Saving goes through the static SaveNote,
 * which the relationship Notes tab also uses. FactChanged is fired only when SaveNote reports a
 * change, so other views refresh only after a real edit.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using VELBELIO.Data;
using VELBELIO.Shared.Commands;

namespace VELBELIO.People.Details
{
    /// <summary>The Notes tab of the edit-fact pane: the fact's note; leaving the box saves it as one undoable change.</summary>
    [ToolboxItem(false)]
    public class PeopleDetailsFactNoteView : UserControl, IPeopleDetailsFactNoteView
    {
        private readonly TextBox _text = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical };
        private IFact _fact;

        public PeopleDetailsFactNoteView()
        {
            Controls.Add(_text);
            // Leaving the box is the only thing that saves, so typing alone stores nothing.
            _text.LostFocus += (sender, e) => SaveNote();
        }

        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        public void DisplayNote(IFact fact, bool force)
        {
            _fact = fact;
            _text.Text = (fact as INoteContainer)?.Notes.FirstOrDefault()?.Text ?? string.Empty;
        }

        private void SaveNote()
        {
            if (SaveNote(_fact, _text.Text))
            {
                WorkItem.EventTopics["FactChanged"].Fire(this, new VELBELIO.Shared.EventArgs<IFact>(_fact), WorkItem, PublicationScope.Global);
            }
        }

        /// <summary>Keeps the text as the owner's first note, as one undoable change; false when nothing changed.</summary>
        internal static bool SaveNote(object owner, string text)
        {
            INoteCollection notes = (owner as INoteContainer)?.Notes;
            INote note = notes?.FirstOrDefault();
            // Nothing is saved when the owner keeps no notes, or is null, or when the text equals
            // the first note. A missing note counts as empty text, so an empty box on a fact with
            // no note writes nothing.
            if (notes == null || text == (note?.Text ?? string.Empty))
            {
                return false;
            }

            using (new CommandBoundary("Edit note"))
            {
                // With no note yet, a new one is added for the owner. Otherwise the first note is
                // edited in place, inside the same undoable change.
                if (note == null)
                {
                    notes.Add(new VelbelioNote(owner, text));
                }
                else
                {
                    note.Text = text;
                }
            }
            return true;
        }
    }
}
