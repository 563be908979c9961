/*
 * Routes keyboard shortcuts and detail navigation for the people collection screen. ProcessCmdKey
 * handles Tab and Ctrl+Enter navigation itself, then hands remaining keys to
 * ProcessEnlargeShortcuts, which the event-broker subscription also uses for keys other views did
 * not handle. ViewDetails and the injected presenter give access to the work item's services and
 * commands.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using VELBELIO.Data.NextDB;
using VELBELIO.Shared;
using VELBELIO.UI.Common;

namespace VELBELIO.People.Collection
{
	[SmartPart]
	public partial class PeopleCollectionView : CollectionView, IPeopleCollectionView
	{
		private PeopleCollectionViewPresenter _presenter;

		/// <summary>
		/// The object builder creates a fresh presenter and injects it here; the setter links the
		/// presenter back to this view.
		/// </summary>
		[CreateNew]
		public PeopleCollectionViewPresenter Presenter
		{
			set
			{
				_presenter = value;
				_presenter.View = this;
			}
		}

		/// <summary>
		/// The designer code re-applies the layout of the deck workspaces that CollectionView holds.
		/// </summary>
		public PeopleCollectionView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Published through the event broker under this topic name, so subscribers bind by the
		/// string, not the event.
		/// </summary>
		[EventPublication("PersonPanelDoEnlarge")]
        public event EventHandler<EventArgs<PeopleEnlargedPanels>> PersonPanelDoEnlarge;

		/// <summary>
		/// Tab from the center or center-bottom workspace jumps to the right workspace; Tab
		/// elsewhere falls through to base handling. Ctrl+Enter and Ctrl+Shift+Enter focus the
		/// center workspace before navigating forward or back.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			switch(keyData)
			{
				case Keys.Tab:
					if(deckWorkspaceCenter.ContainsFocus)
					{
						OnFocusCollectionWorkspaceRight(null);
						return true;
					}
					else if(deckWorkspaceCenterBottom.ContainsFocus)
					{
						OnFocusCollectionWorkspaceRight(null);
						return true;
					}
					break;
				case Keys.Control | Keys.Enter: // Ctrl + Enter
					deckWorkspaceCenter.Focus();
					OnPersonNavEvent(null);
					return true;
				case Keys.Control | Keys.Enter | Keys.Shift: // Ctrl + Shift + Enter
					deckWorkspaceCenter.Focus();
					OnPersonNavReverseEvent(null);
					return true;
			}

			// Keys not matched above are tried as enlarge shortcuts and only then passed to the
			// base class.
			bool handled = this.ProcessEnlargeShortcuts(keyData);
			return (!handled ? base.ProcessCmdKey(ref msg, keyData) : handled);
		}

		protected override void ViewDetails()
		{
			IVelbelioDatabaseNext database = _presenter.WorkItem.RootWorkItem.Services.Get<IVelbelioDatabaseNext>();
			// Stores the Person state as its integer in text form, recording the last used
			// sub-workspace before the view command runs.
			database.DbSettingsManager.LastUsedPeopleSubWorkspace = ((int)SubPeopleWorkSpaceState.Person).ToString();
			_presenter.WorkItem.Commands["People_ViewPerson"].Execute();
		}

		/// Subscribes to the UnhandledUserKeystrokes event.
        public void SubscribeToUnhandledUserKeystrokes(WorkItem workItem)
        {
            // The handler is found by method name and runs on the UI thread, so renaming
            // HandleUnhandledUserKeystrokes breaks this subscription.
            workItem.EventTopics["UserKeyInputNotHandled"].AddSubscription(this, "HandleUnhandledUserKeystrokes", workItem, ThreadOption.UserInterface);
        }

        /// Unsubscribes to the UnhandledUserKeystrokes event.
        public void UnsubscribeToUnhandledUserKeystrokes(WorkItem workItem)
        {
			workItem.EventTopics["UserKeyInputNotHandled"].RemoveSubscription(this, "HandleUnhandledUserKeystrokes");
        }

		/// <summary>
        /// Handles keystrokes not processed that relate to this view.
        /// </summary>
        /// <param name="sender">The publisher object raising the event</param>
        /// <param name="eventArgs">the keystroke information arguments</param>
        public void HandleUnhandledUserKeystrokes(object sender, ProcessCmdKeyEventArgs eventArgs)
        {
            // Marks the keystroke handled only when it was an enlarge shortcut.
            eventArgs.Handled = ProcessEnlargeShortcuts(eventArgs.KeyData);
        }

		/// <summary>
		/// Returns true for the four shortcuts even with no subscriber. Ctrl+Shift+3 raises Panel4
		/// and Ctrl+Shift+4 raises Panel3.
		/// </summary>
		private bool ProcessEnlargeShortcuts(Keys keyData)
		{
			switch (keyData)
			{
				case Keys.Control | Keys.Shift | Keys.D1: // Ctrl + Shift + 1
					this.PersonPanelDoEnlarge?.Invoke(this, new VELBELIO.Shared.EventArgs<PeopleEnlargedPanels>(PeopleEnlargedPanels.Panel1));
					return true;
				case Keys.Control | Keys.Shift | Keys.D2: // Ctrl + Shift + 2
					this.PersonPanelDoEnlarge?.Invoke(this, new VELBELIO.Shared.EventArgs<PeopleEnlargedPanels>(PeopleEnlargedPanels.Panel2));
					return true;
				case Keys.Control | Keys.Shift | Keys.D3: // Ctrl + Shift + 3
					this.PersonPanelDoEnlarge?.Invoke(this, new VELBELIO.Shared.EventArgs<PeopleEnlargedPanels>(PeopleEnlargedPanels.Panel4));
					return true;
				case Keys.Control | Keys.Shift | Keys.D4: // Ctrl + Shift + 4
					this.PersonPanelDoEnlarge?.Invoke(this, new VELBELIO.Shared.EventArgs<PeopleEnlargedPanels>(PeopleEnlargedPanels.Panel3));
					return true;
			}
			return false;
		}

		#region Component Designer generated code

		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Reapplies resources to the split containers and deck workspaces while their layout is
		/// suspended, resuming it once all are set.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PeopleCollectionView));
			((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
			this.splitContainer3.Panel1.SuspendLayout();
			this.splitContainer3.Panel2.SuspendLayout();
			this.splitContainer3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer3
			// 
			resources.ApplyResources(this.splitContainer3, "splitContainer3");
			// 
			// deckWorkspaceCenter
			// 
			resources.ApplyResources(this.deckWorkspaceCenter, "deckWorkspaceCenter");
			// 
			// deckWorkspaceCenterBottom
			// 
			resources.ApplyResources(this.deckWorkspaceCenterBottom, "deckWorkspaceCenterBottom");
			// 
			// deckWorkspaceRight
			// 
			resources.ApplyResources(this.deckWorkspaceRight, "deckWorkspaceRight");
			// 
			// PeopleCollectionView
			// 
			this.Name = "PeopleCollectionView";
			this.splitContainer3.Panel1.ResumeLayout(false);
			this.splitContainer3.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
			this.splitContainer3.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
