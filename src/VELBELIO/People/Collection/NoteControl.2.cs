using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VELBELIO.Shared;
using MyFamily.Shared.Interfaces;

namespace VELBELIO.People.Collection
{
    [ToolboxItem(false)]
    internal partial class NoteControl : UserControl
    {
        /// <summary>
        /// All three events are raised with null EventArgs.
        /// </summary>
        public event EventHandler<EventArgs> NoteSelected;
        public event EventHandler<EventArgs> NoteEntered;
        public event EventHandler<EventArgs> NoteClicked;
        bool _noteHasText = true;
        /// <summary>
        /// Flag indicating whether the selected note has text (for the Edit Note Enabled)
        /// </summary>
        public bool NoteHasText
        {
            get { return _noteHasText; }
        }

        INote _note;
        NoteWrapper _wrapper;

        int _chars;

        public NoteWrapper Wrapper
        {
            get { return _wrapper; }
        }

        /// <summary>
        /// Skips InitializeComponent. Only the public constructor builds a usable control.
        /// </summary>
        private NoteControl()
        {

        }

        /// <summary>
        /// nw must not be null. The note text and title are not loaded here; they appear after the
        /// Note setter or LoadNote runs.
        /// </summary>
        public NoteControl(NoteWrapper nw, int charCount)
        {
            InitializeComponent();
            _note = nw.Note;
            _wrapper = nw;
            _chars = charCount;

            RTB.BackColor = Shared.Settings.Default.ControlLightColor;
        }

        public INote Note
        {
            get { return _note; }
            set
            {
                _note = value;
                LoadNote();
            }
        }

        public NoteOwnerType NoteOwner
        {
            get { return _wrapper.NoteOwnerType; }
        }

        public Color NoteBackColor
        {
            set
            {
                this.BackColor = value;
                this.RTB.BackColor = value;
            }
        }

        public string Title
        {
            get { return lblTitle.Text; }
        }

        /// <summary>
        /// Title rules: person notes get the general or research label. Union notes name the
        /// partner who is not the wrapper's person, or the unknown spouse label when that partner
        /// is missing. Fact titles get a leading "* " when preferred.
        /// </summary>
        internal void LoadNote()
        {
            if (_wrapper.NoteOwnerType == NoteOwnerType.Person)
            {
                if (_note.Type == NoteType.Ordinary || _note.Type == NoteType.Shared)
                {
                    lblTitle.Text = GlobalStrings.NotePersonGeneralNoteLabel;
                }
                else
                {
                    lblTitle.Text = GlobalStrings.NoteResearchNoteLabel;
                }
            }
            else if (_wrapper.NoteOwnerType == NoteOwnerType.Union || _wrapper.NoteOwnerType == NoteOwnerType.UnionFact)
            {
                string name;
                if (_wrapper.Relationship.Primary != null && _wrapper.Relationship.Primary.ID == _wrapper.Person.ID
                    && _wrapper.Relationship.Secondary != null)
                    name = _wrapper.Relationship.Secondary.Name.ToString();
                else if (_wrapper.Relationship.Secondary != null && _wrapper.Relationship.Secondary.ID == _wrapper.Person.ID
                    && _wrapper.Relationship.Primary != null)
                    name = _wrapper.Relationship.Primary.Name.ToString();
                else
                    name = GlobalStrings.UnknownSpouseLabel;

                if (_wrapper.NoteOwnerType == NoteOwnerType.UnionFact)
                {
                    string fact = String.Format(GlobalStrings.NoteRelationshipFactLabelFormat, _wrapper.Fact.Type.ToString(), name);
                    if (_wrapper.IsPreferred)
                    {
                        lblTitle.Text = String.Format("{0} {1}",
                            "*", fact);
                    }
                    else
                        lblTitle.Text = fact;
                }
                else
                    lblTitle.Text = String.Format(GlobalStrings.RelationshipArtifactLabelFormat, name);
            }
            else // fact
            {
                // Fact and UnionFact owners need a non-null Fact.
                string fact = String.Format(GlobalStrings.NotePersonFactLabelFormat, _wrapper.Fact.Type.ToString(), _wrapper.Fact.ToString());
                if (_wrapper.IsPreferred)
                {
                    lblTitle.Text = String.Format("{0} {1}",
                        "*", fact);
                }
                else
                    lblTitle.Text = fact;
            }

            // need to reformat the ansi strings into the right character set
            using (RichTextBox rtb = new RichTextBox())
            {
                // rtf is encoded in ansi and does not have a 
                // codepage/charset supplied.  If a new charset is installed on the machine,
                // then the range of characters are moved to the upper range of the 255
                // byte range and the rtf assumes the orginal machine's charset so the new
                // characters (which are now in the upper range) are displayed as wrong
                // characters.  This automatically converts them
                try
                {
                    rtb.Rtf = _note.Text;
                }
                // IF THE RTF IS A TOTAL CROCK, don't even try to parse it and just add it as text
                catch (System.ArgumentException)
                {
                    rtb.Text = _note.Text;
                    // Text that fails to parse as RTF is loaded as plain text and written back
                    // into the note as RTF, so the note itself is changed.
                    _note.Text = rtb.Rtf;
                }
                
                // Copying SelectedRtf from the temporary box moves the re-parsed text into RTB.
                rtb.SelectAll();
                RTB.Rtf = rtb.SelectedRtf;
            }
            ResizeControl();
        }

