/*
 * Builds a vertical strip of three check buttons that act as a single-choice selector, drawn by a
 * custom renderer in the shared theme colors. The constructor swaps in the renderer and images
 * after InitializeComponent creates the buttons. Items exposes the strip's collection so an owner
 * can read or attach to the buttons. Clicking any button checks it and unchecks the rest, and the
 * hand cursor shows while the mouse is over a button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using VELBELIO.Shared.Controls;
using VELBELIO.Shared;

// ReSharper disable once CheckNamespace
namespace VELBELIO.People.Collection
{
    [ToolboxItem(false)]
    public partial class PeopleCollectionStackView : UserControl
    {
        #region Ctor
        public PeopleCollectionStackView()
        {
            InitializeComponent();
            stackStrip.Renderer = new StackRenderer();

            index.Image = GlobalResources.lpane_index;
            bookmarks.Image = GlobalResources.lpane_bookmark;
            history.Image = GlobalResources.lpane_history;

        }
        #endregion

        #region Handlers

        private void StackView_Load(object sender, EventArgs e)
        {
            // Lets the control size itself to the stacked buttons once loaded.
            AutoSize = true;
        }


        #endregion

        #region Properties

        public ToolStripItemCollection Items
        {
            get { return stackStrip.Items; }
        }
        #endregion

        #region Events
        private void stackButton_Click(object sender, EventArgs e)
        {
            // The sender is set checked after the click, whatever CheckOnClick toggled, so
            // clicking the already checked button leaves it checked.
            foreach (ToolStripItem item in stackStrip.Items)
            {
                if (item != sender && item is ToolStripButton)
                    ((ToolStripButton)item).Checked = false;
                else
                    ((ToolStripButton)item).Checked = true;
            }
        }

        private void stackView_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void stackView_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }
        #endregion

        internal class StackRenderer : ToolStripProfessionalRenderer
        {
            public StackRenderer()
            {
                RoundedEdges = false;
            }

            static Color titlebarColor = Shared.Settings.Default.ControlDarkDarkColor;

            /// <summary>
            /// Fills a band across the top of the strip; grip and border rendering both pass a
            /// 7-pixel height.
            /// </summary>
            private static void DrawTitleBar(Graphics g, Rectangle rect)
            {
                using (SolidBrush brush = new SolidBrush(Shared.Settings.Default.ControlDarkDarkColor))
                {
                    g.FillRectangle(brush, rect);
                }
            }
            /// <summary>
            /// Paints the whole client area in the dark settings color instead of the professional
            /// renderer's gradient.
            /// </summary>
            protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
            {
                using (SolidBrush brush = new SolidBrush(Shared.Settings.Default.ControlDarkDarkColor))
                {
                    e.Graphics.FillRectangle(brush, e.ToolStrip.ClientRectangle);
                }
            }

            protected override void OnRenderGrip(ToolStripGripRenderEventArgs e)
            {
                DrawTitleBar(e.Graphics, new Rectangle(0, 0, e.ToolStrip.Width, 7));
            }

            protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
            {
                DrawTitleBar(e.Graphics, new Rectangle(0, 0, e.ToolStrip.Width, 7));
            }
            protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
            {
                var tsb = e.Item as ToolStripButton;
                // Every state ends in the same settings text color before the base class draws the
                // text.
                if (tsb.Pressed || tsb.Checked)
                {
                    tsb.ForeColor = Shared.Settings.Default.ControlTextColor;
                }
                else if (tsb.Selected)
                {
                    tsb.ForeColor = Shared.Settings.Default.ControlTextColor;
                }
                else
                {
                    tsb.ForeColor = Shared.Settings.Default.ControlTextColor;
                }
                base.OnRenderItemText(e);
            }
            /// <summary>
            /// Picks a vertical gradient: light to normal control color by default, the dark orange
            /// pair when pressed or checked, and the light orange pair when hovered (Selected).
            /// </summary>
            protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
            {
                Graphics g = e.Graphics;
                Rectangle r = new Rectangle(Point.Empty, e.Item.Size);
                Color c1 = Shared.Settings.Default.ControlLightColor;
                Color c2 = Shared.Settings.Default.ControlColor;

                var tsb = e.Item as ToolStripButton;
                if (tsb.Pressed || tsb.Checked)
                {
                    c1 = Shared.Settings.Default.ButtonOrangeDarkLight;
                    c2 = Shared.Settings.Default.ButtonOrangeDarkDark;
                }
                else if (tsb.Selected)
                {
                    c1 = Shared.Settings.Default.ButtonOrangeLightLight;
                    c2 = Shared.Settings.Default.ButtonOrangeLightDark;
                }

                Brush b = new LinearGradientBrush(r, c1, c2, LinearGradientMode.Vertical);
                // The brush is disposed in finally so a failed fill does not leak it.
                try
                {
                    g.FillRectangle(b, r);
                }
                finally
                {
                    b.Dispose();
                }

                // The outline uses item-local coordinates from r, while the lookup below uses the
                // item's Bounds within the strip.
                e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, r);
                // Bounds properties tend to be a little skewed to the left and bottom
                // So we eyeball the borders a tad... :(
                g.DrawLine(SystemPens.ControlDarkDark, r.X, r.Y, r.Width - 1, r.Y);
                g.DrawLine(SystemPens.ControlDarkDark, r.X, r.Y, r.X, r.Height - 1);

                // Looks one pixel below this button in the owner's coordinates. If another button
                // sits there, its top edge serves as this button's bottom border, so only the last
                // button draws one. With index, bookmarks and history stacked, only history draws
                // its bottom edge.
                var owner = tsb.Owner;
                var ti = owner.GetItemAt(tsb.Bounds.X, tsb.Bounds.Bottom + 1);
                if (ti is ToolStripButton)
                    return;

                g.DrawLine(SystemPens.ControlDarkDark, r.X, r.Height - 1, r.X + r.Width - 1, r.Height - 1);
            }
        }
    }
}
