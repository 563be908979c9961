/*
 * Code-behind for a WPF control that loads its XAML and registers two Boolean dependency
 * properties for markup to set or bind; nothing in this code reads them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace VELBELIO.People.Collection
{
    /// <summary>
    /// Interaction logic for SavedListsCombobox.xaml
    /// </summary>
    public partial class SavedListsCombobox
    {
        /// <summary>
        /// Bindings and styles call GetValue/SetValue directly, so any logic added to this wrapper
        /// would be bypassed.
        /// </summary>
        public Boolean EnableFirstItemButton
        {
            get { return (Boolean)GetValue(EnableFirstItemButtonProperty); }
            set { SetValue(EnableFirstItemButtonProperty, value); }
        }

        /// <summary>
        /// Defaults to true when not set.
        /// </summary>
        public static readonly DependencyProperty EnableFirstItemButtonProperty =
            DependencyProperty.Register("EnableFirstItemButton", typeof(Boolean),
              typeof(SavedListsCombobox), new PropertyMetadata(true));

        public Boolean EnableWinFormStyle
        {
            get { return (Boolean)GetValue(EnableWinFormStyleProperty); }
            set { SetValue(EnableWinFormStyleProperty, value); }
        }

        /// <summary>
        /// Defaults to false when not set.
        /// </summary>
        public static readonly DependencyProperty EnableWinFormStyleProperty =
            DependencyProperty.Register("EnableWinFormStyle", typeof(Boolean),
              typeof(SavedListsCombobox), new PropertyMetadata(false));

        public SavedListsCombobox()
        {
            InitializeComponent();
        }
    }
}
