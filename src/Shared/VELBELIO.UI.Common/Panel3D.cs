/*
 * Paints the panel's background as a top-to-bottom blend from GradientBegin to GradientEnd over
 * the client area. When Draw3D is set, it then draws a raised border over the fill. Both colors
 * default to the system control color, which gives a flat fill.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VELBELIO.UI.Common
{
    /// <summary>A panel filled with a vertical gradient, with an optional raised border.</summary>
    public class Panel3D : Panel
    {
        public bool Draw3D { get; set; }

        public Color GradientBegin { get; set; } = SystemColors.Control;

        public Color GradientEnd { get; set; } = SystemColors.Control;

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // LinearGradientBrush throws for an empty rectangle, so a panel of zero size paints
            // nothing.
            if (Width <= 0 || Height <= 0)
            {
                return;
            }

            using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, GradientBegin, GradientEnd, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }

            if (Draw3D)
            {
                ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.Raised);
            }
        }
    }
}
