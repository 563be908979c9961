using System;
using System.Drawing;
using System.Windows.Forms;

namespace VELBELIO.Shared
{
    /// <summary>Scales controls for the enlarged ("large view") panels and puts them back.</summary>
    public static class EoteUtils
    {
        /// <summary>The font made larger: to the given point size, or by half when none is given.</summary>
        public static Font GetEnlargedFont(Font font, int size = 0)
        {
            return new Font(font.FontFamily, size > 0 ? size : font.SizeInPoints * 1.5f, font.Style, GraphicsUnit.Point);
        }

        /// <summary>How much larger text in the new font is than in the old one, across and down.</summary>
        public static void MeasureScale(Font newFont, Font oldFont, out float scaleX, out float scaleY)
        {
            Size newSize = TextRenderer.MeasureText("Wg", newFont);
            Size oldSize = TextRenderer.MeasureText("Wg", oldFont);
            scaleX = (float)newSize.Width / oldSize.Width;
            scaleY = (float)newSize.Height / oldSize.Height;
        }

        /// <summary>The font set on the control itself, or null when it takes its parent's.</summary>
        public static Font GetOwnFont(Control control)
        {
            return control.Parent != null && control.Font.Equals(control.Parent.Font) ? null : control.Font;
        }

        public static void ScaleH(Control control, float scaleX, float scaleY)
        {
            control.Height = Scale(control.Height, scaleY);
        }

        public static void ScaleW(Control control, float scaleX)
        {
            control.Width = Scale(control.Width, scaleX);
        }

        public static void ScaleW(DataGridViewColumn column, float scaleX)
        {
            column.Width = Scale(column.Width, scaleX);
        }

        public static void ScaleWH(Control control, float scaleX, float scaleY)
        {
            control.Size = new Size(Scale(control.Width, scaleX), Scale(control.Height, scaleY));
        }

        /// <summary>Moves the control down and makes it taller by the factor.</summary>
        public static void ScaleMoveH(Control control, float scaleX, float scaleY)
        {
            control.Bounds = new Rectangle(control.Left, Scale(control.Top, scaleY), control.Width, Scale(control.Height, scaleY));
        }

        /// <summary>Moves and sizes the control by the factors.</summary>
        public static void ScaleMoveWH(Control control, float scaleX, float scaleY)
        {
            control.Bounds = new Rectangle(Scale(control.Left, scaleX), Scale(control.Top, scaleY), Scale(control.Width, scaleX), Scale(control.Height, scaleY));
        }

        private static int Scale(int value, float factor)
        {
            return (int)(0.5 + value * factor);
        }

        /// <summary>A control's font, bounds and margin, to put back after enlarging.</summary>
        public class CtrlState : IDisposable
        {
            private readonly Font _font;
            private readonly Rectangle _bounds;
            private readonly Padding _margin;

            public CtrlState(Control control)
            {
                _font = GetOwnFont(control);
                _bounds = control.Bounds;
                _margin = control.Margin;
            }

            public void Restore(Control control)
            {
                control.Font = _font;
                control.Bounds = _bounds;
                control.Margin = _margin;
            }

            public void Dispose()
            {
            }
        }
    }
}
