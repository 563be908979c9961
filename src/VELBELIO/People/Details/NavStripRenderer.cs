/*
 * Paints tool strips and their buttons in the program's dark colours from Settings.Default,
 * leaving drop-down menus to the default professional renderer. Every button background goes
 * through DrawButtonBackground: an orange fill when pressed, checked or hovered, then a dark
 * outline, a light edge line, and a divider for hovered split buttons. Two items, "btnTimeline"
 * and "cbxTimelineOptions", are linked by name. The drop-down button is painted with the timeline
 * button's state, so repainting the timeline button also invalidates the drop-down.
 */
using System.Windows.Forms;
using System.Drawing;

namespace VELBELIO.People.Details
{
    /// <summary>
    /// The default renderer doesn't account for a DropDown instance.
    /// </summary>
    class NavStripRenderer : ToolStripProfessionalRenderer
    {
        public NavStripRenderer() : base()
        {
            RoundedEdges = false;
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            // Only drop-down menus keep the base background; any other strip gets a flat
            // ControlDarkColor fill over its client area.
            if (e.ToolStrip is ToolStripDropDownMenu)
            {
                base.OnRenderToolStripBackground(e);
            }
            else
            {
                using (Brush b = new SolidBrush(VELBELIO.Shared.Settings.Default.ControlDarkColor))
                {
                    e.Graphics.FillRectangle(b, e.ToolStrip.ClientRectangle);
                }
            }
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            //
            // Do nothing. No borders needed.
            //
        }

        protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e)
        {
            // The state comes from the strip's "btnTimeline" item, not from e.Item; only the size
            // comes from e.Item. This way the drop-down button lights up and sinks together with
            // the timeline button.
            ToolStripButton tsb = e.ToolStrip.Items["btnTimeline"] as ToolStripButton;
            Rectangle bounds = new Rectangle(Point.Empty, e.Item.Size);
            DrawButtonBackground(tsb, e.Graphics, bounds);
        }

        protected override void OnRenderSplitButtonBackground(ToolStripItemRenderEventArgs e)
        {
            ToolStripSplitButton tssb = e.Item as ToolStripSplitButton;
            Rectangle bounds = new Rectangle(Point.Empty, e.Item.Size);
            DrawButtonBackground(tssb, e.Graphics, bounds);

            // The arrow is drawn after the background, or the fill would cover it.
            DrawArrow(new ToolStripArrowRenderEventArgs(
                e.Graphics, tssb, tssb.DropDownButtonBounds,
                SystemColors.ControlText, ArrowDirection.Down));
        }

        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            ToolStripButton tsb = e.Item as ToolStripButton;
            Rectangle bounds = new Rectangle(Point.Empty, e.Item.Size);
            DrawButtonBackground(tsb, e.Graphics, bounds);

            //
            // The timeline dropdown button needs to signal a redraw, too.
            //
            if ("btnTimeline" == tsb.Name)
            {
                // cbxTimelineOptions copies btnTimeline's state when it paints, so it has to
                // repaint whenever btnTimeline does.
                ToolStripDropDownButton tsddb = e.ToolStrip.Items["cbxTimelineOptions"] as ToolStripDropDownButton;
                tsddb.Invalidate();
            }
        }

        private void DrawButtonBackground(ToolStripItem button, Graphics g, Rectangle bounds)
        {
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            Color backColor = VELBELIO.Shared.Settings.Default.ControlDarkColor;

            // Pressed, checked and hovered all use the same orange. A disabled button and an idle
            // one both stay ControlDarkColor.
            if (button.Pressed || (button is ToolStripButton && (button as ToolStripButton).Checked))
            {
                backColor = VELBELIO.Shared.Settings.Default.ButtonOrangeDarkLight;
            }
            else if (button.Selected)
            {
                backColor = VELBELIO.Shared.Settings.Default.ButtonOrangeDarkLight;
            }
            else if (!button.Enabled)
            {
                backColor = VELBELIO.Shared.Settings.Default.ControlDarkColor;
            }
            else
            {
                backColor = VELBELIO.Shared.Settings.Default.ControlDarkColor;
            }

            bounds.Inflate(-1, -1);
            using (Brush b = new SolidBrush(backColor))
            {
                g.FillRectangle(b, bounds);
            }

            bounds.Inflate(1, 1);
            // DrawRectangle covers Width+1 by Height+1 pixels, so shrinking by one keeps the
            // outline inside the item. For a 24x20 item the fill is (1,1,22,18) and the outline
            // runs over pixels 0..23 and 0..19.
            bounds.Width -= 1;
            bounds.Height -= 1;
            using (Pen p = new Pen(VELBELIO.Shared.Settings.Default.ControlDarkDarkColor))
            {
                g.DrawRectangle(p, bounds);
            }

            // From here the bounds are (1,1,22,18) for a 24x20 item. The lines below use Width and
            // Height as coordinates, not Right and Bottom.
            bounds.Inflate(-1, -1);

            //
            // When checked, draw bottom illumination.
            //
            if (button.Pressed || (button is ToolStripButton && (button as ToolStripButton).Checked))
            {
                using (Pen p = new Pen(VELBELIO.Shared.Settings.Default.ControlLightLightColor))
                {
                    //Right
                    g.DrawLine(p, bounds.Width + 1, bounds.Y + 1, bounds.Width + 1, bounds.Height);
                    // With 24x20 these lines sit at x=23 (y 2..18) and y=19 (x 2..22). They paint
                    // over the outline's right and bottom edges, which makes the button look
                    // pressed in.
                    g.DrawLine(p, bounds.X + 1, bounds.Height + 1, bounds.Width, bounds.Height + 1);
                }
            }
            else //When not checked, draw top/left illumination.
            {
                using (Pen p = new Pen(VELBELIO.Shared.Settings.Default.ControlLightLightColor))
                {
                    //Left
                    g.DrawLine(p, bounds.X, bounds.Y + 1, bounds.X, bounds.Height);
                    // With 24x20 these lines sit at x=1 and y=1, just inside the outline, which
                    // makes the button look raised.
                    g.DrawLine(p, bounds.X + 1, bounds.Y, bounds.Width, bounds.Y);
                }
            }

            //
            // Draw the split border for a split button.
            //
            if (button is ToolStripSplitButton && 
                button.Selected &&
                !button.Pressed)
            {
                using (Pen p = new Pen(VELBELIO.Shared.Settings.Default.ControlDarkDarkColor))
                {
                    // This marks the split between the main part and the arrow part, 9 pixels in
                    // from the right: x=13 for a 24-pixel-wide item.
                    g.DrawLine(p, bounds.Width - 9, bounds.Y, bounds.Width - 9, bounds.Height + 1);
                }
            }
        }
    }
}
