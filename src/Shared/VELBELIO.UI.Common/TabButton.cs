using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace VELBELIO.UI.Common
{
    /// <summary>A flat button drawn as a tab; the pressed one is the active tab.</summary>
    public class TabButton : Button
    {
        private PushButtonState _state = PushButtonState.Normal;

        public TabButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderColor = SystemColors.ControlDark;
        }

        public PushButtonState State
        {
            get { return _state; }
            set
            {
                _state = value;
                BackColor = value == PushButtonState.Pressed ? Color.FromArgb(242, 245, 249) : SystemColors.Control;
                Font = new Font(Font, value == PushButtonState.Pressed ? FontStyle.Bold : FontStyle.Regular);
            }
        }

        /// <summary>Widens the tab to fit its caption, and lines the visible tabs of its row up again, each overlapping the last by a pixel.</summary>
        public void UpdateTabSize(List<TabButton> all)
        {
            Width = TextRenderer.MeasureText(Text, new Font(Font, FontStyle.Bold)).Width + 16;
            TabButton previous = null;
            foreach (TabButton tab in all ?? new List<TabButton>())
            {
                if (!tab.Visible)
                {
                    continue;
                }

                if (previous != null)
                {
                    tab.Left = previous.Right - 1;
                }

                previous = tab;
            }
        }
    }

    /// <summary>A tab that shows a count after its caption, e.g. "Sources (2)".</summary>
    public class TabButtonWithCount : TabButton
    {
        private string _caption;
        private int _count;

        public int Count
        {
            get { return _count; }
            set
            {
                _count = value;
                base.Text = value > 0 ? _caption + " (" + value + ")" : _caption;
                Invalidate();
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                _caption = value;
                Count = _count;
            }
        }
    }
}
