/*
 * Moves keyboard focus onto a person's item in a ListBox. Setting IsAttached to true on a ListBox
 * whose Tag holds a PedigreeTreeViewModel subscribes to that view model's SetSelectedPersonFocus
 * event. The event's handler focuses the list box and then the person's item container. Attaching
 * also focuses the container of the current SelectedPerson once.
 */
using PedigreeTreeLibrary.Behaviours;
using PedigreeTreeLibrary.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PedigreeTreeLibrary.Behaviours
{
    public static class ListBoxSelectedFocusBehaviour
    {
        #region IsAttached

        public static readonly DependencyProperty IsAttachedProperty =
            DependencyProperty.RegisterAttached("IsAttached", typeof(bool), typeof(ListBoxSelectedFocusBehaviour), new PropertyMetadata(false, OnIsAttachedChanged));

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
            // A false or null value does nothing; the view model comes from Tag, not DataContext,
            // and without one nothing is hooked.
            if (e.NewValue == null || (bool)e.NewValue == false)
            {
                return;
            }

            ListBox listBox = o as ListBox;
            if (listBox.Tag == null)
            {
                return;
            }
            (listBox.Tag as PedigreeTreeViewModel).SetSelectedPersonFocus += (person) =>
            {
                // With no container, as for a person not in the list or not yet generated, focus
                // does not change.
                DependencyObject selectedPersonItem = listBox.ItemContainerGenerator.ContainerFromItem(person);
                if (selectedPersonItem != null)
                {
                    listBox.Focus();
                    Keyboard.Focus(listBox);

                    var uiObject = selectedPersonItem as UIElement;

                    uiObject.Focus();
                    Keyboard.Focus(uiObject);
                }
            };

            if ((listBox.Tag as PedigreeTreeViewModel).SelectedPerson != null)
            {
                DependencyObject selectedPersonItem = listBox.ItemContainerGenerator.ContainerFromItem((listBox.Tag as PedigreeTreeViewModel).SelectedPerson);
                if (selectedPersonItem != null)
                {
                    var uiObject = selectedPersonItem as UIElement;
                    uiObject.Focus();
                    Keyboard.Focus(uiObject);
                }
            }
        }
        #endregion
    }
}
