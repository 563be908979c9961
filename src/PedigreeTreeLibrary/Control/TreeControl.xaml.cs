using System.Windows;
using System.Windows.Controls;

namespace PedigreeTreeLibrary.Control
{
    /// <summary>
    /// The pedigree chart: the generations of a PedigreeTreeViewModel (its DataContext) as
    /// columns of nodes, the connector lines, and the shared node popup.
    /// </summary>
    public partial class TreeControl : UserControl
    {
        public TreeControl()
        {
            InitializeComponent();
            MainControl = this;
        }

        /// <summary>The chart shown last; nodes place their popups relative to it.</summary>
        public static UIElement MainControl { get; private set; }
    }
}
