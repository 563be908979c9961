using System;
using System.Drawing;
using System.Windows.Forms;
using MyFamily.Shared;
using MyFamily.Shared.Interfaces;

namespace VELBELIO.Shared.Controls
{
    /// <summary>
    /// A date text box with an icon that shows when the text is not a date. Leaving the box reads the
    /// text: a date that reads becomes Date and raises DateChanged; one that does not keeps the old
    /// Date, shows the icon with the error as its tool tip and raises ErrorStatusUpdated.
    /// </summary>
    public class DateWithIconControl : UserControl
    {
        private readonly HintTextBox _textBox = new HintTextBox { LeaveOnEnter = true, ResetTextOnEscape = true, HintText = "Date" };
        private readonly Label _icon = new Label { Text = "!", ForeColor = Color.White, BackColor = Color.Firebrick, TextAlign = ContentAlignment.MiddleCenter, Width = 16, Dock = DockStyle.Right, Visible = false };
        private readonly ToolTip _toolTip = new ToolTip();
        private IDate _date;
        private string _warning;

        public DateWithIconControl()
        {
            _textBox.Dock = DockStyle.Fill;
            Controls.Add(_textBox);
            Controls.Add(_icon);
            Height = _textBox.Height;
            _textBox.LostFocus += (sender, e) => ReadDate();
        }

        public event EventHandler DateChanged;

        public event EventHandler<EventArgs<DateParseError>> ErrorStatusUpdated;

        /// <summary>The date shown; setting it clears any error.</summary>
        public IDate Date
        {
            get { return _date; }
            set
            {
                _date = value;
                _textBox.Text = value?.ToString() ?? string.Empty;
                ShowError(DateParseError.None);
            }
        }

        public string DateString
        {
            get { return _textBox.Text; }
            set { _textBox.Text = value; }
        }

        public IPerson Person { get; set; }

        public FactTypeID FactTypeID { get; set; }

        /// <summary>The error the text shows now, or null.</summary>
        public DateParseError? NonCriticalParseError { get; set; }

        public bool AlwaysShowIcon { get; set; }

        /// <summary>A warning about a date that reads but is unlikely, shown on the icon; null hides it.</summary>
        public string Warning
        {
            get { return _warning; }
            set
            {
                _warning = value;
                _icon.Visible = AlwaysShowIcon || value != null;
                _icon.BackColor = Color.Gold;
                _toolTip.SetToolTip(_icon, value);
            }
        }

        public bool ReplaceNewLineWithSpaceOnPaste { get; set; }

        public void Clear()
        {
            Date = null;
        }

        private void ReadDate()
        {
            IDate date;
            DateParseError error = MyFamily.Shared.Date.TryParse(_textBox.Text, out date);
            bool hadError = NonCriticalParseError != null;
            ShowError(error);
            if (error != DateParseError.None)
            {
                ErrorStatusUpdated?.Invoke(this, new EventArgs<DateParseError>(error));
                return;
            }
            if (hadError)
            {
                ErrorStatusUpdated?.Invoke(this, new EventArgs<DateParseError>(error));
            }

            if (date?.ToString() == _date?.ToString())
            {
                return;
            }

            _date = date;
            _textBox.Text = date?.ToString() ?? string.Empty;
            DateChanged?.Invoke(this, EventArgs.Empty);
        }

        private void ShowError(DateParseError error)
        {
            NonCriticalParseError = error == DateParseError.None ? (DateParseError?)null : error;
            _warning = null;
            _icon.Visible = AlwaysShowIcon || error != DateParseError.None;
            _icon.BackColor = Color.Firebrick;
            _toolTip.SetToolTip(_icon, error == DateParseError.None ? null : "\"" + _textBox.Text + "\" is not a date. Write it as 3 Mar 1901, Mar 1901 or 1901.");
        }
    }
}
