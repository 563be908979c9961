/*
 * Pairs a fill-docked hint text box with a small "..." button docked on the right. When the box
 * loses focus holding text other than the last known place name, the control raises PlaceChanged.
 * _placeName is that baseline. It is set both by the focus handler and by PlaceNameString's
 * setter, which writes box and baseline together so that loading by code raises nothing.
 */
using System;
using System.Windows.Forms;
using VELBELIO.Shared.Controls;

namespace VELBELIO.UI.Common
{
    /// <summary>
    /// A place name box with a button beside it that opens the place. Leaving the box with another
    /// name raises PlaceChanged.
    /// </summary>
    public class PlaceNameWithIconControl : UserControl
    {
        public HintTextBox textBox = new HintTextBox { Dock = DockStyle.Fill, LeaveOnEnter = true, ResetTextOnEscape = true, HintText = "Place" };
        public Button button = new Button { Text = "...", Width = 30, Dock = DockStyle.Right, TabStop = false, Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 6.5f) };
        /// <summary>
        /// Starts empty, so leaving an untouched empty box raises nothing.
        /// </summary>
        private string _placeName = string.Empty;

        public PlaceNameWithIconControl()
        {
            Controls.Add(textBox);
            Controls.Add(button);
            Height = textBox.Height;
            textBox.LostFocus += (sender, e) =>
            {
                // The text is compared untrimmed, so added spaces count as a change.
                if (textBox.Text == _placeName)
                {
                    return;
                }

                _placeName = textBox.Text;
                PlaceChanged?.Invoke(this, EventArgs.Empty);
            };
        }

        public event EventHandler PlaceChanged;

        public string PlaceNameString
        {
            get { return _placeName; }
            // Null is stored as empty, matching the initial baseline.
            set { textBox.Text = _placeName = value ?? string.Empty; }
        }
    }
}
