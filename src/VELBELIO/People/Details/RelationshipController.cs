using System;
using System.Collections.Generic;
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
	/// Shows the relationship view and its edit panel when the relationship tab's work item is
	/// activated.
	/// </summary>
	public class RelationshipController : WorkItemController
	{
		IPeopleDetailsRelationshipView _relationshipView;
		IPeopleDetailsEditRelationshipView _editRelationshipView;

		/// <summary>
		/// Run this controller, which really means that it will add the 
		/// default people details relationship view and show it. Note that no 
		/// views are added to the associated relationship view, since the relationship is a
		/// standalone view.
		/// </summary>
		public override void Run()
		{
			this.AddViews();
			base.WorkItem.Activated += new EventHandler(this.WorkItem_Activated);
		}

		/// <summary>
		/// Show the relationship view in my workspace.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void WorkItem_Activated(object sender, EventArgs e)
		{
			_relationshipView.ViewActivated();
			try
			{
				// If Show throws for any reason, the view is thrown away and rebuilt, so the tab
				// still shows.
				base.WorkItem.Workspaces["DeckWorkspaceCenter"].Show(_relationshipView);
			}
			catch
			{	// Workaround for possible control disposed exception
				// The old view is removed only if it is still registered. The replacement then
				// becomes the single relationship view in SmartParts.
				if (base.WorkItem.SmartParts.ContainsObject(_relationshipView))
				{
					base.WorkItem.SmartParts.Remove(_relationshipView);
				}
				_relationshipView = base.WorkItem.SmartParts.AddNew<PeopleDetailsRelationshipView>();
				_relationshipView.ViewActivated();
				base.WorkItem.Workspaces["DeckWorkspaceCenter"].Show(_relationshipView);
			}
			// The edit view is not rebuilt by the recovery path above. It is shown as it is.
			base.WorkItem.Workspaces["DeckWorkspaceRightBottom"].Show(_editRelationshipView);
		}

		/// <summary>
		/// Add the relationship view to the UI.
		/// </summary>
		private void AddViews()
		{
			_relationshipView = base.WorkItem.SmartParts.AddNew<PeopleDetailsRelationshipView>();
			_editRelationshipView = base.WorkItem.SmartParts.AddNew<PeopleDetailsEditRelationshipView>();
		}
	}
}
