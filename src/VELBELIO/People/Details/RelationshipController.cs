using System;
using Microsoft.Practices.SmartClient.Library;

namespace VELBELIO.People.Details
{
	public class RelationshipController : WorkItemController
	{
		private IPeopleDetailsRelationshipView _relationshipView;
		private IPeopleDetailsEditRelationshipView _editRelationshipView;

		public override void Run()
		{
			this.AddViews();
			base.WorkItem.Activated += new EventHandler(this.WorkItem_Activated);
		}

		private void WorkItem_Activated(object sender, EventArgs e)
		{
			this._relationshipView.ViewActivated();
			// If showing the existing view throws, that view is replaced with a fresh one. The new
			// view is activated and shown, and a second failure is not caught.
			try
			{
				base.WorkItem.Workspaces["DeckWorkspaceCenter"].Show(this._relationshipView);
			}
			catch
			{
				// The old view is removed only while it is still registered, so Remove is never
				// called on a view that is not present.
				if (base.WorkItem.SmartParts.ContainsObject(this._relationshipView))
				{
					base.WorkItem.SmartParts.Remove(this._relationshipView);
				}
				this._relationshipView = base.WorkItem.SmartParts.AddNew<PeopleDetailsRelationshipView>();
				this._relationshipView.ViewActivated();
				base.WorkItem.Workspaces["DeckWorkspaceCenter"].Show(this._relationshipView);
			}
			base.WorkItem.Workspaces["DeckWorkspaceRightBottom"].Show(this._editRelationshipView);
		}

		private void AddViews()
		{
			this._relationshipView = base.WorkItem.SmartParts.AddNew<PeopleDetailsRelationshipView>();
			this._editRelationshipView = base.WorkItem.SmartParts.AddNew<PeopleDetailsEditRelationshipView>();
		}
	}
}
