using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VELBELIO.Shared.Controls
{
    /// <summary>How a text box suggests what the user may mean.</summary>
    public enum FastFillMode
    {
        None,
        Contains
    }

    /// <summary>
    /// A text box that shows a grey hint while it is empty and has no focus. Enter moves on to the
    /// next control (LeaveOnEnter); Esc puts back the text it had when it got the focus
    /// (ResetTextOnEscape). While the hint shows, Text is empty.
    /// </summary>
    public class HintTextBox : TextBox, ISupportInitialize
    {
        private bool _showingHint;
        private Color _textColor = SystemColors.WindowText;
        private string _textOnEnter;

        public HintTextBox()
        {
        }

        public HintTextBox(IContainer container) : this()
        {
            container.Add(this);
        }

        public string HintText { get; set; }

        public Color HintColor { get; set; } = SystemColors.GrayText;

        public bool LeaveOnEnter { get; set; }

        public bool ResetTextOnEscape { get; set; }

        public bool PopupEnabled { get; set; }

        public bool ReplaceNewLineWithSpaceOnPaste { get; set; }

        public int FastFillLetterMinimum { get; set; }

        public FastFillMode FastFillMode { get; set; }

        /// <summary>Raised when the box gets the focus, so that its owner can hand it suggestions.</summary>
        public event EventHandler<EventArgs<FastFillInfo>> ReadyForFastFill;

        public override string Text
        {
            get { return _showingHint ? string.Empty : base.Text; }
            set
            {
                HideHint();
                base.Text = value;
                if (!Focused && (string.IsNullOrEmpty(value) || value == HintText))
                {
                    DisplayHint();
                }
            }
        }

        /// <summary>Shows the hint when the box is empty or holds the hint's own words.</summary>
        public void DisplayHint()
        {
            if (string.IsNullOrEmpty(HintText) || (!_showingHint && !string.IsNullOrEmpty(base.Text) && base.Text != HintText))
            {
                return;
            }

            if (!_showingHint)
            {
                _textColor = ForeColor == HintColor ? SystemColors.WindowText : ForeColor;
            }

            _showingHint = true;
            base.Text = HintText;
            base.ForeColor = HintColor;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            if (ForeColor == HintColor)
            {
                base.ForeColor = SystemColors.WindowText;
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            HideHint();
            _textOnEnter = base.Text;
            base.OnGotFocus(e);
            ReadyForFastFill?.Invoke(this, new EventArgs<FastFillInfo>(new FastFillInfo(base.Text)));
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            if (string.IsNullOrEmpty(base.Text))
            {
                DisplayHint();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && LeaveOnEnter && !Multiline)
            {
                e.SuppressKeyPress = true;
                Parent?.SelectNextControl(this, true, true, true, true);
                if (Focused)
                {
                    FindForm()?.SelectNextControl(this, true, true, true, true);
                }
            }
            else if (e.KeyCode == Keys.Escape && ResetTextOnEscape && _textOnEnter != null)
            {
                e.SuppressKeyPress = true;
                base.Text = _textOnEnter;
            }
            base.OnKeyDown(e);
        }

        private void HideHint()
        {
            if (!_showingHint)
            {
                return;
            }

            _showingHint = false;
            base.Text = string.Empty;
            base.ForeColor = _textColor;
        }
    }
}
