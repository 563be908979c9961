/*
 * Shows the media of a fact as 64-pixel thumbnails in a scrolling panel that wraps to fill the
 * tab. DisplayMedia clears and rebuilds the panel on each call. The static ShowThumbnails takes
 * any object, so other panes can draw a couple's media the same way.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace VELBELIO.People.Details
{
    /// <summary>The Media tab of the edit-fact pane: the thumbnails of the fact's media.</summary>
    [ToolboxItem(false)]
    public class PeopleDetailsFactMediaView : UserControl, IPeopleDetailsFactMediaView
    {
        private readonly FlowLayoutPanel _thumbnails = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };

        public PeopleDetailsFactMediaView()
        {
            Controls.Add(_thumbnails);
        }

        public bool IsViewActive
        {
            get
            {
                // A hidden tab or a control not yet placed in a parent reports false.
                return Visible && Parent != null;
            }
        }

        public void DisplayMedia(IFact fact)
        {
            ShowThumbnails(_thumbnails, fact);
        }

        /// <summary>The thumbnails of the owner's media (a fact's or a couple's).</summary>
        internal static void ShowThumbnails(FlowLayoutPanel thumbnails, object owner)
        {
            thumbnails.Controls.Clear();
            // An owner that keeps no media, or a null owner, leaves the panel empty instead of
            // failing.
            if (owner is IMediaContainer container)
            {
                foreach (IMedia media in container.Media)
                {
                    thumbnails.Controls.Add(new PictureBox { Image = media.Thumbnail, Size = new System.Drawing.Size(64, 64), SizeMode = PictureBoxSizeMode.Zoom });
                }
            }
        }
    }
}
