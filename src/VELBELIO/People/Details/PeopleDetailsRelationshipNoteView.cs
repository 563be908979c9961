using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace VELBELIO.People.Details
{
    /// <summary>The Notes tab of the relationship pane: the couple's note; leaving the box saves it as one undoable change.
    /// A couple that keeps no notes shows the box locked.</summary>
    [ToolboxItem(false)]
    public class PeopleDetailsRelationshipNoteView : UserControl, IPeopleDetailsRelationshipNoteView
    {
        private readonly TextBox _text = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical };
        private IRelationship _relationship;

        public PeopleDetailsRelationshipNoteView()
        {
            Controls.Add(_text);
            _text.LostFocus += (sender, e) => PeopleDetailsFactNoteView.SaveNote(_relationship, _text.Text);
        }

        public void DisplayNote(IRelationship rel, bool force)
        {
            _relationship = rel;
            _text.Text = (rel as INoteContainer)?.Notes.FirstOrDefault()?.Text ?? string.Empty;
            _text.ReadOnly = !(rel is INoteContainer);
        }
    }
}
