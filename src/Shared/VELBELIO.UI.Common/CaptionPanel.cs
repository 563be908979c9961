/*
 * Paints a panel with an optional caption bar across its top and a one-pixel border around the
 * whole panel, on top of what the base Panel paints. Every look property is read afresh on each
 * paint, but only CaptionText repaints at once when set; other changes show at the next repaint.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VELBELIO.UI.Common
{
    /// <summary>A framed panel with a caption bar across its top, in the colours the settings give.</summary>
    public class CaptionPanel : Panel
    {
        private string _captionText = string.Empty;

        public Color BorderColor { get; set; } = SystemColors.ControlDark;

        public bool BorderRoundedTop { get; set; }

        public bool BorderRoundedBottom { get; set; }

        /// <summary>The caption's font; null takes the panel's font in bold.</summary>
        public Font CaptionFont { get; set; }

        public Color CaptionForeColor { get; set; } = SystemColors.ControlText;

        public Color CaptionGradientBegin { get; set; } = SystemColors.Control;

        public Color CaptionGradientEnd { get; set; } = SystemColors.ControlDark;

        public bool CaptionGradientPaint { get; set; }

        public bool PanelGradientPaint { get; set; }

        public bool CaptionVisible { get; set; } = true;

        public int CaptionHeight { get; set; } = 24;

        /// <summary>The width the caption text may take; -1 for the whole bar.</summary>
        public int CaptionTextWidth { get; set; } = -1;

        public bool FixResize { get; set; }

        public string CaptionText
        {
            get { return _captionText; }
            // A null becomes the empty string, so the paint code always has text to draw.
            set { _captionText = value ?? string.Empty; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // A zero width would give the gradient brush an empty rectangle, which it rejects.
            if (Width <= 0 || Height <= 0)
            {
                return;
            }

            if (CaptionVisible)
            {
                Rectangle bar = new Rectangle(0, 0, Width, CaptionHeight);
                // The gradient runs top to bottom from Begin to End; without it the bar is filled
                // solid with Begin.
                using (Brush brush = CaptionGradientPaint ? (Brush)new LinearGradientBrush(bar, CaptionGradientBegin, CaptionGradientEnd, LinearGradientMode.Vertical) : new SolidBrush(CaptionGradientBegin))
                {
                    e.Graphics.FillRectangle(brush, bar);
                }

                using (Font bold = new Font(Font, FontStyle.Bold))
                {
                    // The text starts 6 px in; with the default -1 a 200 px panel gives 188 px, 6
                    // px spare each side, and longer captions end in an ellipsis.
                    Rectangle text = new Rectangle(6, 0, CaptionTextWidth < 0 ? Width - 12 : CaptionTextWidth, CaptionHeight);
                    TextRenderer.DrawText(e.Graphics, CaptionText, CaptionFont ?? bold, text, CaptionForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
            }
            using (Pen pen = new Pen(BorderColor))
            {
                // The border is drawn last so it lies over the bar. A one-pixel pen reaches one
                // pixel past the given size, so Width - 1 and Height - 1 keep it inside.
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
