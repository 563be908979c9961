using System;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.WinForms;

namespace VELBELIO.UI.Common
{
    /// <summary>
    /// The People person layout: the top-center strip above the center and bottom workspaces on the
    /// left, the top-right and right-bottom workspaces on the right. Each deck workspace is registered
    /// under its Name when the view is built into a WorkItem.
    /// </summary>
    public abstract class DetailsView : UserControl
    {
        protected SplitContainer splitContainer1;
        protected SplitContainer splitContainer2;
        protected SplitContainer splitContainer3;
        protected DeckWorkspace deckWorkspaceTopCenter;
        protected DeckWorkspace deckWorkspaceCenter;
        protected DeckWorkspace deckWorkspaceBottom;
        protected DeckWorkspace deckWorkspaceTopRight;
        protected DeckWorkspace deckWorkspaceRightBottom;

        protected DetailsView()
        {
            splitContainer1 = new SplitContainer { Dock = DockStyle.Fill, Orientation = System.Windows.Forms.Orientation.Vertical, Name = "splitContainer1" };
            splitContainer2 = new SplitContainer { Dock = DockStyle.Fill, Orientation = System.Windows.Forms.Orientation.Horizontal, Name = "splitContainer2" };
            splitContainer3 = new SplitContainer { Dock = DockStyle.Fill, Orientation = System.Windows.Forms.Orientation.Horizontal, Name = "splitContainer3" };
            deckWorkspaceTopCenter = new DeckWorkspace { Dock = DockStyle.Top, Height = 32, Name = "DeckWorkspaceTopCenter" };
            deckWorkspaceCenter = new DeckWorkspace { Dock = DockStyle.Fill, Name = "DeckWorkspaceCenter" };
            deckWorkspaceBottom = new DeckWorkspace { Dock = DockStyle.Fill, Name = "DeckWorkspaceBottom" };
            deckWorkspaceTopRight = new DeckWorkspace { Dock = DockStyle.Fill, Name = "DeckWorkspaceTopRight" };
            deckWorkspaceRightBottom = new DeckWorkspace { Dock = DockStyle.Fill, Name = "DeckWorkspaceRightBottom" };
            splitContainer2.Panel1.Controls.Add(deckWorkspaceCenter);
            splitContainer2.Panel2.Controls.Add(deckWorkspaceBottom);
            splitContainer3.Panel1.Controls.Add(deckWorkspaceTopRight);
            splitContainer3.Panel2.Controls.Add(deckWorkspaceRightBottom);
            splitContainer1.Panel1.Controls.Add(splitContainer2);
            splitContainer1.Panel1.Controls.Add(deckWorkspaceTopCenter);
            splitContainer1.Panel2.Controls.Add(splitContainer3);
            Controls.Add(splitContainer1);
            Size = new System.Drawing.Size(900, 600);
            splitContainer1.SplitterDistance = 560;
            splitContainer2.SplitterDistance = 400;
        }

        /// <summary>Switches to the Family layout.</summary>
        protected abstract void ViewCollection();

        /// <summary>The share of the right column that the top-right workspace takes.</summary>
        protected virtual double TopRightDeckWorkspaceRelativeSize
        {
            get { return 0.5; }
        }

        /// <summary>The user asks for the Family layout.</summary>
        public void ShowCollection()
        {
            ViewCollection();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            splitContainer3.SplitterDistance = (int)(splitContainer3.Height * TopRightDeckWorkspaceRelativeSize);
        }

        protected virtual void OnFocusDetailsWorkspaceRightBottom(EventArgs e)
        {
            deckWorkspaceRightBottom.SelectNextControl(null, true, true, true, false);
        }
    }
}
