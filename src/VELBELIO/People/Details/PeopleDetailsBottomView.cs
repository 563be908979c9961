using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using MyFamily.Shared;
using MyFamily.Shared.Interfaces;
using VELBELIO.Shared;
using VELBELIO.UI.Common;

namespace VELBELIO.People.Details
{
	/// <summary>
	/// The bottom of the Person layout: the Notes, Media and Web links tabs of the selected person.
	/// The tabs' panels are children of a deck inside this view, so a panel finds this view as its
	/// Parent.Parent. A panel draws while its WorkItem is active, so showing a tab brings the layout
	/// to the front once (which also shows its sub-view again).
	/// </summary>
	[SmartPart, ToolboxItem(false)]
	public class PeopleDetailsBottomView : UserControl, IPeopleDetailsBottomView
	{
		/// <summary>The tab names the notes panel compares with.</summary>
		internal static class BottomViewOption
		{
			internal const ActiveBottomView Notes = ActiveBottomView.Notes;
		}

		private readonly ToolStrip _tabs = new ToolStrip { Name = "bottomTabs", GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top };
		private readonly Panel _deck = new Panel { Name = "bottomPanels", Dock = DockStyle.Fill };
		private PeopleDetailsNotesView _notesView;
		private PeopleDetailsMediaView _mediaView;
		private PeopleDetailsWebLinksView _webLinksView;

		public PeopleDetailsBottomView()
		{
			Name = "PeopleDetailsBottomView";
			Controls.Add(_deck);
			Controls.Add(_tabs);
		}

		[ServiceDependency]
		public WorkItem WorkItem { get; set; }

		[CreateNew]
		public PeopleDetailsNotesView NotesView { set { _notesView = value; AddTab(value, ActiveBottomView.Notes, GlobalStrings.NavNotes, DisplayNotesView); } }

		[CreateNew]
		public PeopleDetailsMediaView MediaView { set { _mediaView = value; AddTab(value, ActiveBottomView.Media, GlobalStrings.NavMedia, DisplayMediaView); } }

		[CreateNew]
		public PeopleDetailsWebLinksView WebLinksView { set { _webLinksView = value; AddTab(value, ActiveBottomView.WebLinks, GlobalStrings.NavWebLinks, DisplayWebLinksView); } }

		/// <summary>The tab shown.</summary>
		internal ActiveBottomView ActiveBottomView { get; private set; } = ActiveBottomView.None;

		public void InitializeTabView()
		{
			DisplayNotesView();
		}

		public void DisplayNotesView()
		{
			ShowTab(ActiveBottomView.Notes);
		}

		public void DisplayMediaView()
		{
			ShowTab(ActiveBottomView.Media);
		}

		public void DisplayWebLinksView()
		{
			ShowTab(ActiveBottomView.WebLinks);
		}

		/// <summary>Tasks belong to another module, which has no view here.</summary>
		public void DisplayTasksView()
		{
		}

		public void PreferencesChanged(ProgramSettingsInfoChanged.SettingsChanged info)
		{
		}

		public void ReceiveFocus()
		{
			_deck.SelectNextControl(null, true, true, true, true);
		}

		private void AddTab(Control view, ActiveBottomView tab, string text, Action show)
		{
			view.Dock = DockStyle.Fill;
			view.Visible = false;
			_deck.Controls.Add(view);
			_tabs.Items.Add(new ToolStripButton(text, null, (sender, e) => show()) { Name = tab + "Tab", Tag = tab });
		}

		private void ShowTab(ActiveBottomView tab)
		{
			ActiveBottomView = tab;
			foreach (ToolStripButton button in _tabs.Items.OfType<ToolStripButton>())
			{
				button.Checked = (ActiveBottomView)button.Tag == tab;
			}

			_notesView.Visible = tab == ActiveBottomView.Notes;
			_mediaView.Visible = tab == ActiveBottomView.Media;
			_webLinksView.Visible = tab == ActiveBottomView.WebLinks;
			Redraw();
		}

		/// <summary>While the Person layout shows, its panels draw the selected person again.</summary>
		private void Redraw()
		{
			IPerson person = WorkItem.RootWorkItem.State["SelectedPerson"] as IPerson;
			if (ActiveBottomView == ActiveBottomView.WebLinks && person != null)
			{
				_webLinksView.DisplayPersonWebLinks(person);
			}

			if (WorkItem.Status == WorkItemStatus.Active)
			{
				WorkItem.Deactivate();
				WorkItem.Activate();
			}
		}

		[EventSubscription("PersonNoteSelected", ThreadOption.UserInterface)]
		public void OnPersonNoteSelected(object sender, VELBELIO.Shared.EventArgs<INote> e)
		{
			DisplayNotesView();
		}

		[EventSubscription("PersonSelected", ThreadOption.UserInterface)]
		public void OnPersonSelected(object sender, VELBELIO.Shared.EventArgs<Tuple<IPerson, bool>> e)
		{
			Redraw();
		}

		[EventSubscription("PersonSubSelected", ThreadOption.UserInterface)]
		public void OnPersonSubSelected(object sender, VELBELIO.Shared.EventArgs<FamilyInfo> e)
		{
			Redraw();
		}
	}
}
