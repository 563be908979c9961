/*
 * Applies theme colors from the shared settings to a user control with two labels, replacing the
 * designer's dark gray; SetupColors must follow InitializeComponent, which creates the labels.
 */
using System.ComponentModel;
using System.Windows.Forms;
using VELBELIO.Shared;

namespace VELBELIO.People.Collection
{
    [ToolboxItem(false)]
    public partial class NoNoteControl : UserControl
    {
        public NoNoteControl()
        {
            InitializeComponent();
            SetupColors();
        }

        private void SetupColors()
        {
            BackColor = Shared.Settings.Default.ControlLightColor;
            lblNoNoteTitle.ForeColor = Shared.Settings.Default.ControlTextSoft;
            lblNoSource.ForeColor = Shared.Settings.Default.ControlTextSoft;
        }
    }
}
