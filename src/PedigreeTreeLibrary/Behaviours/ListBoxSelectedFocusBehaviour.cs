using System.Windows;
using System.Windows.Controls;

using PedigreeTreeLibrary.ViewModel;
using System.Windows.Input;

namespace PedigreeTreeLibrary.Behaviours
{
    /// <summary>
    /// Attached behaviour that moves keyboard focus to the selected person's container in a
    /// ListBox. Its Tag must hold the PedigreeTreeViewModel.
    /// </summary>
    public static class ListBoxSelectedFocusBehaviour
    {
        public static readonly DependencyProperty IsAttachedProperty =
            DependencyProperty.RegisterAttached("IsAttached",
            typeof(bool), typeof(ListBoxSelectedFocusBehaviour), new PropertyMetadata(false,
                OnIsAttachedChanged));

        public static bool GetIsAttached(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsAttachedProperty);
        }

        public static void SetIsAttached(DependencyObject obj, bool value)
        {
            obj.SetValue(IsAttachedProperty, value);
        }

        private static void OnIsAttachedChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            // Acts only when set to true. Tag is read once here, so it must already be set.
            if(e.NewValue != null && (bool)e.NewValue)
            {
                ListBox listBox = o as ListBox;
                if (listBox.Tag != null)
                {
                    (listBox.Tag as PedigreeTreeViewModel).SetSelectedPersonFocus += (person) =>
                    {
                        // ContainerFromItem is null while the item has no generated container.
                        // Focus is then left where it is.
                        DependencyObject obj = listBox.ItemContainerGenerator.ContainerFromItem(person);
                        if (obj != null)
                        {
                            // Both logical and keyboard focus are moved, first to the list box and
                            // then to the item's container.
                            listBox.Focus();
                            Keyboard.Focus(listBox);
                            UIElement element = obj as UIElement;
                            element.Focus();
                            Keyboard.Focus(element);
                        }
                    };
                
                    // Applies the current selection once at attach time. If containers aren't
                    // generated yet, this does nothing.
                    if ((listBox.Tag as PedigreeTreeViewModel).SelectedPerson != null)
                    {
                        DependencyObject obj = listBox.ItemContainerGenerator.ContainerFromItem((listBox.Tag as PedigreeTreeViewModel).SelectedPerson);
                        if (obj != null)
                        {
                            UIElement element = obj as UIElement;
                            element.Focus();
                            Keyboard.Focus(element);
                        }
                    }
                }

                
            }
            
        }
    }
}
