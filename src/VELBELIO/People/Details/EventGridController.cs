using System;
using VELBELIO.People;
using VELBELIO.Shared;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.SmartClient.Library;
using TaldaTor;

namespace VELBELIO.People.Details
{
	/// <summary>
	/// Pairs the event grid with the edit-fact pane. Only one of _selectedFact and
	/// _autoRinContainer is set at a time, because each event handler clears the other.
	/// </summary>
	public class EventGridController : WorkItemController
	{
		private TaldaTor.Shared.Interfaces.IFactContainer _autoRinContainer;
		private TaldaTor.Shared.Interfaces.IFact _selectedFact;
		private IPeopleDetailsEventGridView _gridView;
		private IPeopleDetailsEditFactView _editFactView;

		public override void Run()
		{
			this.AddViews();
			base.WorkItem.Activated += new EventHandler(this.WorkItem_Activated);
		}

		private void WorkItem_Activated(object sender, EventArgs e)
		{
			this._gridView.ViewActivated();
			base.WorkItem.Workspaces["DeckWorkspaceCenter"].Show(this._gridView);
			if (this._editFactView == null)
			{
				// The edit-fact pane belongs to the parent work item and is fetched by name on
				// first activation. TimelineController shows the same instance.
				this._editFactView = base.WorkItem.Parent.Items.Get<PeopleDetailsEditFactView>(DetailsController.editFactViewName);
			}
			// TimelineController sets this flag to true on its own activation, so the grid has to
			// reset it every time it is activated.
			this._editFactView.IsTimelineInView = false;
			// The auto-RIN container is shown only when no fact is selected. In every other case
			// the selected fact is shown, and that fact may be null.
			if (this._autoRinContainer != null && this._selectedFact == null)
			{
				this._editFactView.DisplayAutoRIN(this._autoRinContainer);
			}
			else
			{
				this._editFactView.DisplaySelectedFact(this._selectedFact, false);
			}
			base.WorkItem.Workspaces["DeckWorkspaceRightBottom"].Show(this._editFactView);
		}

		private void AddViews()
		{
			this._gridView = base.WorkItem.SmartParts.AddNew<PeopleDetailsEventGridView>();
			base.WorkItem.Workspaces["DeckWorkspaceCenter"].Show(this._gridView);
		}

		[EventSubscription("PersonNameChanged", ThreadOption.UserInterface)]
		public void HandlePersonNameChanged(object sender, VELBELIO.Shared.EventArgs<TaldaTor.Shared.Interfaces.IPerson> e)
		{
			// A name change selects the person's preferred Name fact in the edit pane.
			this._selectedFact = e.Data.Facts.GetPreferred(TaldaTor.Shared.Interfaces.FactTypeID.Name);
			this._autoRinContainer = null;
		}

		[EventSubscription("PersonFactSelected", ThreadOption.UserInterface)]
		[EventSubscription("PersonFactAdded", ThreadOption.UserInterface)]
		[EventSubscription("FactChanged", ThreadOption.UserInterface)]
		public void HandleFactSelected(object sender, VELBELIO.Shared.EventArgs<TaldaTor.Shared.Interfaces.IFact> e)
		{
			this._selectedFact = e.Data;
			this._autoRinContainer = null;
		}

		[EventSubscription("AutoRINSelected", ThreadOption.UserInterface)]
		public void HandleAutoRINSelected(object sender, VELBELIO.Shared.EventArgs<TaldaTor.Shared.Interfaces.IFactContainer> e)
		{
			this._selectedFact = null;
			this._autoRinContainer = e.Data;
		}
	}
}
