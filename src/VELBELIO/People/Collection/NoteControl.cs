/*
 * Shows one note from a NoteWrapper as a title label above a rich text box sized to fit its text.
 * LoadNote must run after construction: it builds the title from the wrapper's owner type, copies
 * the note's RTF into RTB through a temporary box, and calls ResizeControl. ResizeControl also
 * runs on every Resize; it sets the RTB and control heights and, when Enlarged, zooms the text and
 * enlarges the title. Clicks, double clicks and mouse entry on RTB are raised as NoteClicked,
 * NoteSelected and NoteEntered, and wheel turns are forwarded to the parent window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VELBELIO.Shared;
using VELBELIO.Shared.Controls;
using VELBELIO.Media;

using InLib.Areas.People;
using InLib.Shared.Data;

using MyFamily.Shared.Data;
using MyFamily.Shared.Interfaces;

namespace VELBELIO.People.Collection
{
	[ToolboxItem(false)]
    internal partial class NoteControl : UserControl
	{
		public event EventHandler<EventArgs> NoteSelected;
		public event EventHandler<EventArgs> NoteEntered;
		public event EventHandler<EventArgs> NoteClicked;


		/// <summary>
		/// Set by LoadNote; ResizeControl reads it to choose between the zoomed layout and the
		/// normal one.
		/// </summary>
		public bool Enlarged { get; private set; }
		private bool _noteHasText = true;
		public bool NoteHasText { get { return _noteHasText; } }

		private INote _note;
		private NoteWrapper _wrapper;
		public NoteWrapper Wrapper { get { return _wrapper; } }

		private int _chars;
		/// <summary>
		/// Keeps the large-fonts text reset in ResizeControl to one run; an enlarged resize clears
		/// it so the reset can run again.
		/// </summary>
		private bool _largeFontRTBForceRedraw;

		public INote Note
		{
			get { return _note; }
			private set { _note = value; }
		}
		public NoteOwnerType NoteOwner
		{
			get { return _wrapper.NoteOwnerType; }
		}
		/// <summary>
		/// Write-only. It colours both the control and RTB, replacing the ControlLightColor the
		/// constructor gives RTB.
		/// </summary>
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
			get { return this.lblTitle.Text; }
		}
		private NoteControl()
		{
		}
		public NoteControl(NoteWrapper nw, int charCount)
		{
			InitializeComponent();
			this._note = nw.Note;
			this._wrapper = nw;
			this._chars = charCount;
			this.RTB.BackColor = Settings.Default.ControlLightColor;

			// the mouse wheel is passed on to the parent control so that it scrolls the containing view
			this.RTB.MouseWheel += new MouseEventHandler(RTB_MouseWheel);
		}

		/// <summary>
		/// Replaces the displayed note but keeps the wrapper, so the title still comes from the
		/// wrapper's owner, relationship and fact.
		/// </summary>
		internal void LoadNote(INote note, bool enlarged)
		{
			this.Note = note;
			this.LoadNote(enlarged);
		}
		internal void LoadNote(bool enlarged)
		{
			// Set up the title area
			this.Enlarged = enlarged;
			if (this._wrapper.NoteOwnerType == NoteOwnerType.Person)
			{
				if (this._note.Type == NoteType.General || this.Note.Type == NoteType.Biography)
				{
					this.lblTitle.Text = GlobalStrings.NotePersonGeneralNoteLabel;
				}
				else
				{
					this.lblTitle.Text = GlobalStrings.NoteResearchNoteLabel;
				}
			}
			else if (this._wrapper.NoteOwnerType == NoteOwnerType.Union
				|| this._wrapper.NoteOwnerType == NoteOwnerType.UnionFact)
			{
				string RelationshipName;
				// Names the other partner. If the wrapper's person is Primary, Secondary is named,
				// and the reverse. If neither ID matches or the other side is null, the unknown
				// spouse label is used.
				if (this._wrapper.Relationship.Primary != null &&
					this._wrapper.Relationship.Primary.ID == _wrapper.Person.ID &&
					this._wrapper.Relationship.Secondary != null)
				{
					RelationshipName = _wrapper.Relationship.Secondary.Name.ToString();
				}
				else if (this._wrapper.Relationship.Secondary != null && 
					this._wrapper.Relationship.Secondary.ID == _wrapper.Person.ID &&
					this._wrapper.Relationship.Primary != null)
				{
					RelationshipName = _wrapper.Relationship.Primary.Name.ToString();
				}
				else
				{
					RelationshipName = GlobalStrings.UnknownSpouseLabel;
				}

				if (this._wrapper.NoteOwnerType == NoteOwnerType.UnionFact)
				{
					string text = string.Format(GlobalStrings.NoteRelationshipFactLabelFormat,
						this._wrapper.Fact.Type.ToString(), RelationshipName);
					// A preferred fact gets a "* " prefix, so text "Marriage ..." becomes "*
					// Marriage ...".
					if (this._wrapper.IsPreferred)
					{
						this.lblTitle.Text = string.Format("{0} {1}", "*", text);
					}
					else
					{
						this.lblTitle.Text = text;
					}
				}
				else
				{
					this.lblTitle.Text = string.Format(GlobalStrings.RelationshipArtifactLabelFormat,
						RelationshipName);
				}
			}
			else
			{
				// Every owner type other than Person, Union and UnionFact is treated as a person
				// fact, so the wrapper's Fact must be set.
				string text = string.Format(GlobalStrings.NotePersonFactLabelFormat,
					this._wrapper.Fact.Type.ToString(), this._wrapper.Fact.ToString());
				if (this._wrapper.IsPreferred)
				{
					this.lblTitle.Text = string.Format("{0} {1}", "*", text);
				}
				else
				{
					this.lblTitle.Text = text;
				}
			}

			// Set up the note area
			using (RichTextBox rtb = new MyFamily.Shared.Data.BackgroundWorkerRichTextBox())
			{
				try
				{
					// Assigning Rtf throws ArgumentException for text that is not valid RTF. In
					// that case the note's stored Text is overwritten with the repaired RTF, so
					// loading can change the note.
					rtb.Rtf = this._note.Text;
				}
				catch (ArgumentException)
				{
					// badly formed text; just put it in as straight text
					rtb.Text = this._note.Text;
					// store the repaired text back as valid rtf
					this._note.Text = rtb.Rtf;
				}
				rtb.Select(0, rtb.TextLength); // SelectAll selects nothing under Mono
				this.RTB.Rtf = rtb.SelectedRtf;
			}
			this.ResizeControl();
		}
		internal void ResizeControl()
		{
			if (this.Enlarged)
			{
				// The zoom is set twice and ends at 2.0, double size, which the height calculation
				// below allows for.
				this.RTB.ZoomFactor = 1.1F;
				this.RTB.ZoomFactor = 2.0F;
				// Cleared so that a later non-enlarged resize with large fonts resets the text
				// again.
				this._largeFontRTBForceRedraw = false;
			}
			else if (Settings.Default.LargeFonts && !this._largeFontRTBForceRedraw)
			{
				string s = this.RTB.Text; // this will work for bold and italics and underline but not for 
				this.RTB.Text = string.Empty; // superscript and color enhancements. This is forcing the font 
				this.RTB.Text = s;            // definitions (bold etc) to apply to the text. 
				// Prevents the text from being reset on every later resize.
				this._largeFontRTBForceRedraw = true;
			}

			// Stretches the divider from its left position to the control's right edge.
			this.divider.Width = this.Width - this.divider.Location.X;

			Point topleft = this.RTB.GetPositionFromCharIndex(0);
			Point bottomright = this.RTB.GetPositionFromCharIndex(this.RTB.TextLength - 1);

			int descent = this.RTB.Font.FontFamily.GetCellDescent(this.RTB.Font.Style);
			// Converts the cell descent from design units to the font's size unit. For example,
			// size 9, descent 434 and em height 2048 give 9 * 434 / 2048 ≈ 1.91.
			float pixelsDescent = (this.RTB.Font.Size * descent / this.RTB.Font.FontFamily.GetEmHeight(this.RTB.Font.Style));

			// The last character's position is its top, so one line height plus the descent is
			// added to reach the bottom of the text; this is doubled at the 2.0 zoom. For example,
			// height 15 and descent 1.91 add 16, or 33 when enlarged.
			bottomright.Y += (int)((this.RTB.Font.Height + pixelsDescent) * (this.Enlarged ? 2 : 1));

			int margin = this.RTB?.Margin.Vertical ?? 0;

			// Reserves room for a horizontal scroll bar only when the ScrollBars setting can show
			// one.
			int scrollHeight = SystemInformation.HorizontalScrollBarHeight * (this.RTB.ScrollBars == RichTextBoxScrollBars.Horizontal ||
				this.RTB.ScrollBars == RichTextBoxScrollBars.ForcedHorizontal || this.RTB.ScrollBars == RichTextBoxScrollBars.Both ||
				this.RTB.ScrollBars == RichTextBoxScrollBars.ForcedBoth ? 1 : 0);

			int heightCheck = margin + scrollHeight;
			// Padding never drops below 15; for example, a margin of 6 with no horizontal bar
			// becomes 15.
			if (heightCheck < 15) { heightCheck = 15; }

			if (topleft.Y != bottomright.Y)
			{
				// For example, a first-character top of 1 and an adjusted bottom of 47 give 46 +
				// 15 = 61.
				this.RTB.Height = bottomright.Y - topleft.Y + heightCheck;
			}
			else
			{
				this.RTB.Height = 20;
			}

			if (this.Enlarged)
			{
				// match header height
				Font enlargedFont = EoteUtils.GetEnlargedFont(this.lblTitle.Font, 20);
				float scalew, scaleh;
				EoteUtils.MeasureScale(enlargedFont, this.lblTitle.Font, out scalew, out scaleh);
				this.lblTitle.Font = enlargedFont;
				EoteUtils.ScaleWH(this.lblTitle, scalew, scaleh);
				this.divider.Top = this.lblTitle.Bottom;
				// The gap between the title's bottom and RTB's top. RTB moves by it and grows by
				// the same amount; a negative gap moves it up and shrinks it.
				int nudge = this.lblTitle.Bottom - this.RTB.Top;
				this.RTB.Location = new Point(this.RTB.Location.X, this.RTB.Location.Y + nudge);
				this.RTB.Height = this.RTB.Height + nudge;
			}

			// The control ends exactly at RTB's bottom edge.
			this.Height = this.RTB.Location.Y + this.RTB.Height;
		}

		#region // Richtextbox methods ---------------------------------------

		private void NoteControl_Resize(object sender, EventArgs e)
		{
			// Setting Height inside ResizeControl raises Resize again whenever the height changes.
			// The method re-enters until a pass leaves Height unchanged.
			this.ResizeControl();
		}
		private void RTB_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (this.NoteSelected != null)
			{
				// Handlers receive null instead of EventArgs, so they must not read e; the same
				// holds for the other two events.
				this.NoteSelected(this, null);
			}
		}
		private void RTB_Click(object sender, EventArgs e)
		{
			if (this.NoteClicked != null)
			{
				this.NoteClicked(this, null);
			}
		}
		private void RTB_MouseEnter(object sender, EventArgs e)
		{
			if (this.NoteEntered != null)
			{
				this.NoteEntered(this, null);
			}
		}
		private void RTB_MouseWheel(object sender, MouseEventArgs e)
		{
			// This repackages the delta for sending to the parent control.
			int pwp = 0;
			// Maps the pressed button to the Win32 key-state flags MK_LBUTTON, MK_RBUTTON and
			// MK_MBUTTON; other buttons send 0.
			switch (e.Button)
			{
				case MouseButtons.Left:
					pwp = 0x0001;
					break;
				case MouseButtons.Right:
					pwp = 0x0002;
					break;
				case MouseButtons.Middle:
					pwp = 0x0010;
					break;
				default:
					break;
			}
			// wP = high word is wheel delta, low word = key pressed 
			int wP = (e.Delta << 16) | pwp;
			// lP = high = y value of mouse screen position, low = x value
			Point p = this.RTB.PointToScreen(e.Location);
			// X is masked to 16 bits so that a negative X (for example -10, which becomes 0xFFF6)
			// does not spread sign bits into the Y word.
			int lP = (p.Y << 16) | (p.X & 0xFFFF);
			// Sends WM_MOUSEWHEEL to the parent, so a Parent must exist when the wheel turns.
			Win32API.SendMessage(this.Parent.Handle, 0x020A, wP, lP);
		}
		#endregion
	}
}
