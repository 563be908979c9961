// Stand-in for the host program (not part of this module): starts the main window.
using System;
using System.Windows.Forms;

namespace VELBELIO.Shell
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new ShellForm());
        }
    }
}
