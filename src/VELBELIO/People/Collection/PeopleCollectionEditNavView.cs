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
		private static readonly NavViews[] Order = { NavViews.Blank, NavViews.Facts, NavViews.Tasks, NavViews.Notes, NavViews.Media, NavViews.WebLinks };

		private readonly Panel _deck = new Panel { Dock = DockStyle.Fill, Name = "navPanels" };
		private readonly Dictionary<NavViews, Control> _views = new Dictionary<NavViews, Control>();
		private PeopleCollectionPersonInfoView _personInfo;
		/// <summary>The hint hover card (a FamilySearchHoverPanelWpf), kept as object so that this view loads without WPF.</summary>
		private object _hoverCard;
		private bool _noWpf;

		public PeopleCollectionEditNavView()
		{
			Name = "PeopleCollectionEditNavView";
			Controls.Add(_deck);
		}

		[CreateNew]
		public PeopleCollectionPersonInfoView PersonInfoView
		{
			set
			{
				_personInfo = value;
				_personInfo.Dock = DockStyle.Top;
				Controls.Add(_personInfo);
			}
		}

		/// <summary>The panel shown below the summary.</summary>
		public NavViews ActiveViewType { get; private set; } = NavViews.Blank;

		public void ShowFactsView() => ShowView(NavViews.Facts);

		public void ShowPersonInfoView() => ShowView(NavViews.Blank);

		public void ShowNotesView() => ShowView(NavViews.Notes);

		public void ShowWebLinksView() => ShowView(NavViews.WebLinks);

		public void ShowMediaView() => ShowView(NavViews.Media);

		public void ShowTaskView() => ShowView(NavViews.Tasks);

		[EventSubscription("PersonInfoCollectionShowHoverPanel", ThreadOption.UserInterface)]
		public void OnShowHoverPanel(object sender, EventArgs<Tuple<IPerson, int, int, HintProvider>> e) =>
			ShowCard(sender, e.Data.Item1, e.Data.Item2, e.Data.Item3, e.Data.Item4 == HintProvider.Findmypast ? PopupType.Findmypast : PopupType.Hint);

		[EventSubscription("PersonInfoCollectionHideHoverPanel", ThreadOption.UserInterface)]
		public void OnHideHoverPanel(object sender, EventArgs e) => HideHoverPanel();

		[EventSubscription("PersonInfoCollectionShowFamilyHoverPanel", ThreadOption.UserInterface)]
		public void OnShowFamilyHoverPanel(object sender, EventArgs<Tuple<IPerson, int, int, int?>> e) =>
			ShowFamilyHoverPanel(sender, e.Data.Item1, e.Data.Item2, e.Data.Item3);

		[EventSubscription("PersonInfoCollectionHideFamilyHoverPanel", ThreadOption.UserInterface)]
		public void OnHideFamilyHoverPanel(object sender, EventArgs e) => HideFamilyHoverPanel();

		/// <summary>Shows the hint hover card next to the badge (sender) that was hovered.</summary>
		public void ShowHoverPanel(object sender, IPerson selectedPerson, int treeCount, int recordCount) =>
			ShowCard(sender, selectedPerson, treeCount, recordCount, PopupType.Hint);

		public void HideHoverPanel() => ShowCard(null, null, 0, 0, PopupType.Hint);

		public void ShowFamilyHoverPanel(object sender, IPerson selectedPerson, int treeCount, int recordCount) =>
			ShowCard(sender, selectedPerson, treeCount, recordCount, PopupType.FamilySearch);

		public void HideFamilyHoverPanel() => HideHoverPanel();

		/// <summary>Where WPF cannot load (Mono), the card is left out and the badges work without it.</summary>
		private void ShowCard(object sender, IPerson person, int treeCount, int recordCount, PopupType type)
		{
			if (_noWpf || (sender == null && _hoverCard == null))
				return;
			try
			{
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
					card.IsOpen = false;
				return;
			}
			if (card == null)
			{
				_hoverCard = card = new FamilySearchHoverPanelWpf(this) { Name = "hintHoverCard", Width = FamilySearchHoverPanelWpf.DefaultWidth };
				Controls.Add(card);
			}
			List<string> lines = new List<string> { string.Format(GlobalStrings.HintRecordsCount, recordCount), string.Format(GlobalStrings.HintTreesCount, treeCount) };
			card.Person = person;
			card.Data = type == PopupType.FamilySearch
				? new PopupFamilySearchData(type, type.ToString(), lines) { Person = person }
				: (IPopupData)new PopupHintData(type, type.ToString(), lines);
			card.Location = PointToClient(badge.PointToScreen(new Point(0, badge.Height)));
			card.IsOpen = true;
		}

		/// <summary>A hint link on the card does what a click on its badge does.</summary>
		public void PersonAction((PopupType Source, PersonID Target) paraments) =>
			_personInfo.SelectHint(paraments.Target, paraments.Source == PopupType.FamilySearch ? HintProvider.FamilySearch
				: paraments.Source == PopupType.Findmypast ? HintProvider.Findmypast : HintProvider.TreeHints);

		public void ViewHistoricalRecords(PersonID personId) => _personInfo.SelectHint(personId, HintProvider.FamilySearch);

		public bool CanOpenFSHints => true;

		public void PersonNavEvent() => Cycle(1);

		public void PersonNavReverseEvent() => Cycle(-1);

		public void ReceiveFocus()
		{
			if (ActiveViewType == NavViews.Blank)
				_personInfo.ReceiveFocus();
			else
				_views[ActiveViewType].SelectNextControl(null, true, true, true, true);
		}

		public void RefreshNavButtons()
		{
		}

		public void PreferencesChanged(ProgramSettingsInfoChanged.SettingsChanged info) => _personInfo.PreferencesChanged(info);

		public void UpdatePerson(FamilyInfo e)
		{
		}

		public void SetConnectionState(bool connected) => _personInfo.SetConnectionState(connected);

		private void Cycle(int step)
		{
			List<NavViews> hosted = Order.Where(v => v == NavViews.Blank || _views.ContainsKey(v)).ToList();
			ShowView(hosted[(hosted.IndexOf(ActiveViewType) + step + hosted.Count) % hosted.Count]);
			ReceiveFocus();
		}

		private void ShowView(NavViews view)
		{
			if (view != NavViews.Blank && !_views.ContainsKey(view))
				return;
			ActiveViewType = view;
			foreach (KeyValuePair<NavViews, Control> panel in _views)
				panel.Value.Visible = panel.Key == view;
		}
	}
}
