using System;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.Collections;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.WorkItems;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.SmartClient.Library;
using MyFamily.Shared;
using MyFamily.Shared.Interfaces;
using MyFamily.Shared.Data;
using VELBELIO.Shared;

namespace VELBELIO.People.Details
{
	/// <summary>
	/// Keeps track of what the shared edit fact view should show when the event grid tab becomes
	/// active: either a selected fact or an auto RIN container.
	/// </summary>
	public class EventGridController : WorkItemController
	{
		/// <summary>
		/// This field and _selectedFact are never both set by the handlers below. Each handler sets
		/// one and clears the other.
		/// </summary>
		private IFactContainer _autoRinContainer;
		/// <summary>
		/// The selected fact in this view.
		/// </summary>
		private IFact _selectedFact;
		private IPeopleDetailsEventGridView _gridView;
		private IPeopleDetailsEditFactView _editFactView;

		/// <summary>
		/// Run this controller, which really means that it will add the 
		/// default people details event grid view and show it. Note that no 
		/// views are added to the associated grid view, since the grid is a
		/// standalone view.
		/// </summary>
		public override void Run()
		{
			this.AddViews();
			base.WorkItem.Activated += new EventHandler(this.WorkItem_Activated);
		}

		/// <summary>
		/// Show the event grid view in my workspace.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void WorkItem_Activated(object sender, EventArgs e)
		{
			_gridView.ViewActivated();
			base.WorkItem.Workspaces["DeckWorkspaceCenter"].Show(_gridView);

			if (this._editFactView == null)
			{
				// The edit fact view belongs to the parent work item and is shared with
				// TimelineController. It is fetched once, on the first activation.
				this._editFactView = base.WorkItem.Parent.Items.Get<PeopleDetailsEditFactView>(DetailsController.editFactViewName);
			}
			// This is reset on every activation because TimelineController sets the same shared
			// view to true.
			this._editFactView.IsTimelineInView = false;
			// The auto RIN is shown only when a container is set and no fact is selected.
			// Otherwise the selected fact is shown, even if it is null.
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
		/// <summary>
		/// Add the event grid view to the UI.
		/// </summary>
		private void AddViews()
		{
			this._gridView = base.WorkItem.SmartParts.AddNew<PeopleDetailsEventGridView>();
			base.WorkItem.Workspaces["DeckWorkspaceCenter"].Show(this._gridView);
		}

		[EventSubscription("PersonNameChanged", ThreadOption.UserInterface)]
		public void HandlePersonNameChanged(object sender, VELBELIO.Shared.EventArgs<IPerson> e)
		{
			// The person is cast to IFactContainer, so an IPerson that does not implement it
			// throws here.
			IFactContainer factContainer = (IFactContainer)e.Data;
			this._selectedFact = factContainer.Facts.GetPreferred(FactTypeID.Name);
			this._autoRinContainer = null;
		}

		/// <summary>
		/// All three events make the event's fact the one shown on the next activation.
		/// </summary>
		[EventSubscription("PersonFactSelected", ThreadOption.UserInterface)]
		[EventSubscription("PersonFactAdded", ThreadOption.UserInterface)]
		[EventSubscription("FactChanged", ThreadOption.UserInterface)]
		public void HandleFactSelected(object sender, VELBELIO.Shared.EventArgs<IFact> e)
		{
			this._selectedFact = e.Data;
			this._autoRinContainer = null;
		}

		[EventSubscription("AutoRINSelected", ThreadOption.UserInterface)]
		public void HandleAutoRINSelected(object sender, VELBELIO.Shared.EventArgs<IFactContainer> e)
		{
			this._selectedFact = null;
			this._autoRinContainer = e.Data;
		}
	}
}
