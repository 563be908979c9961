/*
 * Code-behind for one person node in the tree, whose DataContext is expected to be a Person. Mouse
 * moves open the single shared PopupVM.Instance popup with the matching PopupType, positioned
 * relative to TreeControl.MainControl. It links the bound Person's AddPerson delegate to this
 * node, so an add request reports the node's rectangle and person to the tree view model.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Shapes;
using VELBELIO.People.Collection.Views.PeopleCollectionPedigreeView.PedigreeControl.Control;
using VELBELIO.Shared;
using VELBELIO.Shared.Services;
using PedigreeTreeLibrary.ViewModel;

using UserControl = System.Windows.Controls.UserControl;
using PedigreeTreeLibrary.ViewModel.PopupData;
using PedigreeTreeLibrary.ViewModel.PopupData.GroupColor;

namespace PedigreeTreeLibrary.Control
{
    public partial class TreeNodeControl : UserControl
    {
        public TreeNodeControl()
        {
            InitializeComponent();
            DataContextChanged += TreeNodeControl_DataContextChanged;
        }

        /// <summary>
        /// Moves the AddPerson delegate from the old person to the new one, so invoking
        /// Person.AddPerson always targets the node currently displaying that person.
        /// </summary>
        private void TreeNodeControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is Person oldPerson)
            {
                oldPerson.AddPerson = null;
            }
            if (e.NewValue is Person newPerson)
            {
                newPerson.AddPerson = OnAddPerson;
            }
        }

        private Person Person => DataContext as Person;

        private void OnAddPerson()
        {
            // AddClick ignores its arguments, so nulls are enough.
            AddClick(null, null);
        }

        /// <summary>
        /// Set as the popup's OnHideNode callback. It makes this node fully transparent while the
        /// popup is shown and restores it afterwards.
        /// </summary>
        private void Instance_OnHideNode(bool popupShow)
        {
            Opacity = popupShow
                ? 0
                : 1;
        }

        /// <summary>
        /// Does nothing while the popup is already open, so hovering other nodes does not replace
        /// it. Each opening sets OnHideNode to this node's handler. The layout depends on the inner
        /// node height: for example, 28 selects Small and 40 selects WithPhoto.
        /// </summary>
        private void OpenPopup(PopupType type, params object[] args)
        {
            if (!PopupVM.Instance.IsOpen)
            {
                var position =
                    TranslatePoint(new Point(), TreeControl.MainControl);
                PopupVM.Instance.OnHideNode = Instance_OnHideNode;
                PopupVM.Instance.PersonLayout =
                    baseNodeControl.ActualHeight > 30
                    ? Layout.WithPhoto
                    : Layout.Small;
                PopupVM.Instance.OpenPopup(ActualWidth, position, Person, type, args);
            }
        }

        private void HintOnMouseMove(object sender, RoutedEventArgs e)
        {
            var type = ((FrameworkElement)e.Source).Name;
            if (type == HintProvider.Ancestry.ToString())
            {
                // A bare null for a params object[] parameter passes a null array, so args is null
                // here.
                OpenPopup(PopupType.Hint, null);
            }
            else if (type == PopupType.FamilySearch.ToString())
            {
                OpenPopup(PopupType.FamilySearch, null);
            }
            else if (type == HintProvider.Findmypast.ToString())
            {
                OpenPopup(PopupType.Findmypast, null);
            }
            e.Handled = true;
        }

        private void NodeOnMouseMove(object sender, MouseEventArgs e)
        {
            OpenPopup(PopupType.Info, null);
            e.Handled = true;
        }

        private void GroupItemMouseMove(object sender, MouseEventArgs e)
        {
            var colorItem = (sender as Rectangle)?.DataContext as PersonGroupItem;
            OpenPopup(PopupType.Group, colorItem);
            e.Handled = true;
        }

        /// <summary>
        /// The rectangle is widened 2 pixels to the left and 4 to the right, with coordinates
        /// truncated to int. For example, position (100.7, 50.2) with size 120.5 x 40 gives (98,
        /// 50, 126, 40).
        /// </summary>
        private System.Drawing.Rectangle GetNodeRectangle()
        {
            var position =
                TranslatePoint(new Point(), TreeControl.MainControl);
            return new System.Drawing.Rectangle((int)position.X - 2, (int)position.Y,
                (int)ActualWidth + 6, (int)ActualHeight);
        }

        private void AddClick(object sender, RoutedEventArgs e)
        {
            // Person is null if the DataContext is not a Person.
            PopupVM.Instance.TreeViewModel.OnAddPerson(new Tuple<System.Drawing.Rectangle, Person>(GetNodeRectangle(), Person));
        }

        public bool CanShowPopup()
        {
            return baseNodeControl.CanShowPopup();
        }
    }
}
