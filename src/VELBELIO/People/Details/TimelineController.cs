using System;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Collections;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.WorkItems;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.SmartClient.Library;
using MyFamily.Shared;
using MyFamily.Shared.Interfaces;
using MyFamily.Shared.Data;
using VELBELIO.Shared;

namespace VELBELIO.People.Details
{
	/// <summary>
	/// This Timeline controller is responsible for adding the Timeline view to
	/// the Timeline tab of the People Details.
	/// </summary>
	public class TimelineController : WorkItemController
	{
		IPeopleDetailsTimelineView _timelineView;
		IPeopleDetailsEditFactView _editFactView;
		IPeopleDetailsEditHistoricFactView _editHistoricFactView;
		IPeopleDetailsEditFamilyMemberFactView _editFamilyFactFactView;
		/// <summary>
		/// This is the edit panel picked by the last selection event. It is left unchanged by
		/// activation, which always shows the fact edit view.
		/// </summary>
		object _activeEditView;

		/// <summary>
		/// Run this controller, which really means that it will add the default
		/// Timeline view and show it.
		/// </summary>
		public override void Run()
		{
			// The service is registered before AddViews so that smart parts built there can find
			// it when they are created.
			this.AddServices();
			this.AddViews();
			base.WorkItem.Activated += new EventHandler(this.WorkItem_Activated);
		}

		/// <summary>
		/// Show only the Timeline view in it's workspace.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void WorkItem_Activated(object sender, EventArgs e)
		{
			/// Apply current user settings...
			this._timelineView.ViewActivated();

			/// Show the Timeline view...
			base.WorkItem.Workspaces["DeckWorkspaceCenter"].Show(this._timelineView);

			/// Show the appropriate edit view...
			if (this._editFactView == null)
			{
				// The edit fact view is owned by the parent work item and shared with
				// EventGridController. It is fetched lazily on the first activation.
				this._editFactView = base.WorkItem.Parent.Items.Get<PeopleDetailsEditFactView>(DetailsController.editFactViewName);
			}
			// This is set on every activation. EventGridController sets the same shared view back
			// to false.
			this._editFactView.IsTimelineInView = true;
			base.WorkItem.Workspaces["DeckWorkspaceRightBottom"].Show(this._editFactView);
		}

		/// <summary>
		/// Add required services.
		/// </summary>
		void AddServices()
		{
			base.WorkItem.Services.AddNew<FactServiceAgent, IFactServiceAgent>();
		}

		/// <summary>
		/// Add the Timeline view to the UI.
		/// </summary>
		void AddViews()
		{
			this._timelineView = base.WorkItem.SmartParts.AddNew<PeopleDetailsTimelineView>();
			this._editHistoricFactView = base.WorkItem.SmartParts.AddNew<PeopleDetailsEditHistoricFactView>();
			this._editFamilyFactFactView = base.WorkItem.SmartParts.AddNew<PeopleDetailsEditFamilyMemberFactView>();
			base.WorkItem.Workspaces["DeckWorkspaceCenter"].Show(this._timelineView);
		}

		#region Event Handlers
		/// <summary>
		/// Handle the event when person fact is selected. 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="eventArgs"></param>
		[EventSubscription("PersonFactSelected", ThreadOption.UserInterface)]
		public void OnPersonFactSelected(object sender, EventArgs eventArgs)
		{
			// _editFactView stays null until the first activation, so a selection before then
			// stores null.
			_activeEditView = _editFactView;
			// The panel is shown only while this work item is active. Otherwise only
			// _activeEditView changes.
			if (this.WorkItem.Status == WorkItemStatus.Active)
			{
				this.WorkItem.Workspaces["DeckWorkspaceRightBottom"].Show(_activeEditView);
			}
		}

		/// <summary>
		/// Family member facts have their own edit panel, separate from the person's fact panel.
		/// </summary>
		[EventSubscription("FamilyMemberFactSelected", ThreadOption.UserInterface)]
		public void OnFamilyMemberFactSelected(object sender, EventArgs eventArgs)
		{
			_activeEditView = _editFamilyFactFactView;
			if (this.WorkItem.Status == WorkItemStatus.Active)
			{
				this.WorkItem.Workspaces["DeckWorkspaceRightBottom"].Show(_activeEditView);
			}
		}

		/// <summary>
		/// Handle the event when a historic fact is selected.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="eventArgs"></param>
		[EventSubscription("HistoricFactSelected", ThreadOption.UserInterface)]
		public void OnHistoricFactSelected(object sender, EventArgs eventArgs)
		{
			_activeEditView = _editHistoricFactView;
			if (this.WorkItem.Status == WorkItemStatus.Active)
			{
				this.WorkItem.Workspaces["DeckWorkspaceRightBottom"].Show(_activeEditView);
			}
		}
		#endregion
	}
}
