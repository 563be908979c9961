/*
 * Wraps a hint text box and a small gold "!" label docked on its right. The name is read only when
 * the box loses focus, and the trimmed text is compared with the current PersonName's text. A
 * difference replaces PersonName with a new name object, or with null when the text is empty. The
 * control then raises NameChanged, or NameIsEmpty when the text is empty and empty names are not
 * allowed; even then PersonName is already null. Setting PersonName or PersonNameString writes the
 * box without raising events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MyFamily.Shared;
using MyFamily.Shared.Interfaces;
using VELBELIO.Shared.Controls;

namespace VELBELIO.UI.Common
{
    /// <summary>
    /// A person's name box with a warning icon. Leaving it with another name sets PersonName and
    /// raises NameChanged; leaving it empty raises NameIsEmpty when empty names are not allowed.
    /// </summary>
    public class PersonNameWithIconControl : UserControl
    {
        /// <summary>
        /// Only the Warning setter changes this visibility, so AlwaysShowIcon has an effect only
        /// once Warning is assigned.
        /// </summary>
        private readonly Label _icon = new Label { Text = "!", ForeColor = Color.Black, BackColor = Color.Gold, TextAlign = ContentAlignment.MiddleCenter, Width = 16, Dock = DockStyle.Right, Visible = false };
        private readonly ToolTip _toolTip = new ToolTip();
        private IPersonName _personName;
        private string _warning;

        public PersonNameWithIconControl()
        {
            FastFillBox.Dock = DockStyle.Fill;
            // The fill-docked box is added first, so it is laid out last and takes the width the
            // right-docked icon leaves.
            Controls.Add(FastFillBox);
            Controls.Add(_icon);
            Height = FastFillBox.Height;
            FastFillBox.LostFocus += (sender, e) => ReadName();
        }

        public HintTextBox FastFillBox { get; } = new HintTextBox { LeaveOnEnter = true, ResetTextOnEscape = true, HintText = "Name", AutoCompleteMode = AutoCompleteMode.Append, AutoCompleteSource = AutoCompleteSource.CustomSource };

        public event EventHandler NameChanged;

        public event EventHandler NameIsEmpty;

        public IPerson Person { get; set; }

        public IPersonName PersonName
        {
            get { return _personName; }
            set
            {
                _personName = value;
                // A null name shows an empty box, which matches the empty-text comparison in
                // ReadName.
                FastFillBox.Text = value?.Text ?? string.Empty;
            }
        }

        public string PersonNameString
        {
            // Works on the box text directly and leaves PersonName unchanged until the box next
            // loses focus.
            get { return FastFillBox.Text; }
            set { FastFillBox.Text = value; }
        }

        public bool AllowEmptyName { get; set; }

        public bool AlwaysShowIcon { get; set; }

        public bool AutoShowErrorDialog { get; set; }

        public bool PublishNameChangedOnError { get; set; }

        /// <summary>The box makes no extra name facts of its own.</summary>
        public bool AutoFixesCreated
        {
            get
            {
                return false;
            }
        }

        public IFact LastFactCreated
        {
            get
            {
                return null;
            }
        }

        public bool ParentDisposed { get; set; }

        /// <summary>A warning about the name, shown on the icon; null hides it.</summary>
        public string Warning
        {
            get { return _warning; }
            set
            {
                _warning = value;
                // With AlwaysShowIcon set, the icon stays visible even when the warning is null.
                _icon.Visible = AlwaysShowIcon || value != null;
                _toolTip.SetToolTip(_icon, value);
            }
        }

        private void ReadName()
        {
            string text = FastFillBox.Text.Trim();
            // For example, a box holding " Ann " and a name "Ann" compare equal after trimming, so
            // nothing is raised. Once ParentDisposed is set, focus loss is ignored.
            if (ParentDisposed || text == (_personName?.Text ?? string.Empty))
            {
                return;
            }

            // Empty text becomes null rather than an empty name object.
            _personName = text.Length == 0 ? null : new PersonName(text);
            if (_personName == null && !AllowEmptyName)
            {
                NameIsEmpty?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                NameChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
