using System.Windows.Controls;

namespace VELBELIO.People.Collection
{
    /// <summary>
    /// Interaction logic for FiltersControl.xaml
    /// </summary>
    public partial class FiltersControl: UserControl 
    {
        /// <summary>
        /// Hosts the saved-lists combo box. There is no logic beyond loading the markup.
        /// </summary>
        public FiltersControl()
        {
            InitializeComponent();
        }
    }
}
