using System;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using PedigreeTreeLibrary.ViewModel;
using PedigreeTreeLibrary.ViewModel.PopupData;
using PedigreeTreeLibrary.ViewModel.PopupData.GroupColor;
using Point = System.Windows.Point;

namespace PedigreeTreeLibrary.Control;

public partial class TreeNodeControl : UserControl
{
    public TreeNodeControl()
    {
        InitializeComponent();
        DataContextChanged += TreeNodeControl_DataContextChanged;
    }

    /// <summary>
    /// Unhooks the old Person so an add request from it no longer reaches this control, then routes
    /// the new Person's requests here.
    /// </summary>
    private void TreeNodeControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        if (e.OldValue is Person old)
            old.AddPerson = null;

        if (e.NewValue is Person n)
            n.AddPerson = OnAddPerson;
    }

    private Person Person => DataContext as Person;

    private void OnAddPerson()
    {
        // Both arguments are null because AddClick reads neither.
        AddClick(null, null);
    }

    /// <summary>
    /// While the popup is shown this node is hidden completely; it becomes visible again when the
    /// popup reports false.
    /// </summary>
    private void Instance_OnStaysOpenEvent(bool popupShow)
    {
        Opacity = popupShow ? 0 : 1;
    }

    private void OpenPopup(PopupType type, params object[] args)
    {
        // Mouse moves fire repeatedly, so an already open popup is left alone instead of being
        // reopened or switched to another type.
        if (PopupVM.Instance.IsOpen)
            return;

        var point = this.TranslatePoint(new Point(0, 0), TreeControl.MainControl);

        PopupVM.Instance.OnHiddeNode = Instance_OnStaysOpenEvent;

        // Nodes 30 px tall or less get the small popup layout.
        PopupVM.Instance.PersonLayout = baseNodeControl.ActualHeight > 30 ? Layout.Normal : Layout.Small;

        PopupVM.Instance.OpenPopup(ActualWidth, point, Person, type, args);
    }

    private void HintOnMouseMove(object sender, MouseEventArgs e)
    {
        OpenPopup(PopupType.Hint, null);
        // Marking the move handled keeps ancestor MouseMove handlers, such as the owner's close
        // handler, from running for this move.
        e.Handled = true;
    }

    private void FamilySearchOnMouseMove(object sender, MouseEventArgs e)
    {
        OpenPopup(PopupType.FamilySearch, null);
        e.Handled = true;
    }

    private void NodeOnMouseMove(object sender, MouseEventArgs e)
    {
        OpenPopup(PopupType.Info, null);
        e.Handled = true;
    }

    private void GroupItemMouseMove(object sender, MouseEventArgs e)
    {
        var groupItem = (sender as System.Windows.Shapes.Rectangle)?.DataContext as PersonGroupItem;

        OpenPopup(PopupType.Group, groupItem);

        e.Handled = true;
    }

    private Rectangle GetNodeRectangle()
    {
        var point = this.TranslatePoint(new Point(0, 0), TreeControl.MainControl);

        // Widens the box 2 px to the left and 4 px to the right, with coordinates truncated to
        // int. For example, a 120x40 node at (100.7, 50) gives (98, 50, 126, 40).
        return new Rectangle((int)point.X - 2, (int)point.Y, (int)ActualWidth + 6, (int)ActualHeight);
    }

    private void AddClick(object sender, RoutedEventArgs e)
    {
        var data = new Tuple<Rectangle, Person>(GetNodeRectangle(), Person);
        PopupVM.Instance.TreeViewModel.OnAddPerson(data);
    }
}
