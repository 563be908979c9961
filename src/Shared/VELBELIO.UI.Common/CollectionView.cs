using System;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.WinForms;

namespace VELBELIO.UI.Common
{
    /// <summary>
    /// The People family layout: the center and center-bottom workspaces on the left, the right
    /// workspace beside them. Each deck workspace is registered under its Name when the view is built
    /// into a WorkItem.
    /// </summary>
    public abstract class CollectionView : UserControl
    {
        protected SplitContainer splitContainer1;
        protected SplitContainer splitContainer2;
        protected SplitContainer splitContainer3;
        protected DeckWorkspace deckWorkspaceCenter;
        protected DeckWorkspace deckWorkspaceCenterBottom;
        protected DeckWorkspace deckWorkspaceRight;

        /// <summary>Ctrl+Enter: go on to the next person.</summary>
        public event EventHandler PersonNavEvent;

        /// <summary>Ctrl+Shift+Enter: go back to the person before.</summary>
        public event EventHandler PersonNavReverseEvent;

        protected CollectionView()
        {
            splitContainer1 = new SplitContainer { Dock = DockStyle.Fill, Orientation = System.Windows.Forms.Orientation.Vertical, Name = "splitContainer1" };
            splitContainer2 = new SplitContainer { Dock = DockStyle.Fill, Orientation = System.Windows.Forms.Orientation.Horizontal, Name = "splitContainer2" };
            splitContainer3 = new SplitContainer { Dock = DockStyle.Fill, Orientation = System.Windows.Forms.Orientation.Horizontal, Name = "splitContainer3", Panel2Collapsed = true };
            deckWorkspaceCenter = new DeckWorkspace { Dock = DockStyle.Fill, Name = "DeckWorkspaceCenter" };
            deckWorkspaceCenterBottom = new DeckWorkspace { Dock = DockStyle.Fill, Name = "DeckWorkspaceCenterBottom" };
            deckWorkspaceRight = new DeckWorkspace { Dock = DockStyle.Fill, Name = "DeckWorkspaceRight" };
            splitContainer2.Panel1.Controls.Add(deckWorkspaceCenter);
            splitContainer2.Panel2.Controls.Add(deckWorkspaceCenterBottom);
            splitContainer3.Panel1.Controls.Add(deckWorkspaceRight);
            splitContainer1.Panel1.Controls.Add(splitContainer2);
            splitContainer1.Panel2.Controls.Add(splitContainer3);
            Controls.Add(splitContainer1);
            Size = new System.Drawing.Size(900, 600);
            splitContainer1.SplitterDistance = 560;
            splitContainer2.SplitterDistance = 400;
        }

        /// <summary>Switches to the Person layout.</summary>
        protected abstract void ViewDetails();

        /// <summary>The user asks for the Person layout.</summary>
        public void ShowDetails()
        {
            ViewDetails();
        }

        protected virtual void OnFocusCollectionWorkspaceRight(EventArgs e)
        {
            deckWorkspaceRight.SelectNextControl(null, true, true, true, false);
        }

        protected virtual void OnPersonNavEvent(EventArgs e)
        {
            PersonNavEvent?.Invoke(this, e);
        }

        protected virtual void OnPersonNavReverseEvent(EventArgs e)
        {
            PersonNavReverseEvent?.Invoke(this, e);
        }
    }
}
