using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.ObjectBuilder.Bcl;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.SmartClient.Library;
using VELBELIO.Shared;
using Telerik.WinControls.UI.Docking;
using VELBELIO.UI.Common;

namespace VELBELIO.People.Details
{
    /// <summary>This is the default people details view.
    /// </summary>
    [SmartPart()]
    public partial class PeopleDetailsView : DetailsView, IPeopleDetailsView
    {
        #region Fields
        /// <summary>
        /// The presenter of this view.
        /// </summary>
        private PeopleDetailsViewPresenter _presenter;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        /// <summary>
        /// The designer code re-applies the layout of the deck workspaces that DetailsView holds.
        /// </summary>
        public PeopleDetailsView()
        {
            InitializeComponent();
        }

        #region Presenter Property
        /// <summary>
        /// Load and Unload the presenter when you need it.  The <see cref="CreateNewAttribute"/> 
        /// attribute allows the WorkItem to create the presenter within this view's context.
        /// </summary>
        [CreateNew()]
        public PeopleDetailsViewPresenter Presenter
        {
            // This is set by the work item because of CreateNew. ViewCollection needs it before it
            // can run.
            set
            {
                _presenter = value;
                _presenter.View = this;
            }
        } 
        #endregion

        #region PersonAddFact Event
        /// <summary>
        /// This event is raised when a user wants the UI to add a fact. 
        /// </summary>
        [EventPublication("PersonAddFact")]
        public event EventHandler<EventArgs> PersonAddFact;
        #endregion

        #region Process Command Keys

        /// <summary>
        /// Tab moves focus from the center workspace to the right-bottom edit workspace. F4 asks
        /// for a new fact.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Tab:
                    // Only when focus is inside the center workspace. From anywhere else, Tab
                    // falls through to normal handling.
                    if (this.deckWorkspaceCenter.ContainsFocus) ///VELBELIO.9113 Tab key does not work in Event Grid.
                    {
                        OnFocusDetailsWorkspaceRightBottom(null);
                        return true;
                    }
                    break;
                case Keys.F4:
                    // F4 is always consumed, even when OnPersonAddFact raises nothing.
                    this.OnPersonAddFact(null);
                    return true;
            }
            // All other keys, and Tab outside the center workspace, keep the default handling.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region On Person Add Fact
        /// <summary>
        /// The event wrapper raise event for person add fact.
        /// </summary>
        /// <param name="eventArgs"></param>
        internal void OnPersonAddFact(EventArgs eventArgs)
        {
            // Raise the event only if the active view is the event grid.  
            // The F4 should not work for Info, Timeline and any other views.
            if (PersonAddFact != null
                && (this.deckWorkspaceCenter.Controls[0].Name.ToString() == "PeopleDetailsEventGridView"
                 || this.deckWorkspaceCenter.Controls[0].Name.ToString() == "PeopleDetailsTimelineView")
                )
            {
                // This is raised only when there is a subscriber and the center workspace's first
                // control is named as the event grid or timeline view. With no child control, the
                // Controls[0] check throws.
                PersonAddFact(this, eventArgs);
            }
        }
        #endregion

        #region Implemented Virtual/Abstract Methods
		/// <summary>
		/// The base class reads this as the relative size of the top-right deck workspace, here
		/// about a third.
		/// </summary>
		protected override double TopRightDeckWorkspaceRelativeSize
		{
			get { return 0.33; }
		}

        #endregion

        #region Dispose Logic
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PeopleDetailsView));
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
			this.SuspendLayout();
            // 
            // deckWorkspaceCenter
            // 
            resources.ApplyResources(this.deckWorkspaceCenter, "deckWorkspaceCenter");
            // 
            // deckWorkspaceBottom
            // 
            resources.ApplyResources(this.deckWorkspaceBottom, "deckWorkspaceBottom");
            // 
            // deckWorkspaceTopCenter
            // 
            resources.ApplyResources(this.deckWorkspaceTopCenter, "deckWorkspaceTopCenter");
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            // 
            // splitContainer3
            // 
            resources.ApplyResources(this.splitContainer3, "splitContainer3");
            // 
            // PeopleDetailsView
            // 
            this.Name = "PeopleDetailsView";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
			this.ResumeLayout(false);

        }

        #endregion
    }
}