        /// <summary>
        /// Builds the label with the same rules as LoadNote, except that only Ordinary person notes
        /// get the general label here. Shared notes get the research label.
        /// </summary>
        internal void AppendNote(NoteWrapper nw)
        {
            string noteLabel = string.Empty;
            if (nw.NoteOwnerType == NoteOwnerType.Person)
            {
                if (nw.Note.Type == NoteType.Ordinary)
                {
                    noteLabel = GlobalStrings.NotePersonGeneralNoteLabel;
                }
                else
                {
                    noteLabel = GlobalStrings.NoteResearchNoteLabel;
                }
            }
            else if (nw.NoteOwnerType == NoteOwnerType.Union || nw.NoteOwnerType == NoteOwnerType.UnionFact)
            {
                string name;
                if (nw.Relationship.Primary != null && nw.Relationship.Primary.ID == nw.Person.ID
                    && nw.Relationship.Secondary != null)
                    name = nw.Relationship.Secondary.Name.ToString();
                else if (nw.Relationship.Secondary != null && nw.Relationship.Secondary.ID == nw.Person.ID
                    && nw.Relationship.Primary != null)
                    name = nw.Relationship.Primary.Name.ToString();
                else
                    name = GlobalStrings.UnknownSpouseLabel;

                if (nw.NoteOwnerType == NoteOwnerType.UnionFact)
                {
                    string fact = String.Format(GlobalStrings.NoteRelationshipFactLabelFormat, nw.Fact.Type.ToString(), name);
                    if (nw.IsPreferred)
                    {
                        noteLabel = String.Format("{0} {1}",
                            "*", fact);
                    }
                    else
                        noteLabel = fact;
                }
                else
                    noteLabel = String.Format(GlobalStrings.RelationshipArtifactLabelFormat, name);
            }
            else // fact
            {
                string fact = String.Format(GlobalStrings.NotePersonFactLabelFormat, nw.Fact.Type.ToString(), nw.Fact.ToString());
                if (nw.IsPreferred)
                {
                    noteLabel = String.Format("{0} {1}",
                        "*", fact);
                }
                else
                    noteLabel = fact;
            }
            // Adds to the existing content: a line break, the label in the title font and color,
            // then the note text.
            Utils.AppendTextToRtb2(RTB, "\r\n");
            Utils.AppendTextToRtb(RTB, noteLabel, lblTitle.Font, lblTitle.ForeColor);
            Utils.AppendTextToRtb2(RTB, nw.Note.Text);

            ResizeControl();
        }

        /// <summary>
        /// Fits RTB to its text. The height is the span from the first to the last character plus
        /// margins and scroll-bar height, at least 15. For example, first y 0, last y 48 and an
        /// extra 17 give 65. Single-line text gets 20. The control then ends at RTB's bottom.
        /// </summary>
        internal void ResizeControl()
        {
            // The divider stretches from its left position to the control's right edge.
            divider.Width = Width - divider.Location.X;
            Point pStart = RTB.GetPositionFromCharIndex(0);
            Point pEnd = RTB.GetPositionFromCharIndex(RTB.TextLength - 1);
            int scrollHeight = (RTB?.Margin.Vertical ?? 0) + SystemInformation.HorizontalScrollBarHeight;
            if (scrollHeight < 15)
                scrollHeight = 15;
            if (pStart.Y != pEnd.Y)
            { RTB.Height = pEnd.Y - pStart.Y + scrollHeight; }
            else
                RTB.Height = 20;
            Height = RTB.Location.Y + RTB.Height;
        }



        /// <summary>
        /// Also wired to the title and divider, so a double-click anywhere on the note raises
        /// NoteSelected.
        /// </summary>
        private void RTB_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (NoteSelected != null)
            {
                NoteSelected(this, null);
            }
        }

        private void NoteControl_Resize(object sender, EventArgs e)
        {
            ResizeControl();
        }

        private void RTB_Click(object sender, EventArgs e)
        {
            if (NoteClicked != null)
            {
                NoteClicked(this, null);
            }
        }

        private void RTB_MouseEnter(object sender, EventArgs e)
        {
            if (NoteEntered != null)
            {
                NoteEntered(this, null);
            }
        }
    }
}
