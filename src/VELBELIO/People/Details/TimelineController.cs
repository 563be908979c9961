using System;
using VELBELIO.People;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.SmartClient.Library;
using TaldaTor;
using TaldaTor.Shared;

namespace VELBELIO.People.Details
{
	public class TimelineController : WorkItemController
	{
		private IPeopleDetailsTimelineView _timelineView;
		private IPeopleDetailsEditFactView _editFactView;
		private IPeopleDetailsEditHistoricFactView _editHistoricFactView;
		private IPeopleDetailsEditFamilyMemberFactView _editFamilyFactFactView;
		private object _activeEditView;

		public override void Run()
		{
			// The service is registered before any views are created, so views built afterwards
			// can receive IFactServiceAgent.
			this.AddServices();
			this.AddViews();
			base.WorkItem.Activated += new EventHandler(this.WorkItem_Activated);
		}

		private void WorkItem_Activated(object sender, EventArgs e)
		{
			this._timelineView.ViewActivated();
			base.WorkItem.Workspaces["DeckWorkspaceCenter"].Show(this._timelineView);
			if (this._editFactView == null)
			{
				this._editFactView = base.WorkItem.Parent.Items.Get<PeopleDetailsEditFactView>(DetailsController.editFactViewName);
			}
			// The edit-fact pane is shared with EventGridController, which resets this flag to
			// false when it is activated.
			this._editFactView.IsTimelineInView = true;
			base.WorkItem.Workspaces["DeckWorkspaceRightBottom"].Show(this._editFactView);
		}

		private void AddServices()
		{
			base.WorkItem.Services.AddNew<FactServiceAgent, IFactServiceAgent>();
		}

		private void AddViews()
		{
			this._timelineView = base.WorkItem.SmartParts.AddNew<PeopleDetailsTimelineView>();
			// The historic and family-member edit panes are created here, but only the selection
			// handlers ever show them. Activation always shows the edit-fact pane.
			this._editHistoricFactView = base.WorkItem.SmartParts.AddNew<PeopleDetailsEditHistoricFactView>();
			this._editFamilyFactFactView = base.WorkItem.SmartParts.AddNew<PeopleDetailsEditFamilyMemberFactView>();
			base.WorkItem.Workspaces["DeckWorkspaceCenter"].Show(this._timelineView);
		}

		[EventSubscription("PersonFactSelected", ThreadOption.UserInterface)]
		public void OnPersonFactSelected(object sender, EventArgs eventArgs)
		{
			// Each selection handler records which edit pane is current. It shows that pane
			// straight away only while this work item's status is Inactive.
			this._activeEditView = this._editFactView;
			if (base.WorkItem.Status == WorkItemStatus.Inactive)
			{
				base.WorkItem.Workspaces["DeckWorkspaceRightBottom"].Show(this._activeEditView);
			}
		}

		[EventSubscription("FamilyMemberFactSelected", ThreadOption.UserInterface)]
		public void OnFamilyMemberFactSelected(object sender, EventArgs eventArgs)
		{
			this._activeEditView = this._editFamilyFactFactView;
			if (base.WorkItem.Status == WorkItemStatus.Inactive)
			{
				base.WorkItem.Workspaces["DeckWorkspaceRightBottom"].Show(this._activeEditView);
			}
		}

		[EventSubscription("HistoricFactSelected", ThreadOption.UserInterface)]
		public void OnHistoricFactSelected(object sender, EventArgs eventArgs)
		{
			this._activeEditView = this._editHistoricFactView;
			if (base.WorkItem.Status == WorkItemStatus.Inactive)
			{
				base.WorkItem.Workspaces["DeckWorkspaceRightBottom"].Show(this._activeEditView);
			}
		}
	}
}
