/*
 * Puts a hint text box, filling the control, beside a narrow button docked at the right that
 * starts hidden, and re-raises the button's clicks as IconClicked with this control as sender.
 * IconEnabled shows or hides the button. AlwaysShowIcon keeps it shown, but only when IconEnabled
 * is next set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VELBELIO.Shared.Controls
{
    /// <summary>A text box that can be locked, with an icon (a lightning bolt) that the user clicks to unlock it.</summary>
    public class ReadOnlyTextBoxWithIconControl : UserControl
    {
        public HintTextBox textBox = new HintTextBox { Dock = DockStyle.Fill };
        private readonly Button _icon = new Button { Text = "\u03DF", Width = 22, Dock = DockStyle.Right, TabStop = false, Visible = false, Font = new Font(FontFamily.GenericSansSerif, 6.5f) };

        public ReadOnlyTextBoxWithIconControl()
        {
            Controls.Add(textBox);
            Controls.Add(_icon);
            // Sizes the control to the text box's height so it adds no space around it.
            Height = textBox.Height;
            _icon.Click += (sender, e) => IconClicked?.Invoke(this, e);
        }

        public event EventHandler IconClicked;

        public bool IconEnabled
        {
            get { return _icon.Visible; }
            // Assigning false still leaves the button shown while AlwaysShowIcon is true. The
            // getter reads Visible, which WinForms reports as false while the control is not on
            // screen.
            set { _icon.Visible = value || AlwaysShowIcon; }
        }

        public bool IsReadOnly
        {
            get { return textBox.ReadOnly; }
            set { textBox.ReadOnly = value; }
        }

        public bool AlwaysShowIcon { get; set; }

        public string TextString
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }
    }
}
