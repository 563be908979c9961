using System;
using System.Windows.Forms;

namespace VELBELIO.Shared.Controls
{
    /// <summary>
    /// A tool strip that acts on the first click while its window is inactive (ClickThrough) and,
    /// with SuppressHighlighting, does not light up its items under the pointer while that window
    /// is inactive.
    /// </summary>
    public class ToolStripEx : ToolStrip
    {
        private const int WM_MOUSEMOVE = 0x0200;
        private const int WM_MOUSEACTIVATE = 0x0021;
        private const int MA_ACTIVATE = 1;
        private const int MA_ACTIVATEANDEAT = 2;

        public bool ClickThrough { get; set; }

        public bool SuppressHighlighting { get; set; } = true;

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_MOUSEMOVE && SuppressHighlighting && !(TopLevelControl?.ContainsFocus ?? false))
            {
                return;
            }

            base.WndProc(ref m);
            if (m.Msg == WM_MOUSEACTIVATE && ClickThrough && m.Result == (IntPtr)MA_ACTIVATEANDEAT)
            {
                m.Result = (IntPtr)MA_ACTIVATE;
            }
        }
    }
}
