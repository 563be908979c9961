namespace VELBELIO.People.Details
{
    using System;
    using System.Windows.Forms;
    using Microsoft.Practices.CompositeUI.SmartParts;
    using Microsoft.Practices.CompositeUI.EventBroker;
    using Microsoft.Practices.ObjectBuilder;
    using VELBELIO.Data.NextDB;
    using VELBELIO.UI.Common;
    using System.ComponentModel;

    [SmartPart]
    public class PeopleDetailsView : DetailsView, IPeopleDetailsView
    {
        /// <summary>
        /// ObjectBuilder creates a fresh presenter and injects it here, and the setter links it
        /// back to this view.
        /// </summary>
        [CreateNew]
        public PeopleDetailsViewPresenter Presenter
        {
            set
            {
                _presenter = value;
                _presenter.View = this;       
            }
        }

        #region UI Event Handling and Publication

        /// <summary>
        /// With global scope, subscribers in any work item receive it.
        /// </summary>
        [Microsoft.Practices.CompositeUI.EventBroker.EventPublication("PersonAddFact", PublicationScope.Global)]
        public event EventHandler<EventArgs> PersonAddFact;

        /// <summary>
        /// This runs before the focused child sees the key, so Tab and F4 are handled here first.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            switch (keyData)
            {
                case System.Windows.Forms.Keys.Tab:
                    // Outside the center workspace, Tab falls through to normal navigation.
                    if (this.deckWorkspaceCenter.ContainsFocus)
                    {
                        //Tab key shifts focus from center workspace to the right bottom workspace.
                        OnFocusDetailsWorkspaceRightBottom(null);
                        return true;
                    }
                    break;
                // F4 is consumed even when no event is raised.
                case Keys.F4:
                    OnPersonAddFact(null);
                    return true;

            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        internal void OnPersonAddFact(EventArgs eventArgs)
        {
            if (this.PersonAddFact != null)
            {
                // The event is raised only when the center workspace's first control is the event
                // grid or timeline, and the workspace must hold at least one control.
                if(this.deckWorkspaceCenter.Controls[0].Name.ToString()  == "PeopleDetailsEventGridView" || this.deckWorkspaceCenter.Controls[0].Name.ToString() == "PeopleDetailsTimelineView")
                    this.PersonAddFact(this, eventArgs);
            }
        }
        #endregion

        #region DetailsView methods

        protected override void ViewCollection()
        {
            // The value is stored as the enum's integer in text form, before the command runs.
            _presenter.WorkItem.RootWorkItem.Services.Get<IVelbelioDatabaseNext>().DbSettingsManager.LastUsedPeopleSubWorkspace = ((int)SubPeopleWorkSpaceState.Family).ToString();
            _presenter.WorkItem.Commands["People_ViewFamily"].Execute();
        }

        protected override double TopRightDeckWorkspaceRelativeSize
        {
            get
            {
                // The top-right deck takes about a third of the space.
                return 0.33;
            }
        }
        #endregion

        #region Component Designer generated code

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
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Data

        private IContainer components;
        private PeopleDetailsViewPresenter _presenter;
        #endregion

  
    }
}
