/*
 * Shows a couple's media as thumbnails in a scrolling flow panel; DisplayMedia fills it through
 * the shared helper of the fact media view.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace VELBELIO.People.Details
{
    /// <summary>The Media tab of the relationship pane: the thumbnails of the couple's media.</summary>
    [ToolboxItem(false)]
    public class PeopleDetailsRelationshipMediaView : UserControl, IPeopleDetailsRelationshipMediaView
    {
        private readonly FlowLayoutPanel _thumbnails = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };

        public PeopleDetailsRelationshipMediaView()
        {
            Controls.Add(_thumbnails);
        }

        public void DisplayMedia(IRelationship relationship)
        {
            PeopleDetailsFactMediaView.ShowThumbnails(_thumbnails, relationship);
        }
    }
}
