using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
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
	public class PeopleCollectionEditNavView : UserControl, IPeopleCollectionEditNavView
	{
		private static readonly NavViews[] Order = { NavViews.Blank, NavViews.Facts, NavViews.Tasks, NavViews.Notes, NavViews.Media, NavViews.WebLinks };

		private readonly Panel _deck = new Panel { Dock = DockStyle.Fill, Name = "navPanels" };
		private readonly Dictionary<NavViews, Control> _views = new Dictionary<NavViews, Control>();
		private PeopleCollectionPersonInfoView _personInfo;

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

		/// <summary>The hover card of the hint badges is a WPF part; it comes with the WPF views.</summary>
		public void ShowHoverPanel(object sender, IPerson selectedPerson, int treeCount, int recordCount)
		{
		}

		public void HideHoverPanel()
		{
		}

		public void ShowFamilyHoverPanel(object sender, IPerson selectedPerson, int treeCount, int recordCount)
		{
		}

		public void HideFamilyHoverPanel()
		{
		}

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
