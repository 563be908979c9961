using System;
using System.Windows.Forms;

namespace VELBELIO.UI.Common
{
    /// <summary>A keystroke that no control handled, offered to the views that subscribe.</summary>
    public class ProcessCmdKeyEventArgs : EventArgs
    {
        public ProcessCmdKeyEventArgs(Keys keyData)
        {
            KeyData = keyData;
        }

        public Keys KeyData { get; }

        public bool Handled { get; set; }
    }
}
