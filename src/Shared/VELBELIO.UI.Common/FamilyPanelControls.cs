using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MyFamily.Shared.Interfaces;

namespace VELBELIO.UI.Common
{
    /// <summary>A user control whose layout the program fixes itself after a resize.</summary>
    public class UserControlEx : UserControl
    {
        public bool FixResize { get; set; }
    }

    /// <summary>The program's grid: a plain DataGridView.</summary>
    public class DataGridViewEx : DataGridView
    {
    }

    /// <summary>A label over a clickable panel; the panel's handlers are wired to it as well.</summary>
    public class LabelMouseTransparent : Label
    {
    }

    /// <summary>A person button: a gradient face with an image at the left and the text beside it.</summary>
    public class GradientImageButton : Button
    {
        private bool _selected;

        public Image Image1 { get; set; }

        public Image Image2 { get; set; }

        public bool CenteredText { get; set; }

        public bool DisabledColorEvent { get; set; }

        public bool DrawGradient { get; set; }

        public bool ImageAlignLeft { get; set; }

        public bool IsHoverNode { get; set; }

        public bool SecondarySelected { get; set; }

        public bool ShadedDarker { get; set; }

        public Color FillColor { get; set; }

        public List<Color> GroupColors { get; set; }

        public int PersonId { get; set; }

        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle face = new Rectangle(0, 0, Width - 1, Height - 1);
            Color top = Selected ? Color.LightSteelBlue : FillColor.IsEmpty ? Color.White : FillColor;
            Color bottom = DrawGradient ? ControlPaint.Dark(top, ShadedDarker ? 0.2f : 0.05f) : top;
            using (LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, Width, Height), top, bottom, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, face);
            }

            e.Graphics.DrawRectangle(SystemPens.ControlDark, face);
            int left = 4;
            if (Image1 != null)
            {
                e.Graphics.DrawImage(Image1, left, (Height - Image1.Height) / 2);
                left += Image1.Width + 4;
            }
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | (CenteredText ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(left, 0, Width - left - 4, Height), Enabled ? ForeColor : SystemColors.GrayText, flags);
        }
    }

    public enum Orientation
    {
        Horizontal,
        Vertical
    }

    /// <summary>The ordinance status buttons of a person; they can be scaled up and back.</summary>
    public class LDSOrdinance : UserControl
    {
        public Orientation Orientation { get; set; }

        public IPerson SelectedPerson { get; set; }

        public bool ShowFamilySearch { get; set; }

        /// <summary>Scales the control; returns its size before, which Enlarge(Size) puts back.</summary>
        public Size Enlarge(float scaleX, float scaleY)
        {
            Size before = Size;
            VELBELIO.Shared.EoteUtils.ScaleWH(this, scaleX, scaleY);
            return before;
        }

        public void Enlarge(Size size)
        {
            Size = size;
        }
    }
}
