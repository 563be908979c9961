/*
 * Shows the notes that belong to one person: their own notes, then the notes on their facts, their
 * couples and the couples' facts, one NoteControl each, or a single NoNoteControl when there are
 * none. DisplayPersonNotes is the one path that fills the panel, and it rebuilds everything from
 * scratch each time. It stores the person in _person, and every later refresh (note added, changed
 * or deleted, fact changed, preferences, size) redisplays that stored person. Selection events
 * first look the person up again through DataService. Double-clicking a note publishes it and
 * switches to the Person layout.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using MyFamily.Shared;
using MyFamily.Shared.Interfaces;
using VELBELIO.Shared;
using VELBELIO.UI.Common;

namespace VELBELIO.People.Collection
{
	/// <summary>
	/// The Notes panel of the Family layout's nav view: the selected person's general and research
	/// notes, the notes of their facts, couples and couple facts, each in a NoteControl (a
	/// NoNoteControl when there are none). Double-clicking a note opens it in the Person layout.
	/// </summary>
	[SmartPart, ToolboxItem(false)]
	public class PeopleCollectionNotesView : UserControl, IPeopleCollectionNotesView
	{
		/// <summary>
		/// Top-down flow without wrapping gives a single scrolling column, so each note needs its
		/// width set by hand, which NoteWidth and FitWidths do.
		/// </summary>
		private readonly FlowLayoutPanel _notes = new FlowLayoutPanel { Name = "notesPanel", Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
		/// <summary>
		/// The person last passed to DisplayPersonNotes, possibly null; every refresh handler
		/// redisplays it.
		/// </summary>
		private IPerson _person;

		public PeopleCollectionNotesView()
		{
			Name = "PeopleCollectionNotesView";
			Controls.Add(_notes);
			_notes.Resize += (sender, e) => FitWidths();
		}

		[ServiceDependency]
		public WorkItem WorkItem { get; set; }

		[ServiceDependency]
		public IDataService DataService { get; set; }

		public bool Enlarged { get; private set; }

		public void DisplayPersonNotes(IPerson person, bool force)
		{
			_person = person;
			_notes.SuspendLayout();
			// The controls are copied to a list first, because disposing a control takes it out of
			// the panel's collection while it is being walked.
			foreach (Control old in _notes.Controls.Cast<Control>().ToList())
			{
				old.Dispose();
			}

			// A null person produces no wrappers, so the panel holds only the NoNoteControl.
			List<NoteWrapper> wrappers = person == null ? new List<NoteWrapper>() : Wrappers(person).ToList();
			foreach (NoteWrapper wrapper in wrappers)
			{
				NoteControl control = new NoteControl(wrapper, wrapper.Note.Text.Length);
				control.LoadNote(Enlarged);
				control.Width = NoteWidth;
				_notes.Controls.Add(control);
				// The handler captures this loop's control and opens its Note.
				control.NoteSelected += (sender, e) => OpenNote(control.Note);
			}
			if (wrappers.Count == 0)
			{
				_notes.Controls.Add(new NoNoteControl(Enlarged) { Width = NoteWidth });
			}

			_notes.ResumeLayout();
		}

		public void RefreshNote(INote note)
		{
			DisplayPersonNotes(_person, true);
		}

		public void RemoveNote(NoteID id)
		{
			DisplayPersonNotes(_person, true);
		}

		public void PreferencesChanged(ProgramSettingsInfoChanged.SettingsChanged info)
		{
			DisplayPersonNotes(_person, true);
		}

		/// <summary>The notes draw enlarged (Ctrl+Shift+3) or at normal size.</summary>
		public void SetEnlarged(bool enlarged)
		{
			Enlarged = enlarged;
			DisplayPersonNotes(_person, true);
		}

		private int NoteWidth
		{
			get
			{
				// Client width minus the scroll bar and a 6-pixel margin, never below 100: with a
				// 400-pixel client and a 17-pixel bar this gives 377, and with a 110-pixel client
				// it gives 100.
				return Math.Max(100, _notes.ClientSize.Width - SystemInformation.VerticalScrollBarWidth - 6);
			}
		}

		private void FitWidths()
		{
			foreach (Control control in _notes.Controls)
			{
				control.Width = NoteWidth;
			}
		}

		/// <summary>The person's notes first, then their facts', couples' and couple facts' notes.</summary>
		private static IEnumerable<NoteWrapper> Wrappers(IPerson person)
		{
			foreach (INote note in Notes(person))
			{
				yield return new NoteWrapper { Note = note, Person = person, NoteOwnerType = NoteOwnerType.Person };
			}

			foreach (IFact fact in person.Facts)
			{
				foreach (INote note in Notes(fact))
				{
					// IsPreferred is true when this fact is the one GetPreferred returns for its
					// fact type.
					yield return new NoteWrapper { Note = note, Person = person, Fact = fact, NoteOwnerType = NoteOwnerType.PersonFact, IsPreferred = person.Facts.GetPreferred(fact.Type.ID) == fact };
				}
			}

			foreach (IRelationship couple in person.GetRelationships(false))
			{
				foreach (INote note in Notes(couple))
				{
					yield return new NoteWrapper { Note = note, Person = person, Relationship = couple, NoteOwnerType = NoteOwnerType.Union };
				}

				foreach (IFact fact in couple.Facts)
				{
					foreach (INote note in Notes(fact))
					{
						yield return new NoteWrapper { Note = note, Person = person, Relationship = couple, Fact = fact, NoteOwnerType = NoteOwnerType.UnionFact, IsPreferred = couple.Facts.GetPreferred(fact.Type.ID) == fact };
					}
				}
			}
		}

		private static IEnumerable<INote> Notes(object owner)
		{
			// An owner that is not an INoteContainer yields no notes. Notes with empty text are
			// dropped, and the rest are ordered by Type.
			return (owner as INoteContainer)?.Notes.Where(n => !string.IsNullOrEmpty(n.Text)).OrderBy(n => n.Type) ?? Enumerable.Empty<INote>();
		}

		/// <summary>Shows the note in the Person layout's Notes tab.</summary>
		private void OpenNote(INote note)
		{
			// The note is published before People_ViewPerson runs, so the Person layout already
			// knows which note to show when it opens.
			WorkItem.EventTopics["PersonNoteSelected"].Fire(this, new VELBELIO.Shared.EventArgs<INote>(note), WorkItem, PublicationScope.Global);
			WorkItem.RootWorkItem.Commands["People_ViewPerson"].Execute();
		}

		private void Follow(IPerson person)
		{
			// The person is fetched again by ID. When the lookup finds nothing, the panel keeps
			// what it showed.
			IPerson stored = person == null ? null : DataService.People.Get(person.ID);
			if (stored != null)
			{
				DisplayPersonNotes(stored, true);
			}
		}

		[EventSubscription("PersonSelected", ThreadOption.UserInterface)]
		public void OnPersonSelected(object sender, VELBELIO.Shared.EventArgs<Tuple<IPerson, bool>> e)
		{
			Follow(e.Data.Item1);
		}

		[EventSubscription("PersonSubSelected", ThreadOption.UserInterface)]
		public void OnPersonSubSelected(object sender, VELBELIO.Shared.EventArgs<FamilyInfo> e)
		{
			Follow(e.Data.FocusPerson);
		}

		[EventSubscription("PersonNotesAdded", ThreadOption.UserInterface)]
		public void OnPersonNotesAdded(object sender, VELBELIO.Shared.EventArgs<INote> e)
		{
			RefreshNote(e.Data);
		}

		[EventSubscription("PersonNotesChanged", ThreadOption.UserInterface)]
		public void OnPersonNotesChanged(object sender, VELBELIO.Shared.EventArgs<INote> e)
		{
			RefreshNote(e.Data);
		}

		[EventSubscription("PersonNotesDeleted", ThreadOption.UserInterface)]
		public void OnPersonNotesDeleted(object sender, VELBELIO.Shared.EventArgs<NoteData> e)
		{
			RemoveNote(e.Data.ID);
		}

		[EventSubscription("FactChanged", ThreadOption.UserInterface)]
		public void OnFactChanged(object sender, VELBELIO.Shared.EventArgs<IFact> e)
		{
			DisplayPersonNotes(_person, true);
		}
	}
}
