using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.SmartClient.Library;

namespace VELBELIO.People.Details
{
	/// <summary>
	/// Runs the People person layout in its own WorkItem.
	/// </summary>
	public class DetailsController : WorkItemController
	{
		/// <summary>The name of the edit-fact pane the Facts and Timeline views share.</summary>
		public const string editFactViewName = "PeopleDetailsEditFactView";

		private PeopleDetailsButtonSubViewPanel _buttonPanel;
		private PeopleDetailsBottomView _bottomView;
		private WorkItem _eventGridWorkItem;
		private WorkItem _relationshipWorkItem;
		private WorkItem _timelineWorkItem;
		/// <summary>The sub-view shown.</summary>
		private WorkItem _activeSubView;

		/// <summary>The person layout, with the deck workspaces the person panels are shown in.</summary>
		public PeopleDetailsView View { get; private set; }

		public override void Run()
		{
			View = WorkItem.SmartParts.AddNew<PeopleDetailsView>();
			WorkItem.Items.AddNew<PeopleDetailsEditFactView>(editFactViewName);
			_buttonPanel = WorkItem.SmartParts.AddNew<PeopleDetailsButtonSubViewPanel>();
			WorkItem.Workspaces["DeckWorkspaceTopCenter"].Show(_buttonPanel);
			// The timeline and relationships run first: each controller shows its view as it runs, and the facts grid is the default.
			_timelineWorkItem = WorkItem.WorkItems.AddNew<ControlledWorkItem<TimelineController>>();
			_timelineWorkItem.Run();
			_relationshipWorkItem = WorkItem.WorkItems.AddNew<ControlledWorkItem<RelationshipController>>();
			_relationshipWorkItem.Run();
			_eventGridWorkItem = WorkItem.WorkItems.AddNew<ControlledWorkItem<EventGridController>>();
			_eventGridWorkItem.Run();
			_activeSubView = _eventGridWorkItem;
			// The person's Notes, Media and Web links tabs; their panels redraw as the layout comes to the front.
			_bottomView = WorkItem.SmartParts.AddNew<PeopleDetailsBottomView>();
			WorkItem.Workspaces["DeckWorkspaceBottom"].Show(_bottomView);
			_bottomView.InitializeTabView();
			// The layout shows its sub-view each time it comes to the front.
			WorkItem.Activated += (sender, e) => _activeSubView.Activate();
		}

		[CommandHandler("People_ViewPerson_Facts")]
		public void OnViewFacts(object sender, System.EventArgs e)
		{
			ShowSubView(_eventGridWorkItem, ActiveButton.EventGrid);
		}

		[CommandHandler("People_ViewPerson_Timeline")]
		public void OnViewTimeline(object sender, System.EventArgs e)
		{
			ShowSubView(_timelineWorkItem, ActiveButton.Timeline);
		}

		[CommandHandler("People_ViewPerson_Relationships")]
		public void OnViewRelationships(object sender, System.EventArgs e)
		{
			ShowSubView(_relationshipWorkItem, ActiveButton.Relationship);
		}

		private void ShowSubView(WorkItem subView, ActiveButton button)
		{
			_activeSubView = subView;
			_buttonPanel.SetActiveButton(button);
			subView.Deactivate();
			subView.Activate();
		}
	}
}
