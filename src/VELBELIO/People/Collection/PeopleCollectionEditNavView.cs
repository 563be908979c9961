/*
 * Hosts the person summary above a deck of person panels and switches which panel shows. Panels
 * arrive through the CreateNew property setters: each one registers its panel in the dictionary,
 * docks it into the deck and adds a toolbar button. ShowView then makes only that panel visible,
 * checks its button and has it draw the selected person. The selected person is read from the root
 * work item's state and falls back to the last person shown; the selection, addition and
 * hover-card subscriptions all lead into that same path. The hint card is created on first hover
 * and is given up for good if hosting it throws.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using PedigreeTreeLibrary.ViewModel;
using PedigreeTreeLibrary.ViewModel.PopupData;
using VELBELIO.Shared;
using VELBELIO.Shared.Services;
using Microsoft.Practices.CompositeUI;
using VELBELIO.UI.Common;

namespace VELBELIO.People.Collection
{
	/// <summary>
	/// The right-hand pane of the Family layout: the person summary on top and, below it, one of
	/// the person's panels (facts, tasks, notes, media, web links) in a deck. The panels are
	/// children of the deck, so a panel finds this view as its Parent.Parent. Ctrl+Enter and
	/// Ctrl+Shift+Enter cycle through the panels it hosts; Blank shows the summary alone.
	/// </summary>
	[SmartPart]
	public class PeopleCollectionEditNavView : UserControl, IPeopleCollectionEditNavView, IPopupActionHandler
	{
		/// <summary>
		/// Fixed order for cycling. Cycle keeps Blank plus only the kinds that have a registered
		/// panel, so Tasks, which no setter registers, is skipped.
		/// </summary>
		private static readonly NavViews[] Order = { NavViews.Blank, NavViews.Facts, NavViews.Tasks, NavViews.Notes, NavViews.Media, NavViews.WebLinks };

		private readonly Panel _deck = new Panel { Dock = DockStyle.Fill, Name = "navPanels" };
		/// <summary>
		/// Blank is never a key here, so indexing any other kind relies on its panel having been
		/// registered.
		/// </summary>
		private readonly Dictionary<NavViews, Control> _views = new Dictionary<NavViews, Control>();
		private PeopleCollectionPersonInfoView _personInfo;
		/// <summary>The hint hover card (a FamilySearchHoverPanelWpf), kept as object so that this view loads without WPF.</summary>
		private object _hoverCard;
		/// <summary>
		/// Latches to true after the first failure to host the card, and ShowCard then returns
		/// early for the rest of the view's life.
		/// </summary>
		private bool _noWpf;
		private readonly ToolStrip _buttons = new ToolStrip { Name = "navButtons", GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top };
		/// <summary>
		/// The last person given to ShowPerson. SelectedPerson falls back to it when the root state
		/// has no IPerson under "SelectedPerson".
		/// </summary>
		private IPerson _person;
		private WorkItem _workItem;

		public PeopleCollectionEditNavView()
		{
			// The fill-docked deck is added first, so WinForms lays it out last and it takes
			// whatever the top-docked toolbar and summary leave. The Blank button is added first,
			// so it leads the toolbar.
			Name = "PeopleCollectionEditNavView";
			Controls.Add(_deck);
			Controls.Add(_buttons);
			AddButton(NavViews.Blank, GlobalStrings.NavPersonInfo, ShowPersonInfoView);
		}

		[ServiceDependency]
		public WorkItem WorkItem
		{
			set
			{
				_workItem = value;
				// Each activation redraws the shown panel with the person now selected, so the
				// panel catches up with selections made while the view was inactive.
				value.Activated += (sender, e) => ShowPerson(SelectedPerson);
			}
		}

		[CreateNew]
		public PeopleCollectionEditFactsView FactsView { set { AddView(NavViews.Facts, value, GlobalStrings.NavFacts, ShowFactsView); } }

		[CreateNew]
		public PeopleCollectionNotesView NotesView { set { AddView(NavViews.Notes, value, GlobalStrings.NavNotes, ShowNotesView); } }

		[CreateNew]
		public PeopleCollectionMediaView MediaView { set { AddView(NavViews.Media, value, GlobalStrings.NavMedia, ShowMediaView); } }

		[CreateNew]
		public PeopleCollectionWebLinksView WebLinksView { set { AddView(NavViews.WebLinks, value, GlobalStrings.NavWebLinks, ShowWebLinksView); } }

		[CreateNew]
		public PeopleCollectionPersonInfoView PersonInfoView
		{
			set
			{
				// The summary is added to this view rather than to the deck, so it stays on top
				// whichever panel is shown.
				_personInfo = value;
				_personInfo.Dock = DockStyle.Top;
				Controls.Add(_personInfo);
			}
		}

		/// <summary>The panel shown below the summary.</summary>
		public NavViews ActiveViewType { get; private set; } = NavViews.Blank;

		public void ShowFactsView()
		{
			ShowView(NavViews.Facts);
		}

		public void ShowPersonInfoView()
		{
			ShowView(NavViews.Blank);
		}

		public void ShowNotesView()
		{
			ShowView(NavViews.Notes);
		}

		public void ShowWebLinksView()
		{
			ShowView(NavViews.WebLinks);
		}

		public void ShowMediaView()
		{
			ShowView(NavViews.Media);
		}

		/// <summary>Tasks belong to another module, which has no view here.</summary>
		public void ShowTaskView()
		{
			ShowView(NavViews.Tasks);
		}

		[EventSubscription("PersonInfoCollectionShowHoverPanel", ThreadOption.UserInterface)]
		public void OnShowHoverPanel(object sender, EventArgs<Tuple<IPerson, int, int, HintProvider>> e)
		{
			// Item2 and Item3 are passed on as the tree count and the record count, in the order
			// ShowCard takes them.
			ShowCard(sender, e.Data.Item1, e.Data.Item2, e.Data.Item3, e.Data.Item4 == HintProvider.Findmypast ? PopupType.Findmypast : PopupType.Hint);
		}

		[EventSubscription("PersonInfoCollectionHideHoverPanel", ThreadOption.UserInterface)]
		public void OnHideHoverPanel(object sender, EventArgs e)
		{
			HideHoverPanel();
		}

		[EventSubscription("PersonInfoCollectionShowFamilyHoverPanel", ThreadOption.UserInterface)]
		public void OnShowFamilyHoverPanel(object sender, EventArgs<Tuple<IPerson, int, int, int?>> e)
		{
			ShowFamilyHoverPanel(sender, e.Data.Item1, e.Data.Item2, e.Data.Item3);
		}

		[EventSubscription("PersonInfoCollectionHideFamilyHoverPanel", ThreadOption.UserInterface)]
		public void OnHideFamilyHoverPanel(object sender, EventArgs e)
		{
			HideFamilyHoverPanel();
		}

		/// <summary>Shows the hint hover card next to the badge (sender) that was hovered.</summary>
		public void ShowHoverPanel(object sender, IPerson selectedPerson, int treeCount, int recordCount)
		{
			ShowCard(sender, selectedPerson, treeCount, recordCount, PopupType.Hint);
		}

		public void HideHoverPanel()
		{
			ShowCard(null, null, 0, 0, PopupType.Hint);
		}

		public void ShowFamilyHoverPanel(object sender, IPerson selectedPerson, int treeCount, int recordCount)
		{
			ShowCard(sender, selectedPerson, treeCount, recordCount, PopupType.FamilySearch);
		}

		public void HideFamilyHoverPanel()
		{
			// Both kinds share one card, so this hides whichever card is open.
			HideHoverPanel();
		}

		/// <summary>Where WPF cannot load (Mono), the card is left out and the badges work without it.</summary>
		private void ShowCard(object sender, IPerson person, int treeCount, int recordCount, PopupType type)
		{
			// A hide for a card that was never created returns here, so hiding alone never touches
			// WPF types.
			if (_noWpf || (sender == null && _hoverCard == null))
			{
				return;
			}

			try
			{
				// The card is hosted through a NoInlining method, so its WPF types are resolved
				// only when that method is first compiled and called. A load failure then surfaces
				// as an exception here. Any exception at all disables the card from then on.
				HostHoverCard(sender as Control, person, treeCount, recordCount, type);
			}
			catch (Exception)
			{
				_noWpf = true;
			}
		}

		/// <summary>
		/// The hover card: the only member that names WPF types. A null badge hides it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HostHoverCard(Control badge, IPerson person, int treeCount, int recordCount, PopupType type)
		{
			FamilySearchHoverPanelWpf card = _hoverCard as FamilySearchHoverPanelWpf;
			if (badge == null)
			{
				if (card != null)
				{
					card.IsOpen = false;
				}

				return;
			}
			if (card == null)
			{
				// Created once and added to this view's controls; later calls reuse it.
				_hoverCard = card = new FamilySearchHoverPanelWpf(this) { Name = "hintHoverCard", Width = FamilySearchHoverPanelWpf.DefaultWidth };
				Controls.Add(card);
			}
			// With recordCount 3 and treeCount 1, the card gets two lines: the records text
			// formatted with 3, then the trees text formatted with 1.
			List<string> lines = new List<string> { string.Format(GlobalStrings.HintRecordsCount, recordCount), string.Format(GlobalStrings.HintTreesCount, treeCount) };
			card.Person = person;
			// Only PopupType.FamilySearch carries the person inside its data; every other type
			// gets PopupHintData.
			card.Data = type == PopupType.FamilySearch
				? new PopupFamilySearchData(type, type.ToString(), lines) { Person = person }
				: (IPopupData)new PopupHintData(type, type.ToString(), lines);
			// Moves the card's top-left corner to the badge's bottom-left corner, converting from
			// the badge's coordinates to the screen and then to this view's.
			card.Location = PointToClient(badge.PointToScreen(new Point(0, badge.Height)));
			card.IsOpen = true;
		}

		/// <summary>A hint link on the card does what a click on its badge does.</summary>
		public void PersonAction((PopupType Source, PersonID Target) paraments)
		{
			// Maps the card's popup type back to the provider the summary expects; any type other
			// than the two named ones becomes TreeHints.
			_personInfo.SelectHint(paraments.Target, paraments.Source == PopupType.FamilySearch ? HintProvider.FamilySearch
				: paraments.Source == PopupType.Findmypast ? HintProvider.Findmypast : HintProvider.TreeHints);
		}

		public void ViewHistoricalRecords(PersonID personId)
		{
			_personInfo.SelectHint(personId, HintProvider.FamilySearch);
		}

		public bool CanOpenFSHints
		{
			get
			{
				return true;
			}
		}

		public void PersonNavEvent()
		{
			Cycle(1);
		}

		public void PersonNavReverseEvent()
		{
			Cycle(-1);
		}

		public void ReceiveFocus()
		{
			// With Blank the summary takes focus. Otherwise the first tab stop inside the shown
			// panel is selected, searching forward through nested controls and wrapping.
			if (ActiveViewType == NavViews.Blank)
			{
				_personInfo.ReceiveFocus();
			}
			else
			{
				_views[ActiveViewType].SelectNextControl(null, true, true, true, true);
			}
		}

		public void RefreshNavButtons()
		{
		}

		public void PreferencesChanged(ProgramSettingsInfoChanged.SettingsChanged info)
		{
			_personInfo.PreferencesChanged(info);
		}

		public void UpdatePerson(FamilyInfo e)
		{
		}

		public void SetConnectionState(bool connected)
		{
			_personInfo.SetConnectionState(connected);
		}

		private void Cycle(int step)
		{
			// With Facts and Notes registered, this list is Blank, Facts, Notes.
			List<NavViews> hosted = Order.Where(v => v == NavViews.Blank || _views.ContainsKey(v)).ToList();
			// Adding Count before the modulo keeps the index non-negative when stepping back. From
			// Blank (index 0) with step -1 over three entries, (0 - 1 + 3) % 3 = 2 gives Notes.
			ShowView(hosted[(hosted.IndexOf(ActiveViewType) + step + hosted.Count) % hosted.Count]);
			ReceiveFocus();
		}

		private void ShowView(NavViews view)
		{
			// A kind with no registered panel is ignored and leaves the current panel, the buttons
			// and ActiveViewType as they were.
			if (view != NavViews.Blank && !_views.ContainsKey(view))
			{
				return;
			}

			ActiveViewType = view;
			// Blank hides every panel, leaving the summary above an empty deck.
			foreach (KeyValuePair<NavViews, Control> panel in _views)
			{
				panel.Value.Visible = panel.Key == view;
			}

			foreach (ToolStripButton button in _buttons.Items.OfType<ToolStripButton>())
			{
				button.Checked = (NavViews)button.Tag == view;
			}

			// Panels are drawn only in ShowPerson and only while active, so the newly shown one is
			// redrawn here.
			ShowPerson(SelectedPerson);
		}

		private void AddButton(NavViews view, string text, Action show)
		{
			// The Tag holds the button's kind, and ShowView casts it back, so every
			// ToolStripButton on this strip must carry a NavViews tag.
			_buttons.Items.Add(new ToolStripButton(text, null, (sender, e) => show()) { Name = view + "Button", Tag = view, Checked = view == ActiveViewType });
		}

		private void AddView(NavViews view, Control panel, string text, Action show)
		{
			panel.Dock = DockStyle.Fill;
			panel.Visible = false;
			_views[view] = panel;
			_deck.Controls.Add(panel);
			// A panel that keeps to its container's size is told each new size of the deck.
			if (panel is IEditView edit)
			{
				// Only later deck resizes are passed on; nothing is sent at registration.
				_deck.Resize += (sender, e) => edit.SetContainerSize(_deck.ClientSize.Width, _deck.ClientSize.Height);
			}

			AddButton(view, text, show);
		}

		private IPerson SelectedPerson
		{
			get
			{
				// Before the WorkItem setter has run, or when the state entry is not an IPerson,
				// _person is used instead.
				return _workItem?.RootWorkItem.State["SelectedPerson"] as IPerson ?? _person;
			}
		}

		/// <summary>The shown panel draws the person (the selected one, from the tree).</summary>
		private void ShowPerson(IPerson person)
		{
			// _person is overwritten even with null, but a null person is not drawn, so the panel
			// keeps showing its previous content.
			_person = person;
			if (person == null)
			{
				return;
			}

			// Blank and Tasks have no case here, so nothing is redrawn for them.
			switch (ActiveViewType)
			{
				case NavViews.Facts: ((PeopleCollectionEditFactsView)_views[NavViews.Facts]).DisplaySelectedPerson(person); break;
				case NavViews.Notes: ((PeopleCollectionNotesView)_views[NavViews.Notes]).DisplayPersonNotes(person, true); break;
				case NavViews.Media: ((PeopleCollectionMediaView)_views[NavViews.Media]).DisplayMedia(person); break;
				case NavViews.WebLinks: ((PeopleCollectionWebLinksView)_views[NavViews.WebLinks]).DisplayPersonLinks(person); break;
			}
		}

		[EventSubscription("PersonSelected", ThreadOption.UserInterface)]
		public void OnPersonSelected(object sender, VELBELIO.Shared.EventArgs<Tuple<IPerson, bool>> e)
		{
			ShowPerson(e.Data.Item1);
		}

		[EventSubscription("PersonSubSelected", ThreadOption.UserInterface)]
		public void OnPersonSubSelected(object sender, VELBELIO.Shared.EventArgs<FamilyInfo> e)
		{
			ShowPerson(e.Data.FocusPerson);
		}

		[EventSubscription("PersonAdded", ThreadOption.UserInterface)]
		public void OnPersonAdded(object sender, VELBELIO.Shared.EventArgs<IPerson> e)
		{
			ShowPerson(e.Data);
		}

		/// <summary>Ctrl+Shift+3 enlarges or reduces the notes, media and web-links panels.</summary>
		[EventSubscription("PersonPanelDoEnlarge", ThreadOption.UserInterface)]
		public void OnPersonPanelDoEnlarge(object sender, VELBELIO.Shared.EventArgs<PeopleEnlargedPanels> e)
		{
			// Only Panel4 concerns this view; every other value is ignored.
			if (e.Data != PeopleEnlargedPanels.Panel4)
			{
				return;
			}

			PeopleCollectionMediaView media = (PeopleCollectionMediaView)_views[NavViews.Media];
			// The media panel's current state picks the direction, and all three panels follow it
			// together.
			bool enlarge = !media.Enlarged;
			PeopleCollectionWebLinksView links = (PeopleCollectionWebLinksView)_views[NavViews.WebLinks];
			if (enlarge) { media.Enlarge(); links.Enlarge(); } else { media.Reduce(); links.Reduce(); }
			((PeopleCollectionNotesView)_views[NavViews.Notes]).SetEnlarged(enlarge);
		}
	}
}
