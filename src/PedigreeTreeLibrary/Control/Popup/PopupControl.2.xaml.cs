using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using VELBELIO.People.Collection.Views.PeopleCollectionPedigreeView.PedigreeControl.Control;
using PedigreeTreeLibrary.ViewModel;
using PedigreeTreeLibrary.ViewModel.PopupData;
using PedigreeTreeLibrary.ViewModel.PopupData.GroupColor;

namespace PedigreeTreeLibrary.Control.Popup;

public partial class PopupControl : UserControl
{
    private PopupVM _vm;
    private double _popupHeight;

    /// <summary>
    /// The changed callback subscribes to the new owner's mouse moves. A null owner is ignored.
    /// </summary>
    public static readonly DependencyProperty OwnerControlProperty = DependencyProperty.Register
        (
            name: nameof(OwnerControl),
            propertyType: typeof(FrameworkElement),
            ownerType: typeof(FrameworkElement),
            typeMetadata: new PropertyMetadata(OnOwnerControlChanged)
        );

    public PopupControl()
    {
        InitializeComponent();
        DataContextChanged += HintControl_DataContextChanged;
    }

    public FrameworkElement OwnerControl
    {
        get => (FrameworkElement)GetValue(OwnerControlProperty);
        set => SetValue(OwnerControlProperty, value);
    }

    private static void OnOwnerControlChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
    {
        if (e.NewValue == null)
            return;

        (o as PopupControl)?.RegistrationOwnerEvents();
    }

    private void RegistrationOwnerEvents()
    {
        // Removing the handler before adding it keeps a repeated assignment of the same owner from
        // closing the popup twice per move.
        OwnerControl.MouseMove -= OnOwnerControlMouseMove;
        OwnerControl.MouseMove += OnOwnerControlMouseMove;
    }

    /// <summary>
    /// Any move that reaches the owner unhandled closes the popup. That is why the popup's own move
    /// handlers set Handled.
    /// </summary>
    private void OnOwnerControlMouseMove(object sender, MouseEventArgs e)
    {
        _vm.ClosePopup();
    }

    private void HintControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        // Detaches the previous view model so its open and close callbacks stop reaching this
        // control.
        if (e.OldValue is PopupVM old)
            old.OnStaysOpenEvent = null;

        _vm = DataContext as PopupVM;

        if (_vm != null)
            _vm.OnStaysOpenEvent = OnStaysOpenEvent;
    }

    private void ToolTipMouseMove(object sender, MouseEventArgs e)
    {
        // Moving over the message border changes nothing.
        if (e.OriginalSource is Border original && original == borderToolTipMessage)
        {
            e.Handled = true;
            return;
        }

        // When the pointer leaves the group rectangles while a group popup is shown, the popup
        // goes back to the person info and the highlighted group is cleared.
        if (!(e.OriginalSource is Rectangle) && _vm.Data is PopupGroupData)
        {
            _vm.Data = DataBuilder.Create(_vm.Node, PopupType.Info);
            baseNodeControl.SelectedGroup = null;
        }

        e.Handled = true;
    }

    private void HintOnMouseMove(object sender, MouseEventArgs e)
    {
        if (!(_vm.Data is PopupHintData))
            _vm.Data = DataBuilder.Create(_vm.Node, PopupType.Hint);

        e.Handled = true;
    }

    private void FamilySearchOnMouseMove(object sender, MouseEventArgs e)
    {
        if (!(_vm.Data is PopupFamilySearchData))
            _vm.Data = DataBuilder.Create(_vm.Node, PopupType.FamilySearch);

        e.Handled = true;
    }

    private void ToolTipMouseLeave(object sender, MouseEventArgs e)
    {
        baseNodeControl.SelectedGroup = null;
        _vm.ClosePopup();
    }


    private void ToolTipMessageMouseMove(object sender, MouseEventArgs e)
    {
        // A user feedback message stays open while the pointer is over it. Any other message
        // closes the popup.
        if (!_vm.Data.IsUserFeedback)
            _vm.ClosePopup();

        e.Handled = true;
    }

    private void GroupItemMouseMove(object sender, MouseEventArgs e)
    {
        // While already in group mode only the selected colour changes, and the same data object
        // is kept. From the info popup it switches to group data.
        if (_vm.Data is PopupGroupData groupData)
        {
            var groupItem = (sender as Rectangle)?.DataContext as PersonGroupItem;
            groupData.SelectedColor = groupItem;
        }
        else if (_vm.Data is PopupInfoData)
        {
            var groupItem = (sender as Rectangle)?.DataContext as PersonGroupItem;
            _vm.Data = DataBuilder.Create(_vm.Node, PopupType.Group, groupItem);
            _vm.Data.SelectedColor = groupItem;
        }
    }

    private void content_MouseDown(object sender, MouseButtonEventArgs e)
    {
        _vm.ClosePopup();
        e.Handled = true;
    }

    private void PopupSizeChanged(object sender, SizeChangedEventArgs e)
    {
        _popupHeight = content.ActualHeight;

        double canvasH = OwnerControl.ActualHeight;
        double popupH = content.ActualHeight;
        // A negative gap means the popup's bottom would pass the owner's bottom edge. For example,
        // an owner 600 high, a popup 200 high and Top 450 give -50, so the popup is placed above.
        double gap = canvasH - (popupH + _vm.Top);

        _vm.PlacementTop = gap < 0;
    }

    private void OnStaysOpenEvent(bool isOpen)
    {
        if (isOpen)
        {
            double canvasH = OwnerControl.ActualHeight;
            // Uses the height cached by the last size change instead of the content's current
            // ActualHeight.
            double popupH = _popupHeight;
            double gap = canvasH - (popupH + _vm.Top);

            _vm.PlacementTop = gap < 0;
        }
    }

    private void InvokePersonActionClick(object sender, RoutedEventArgs e)
    {
        _vm.TreeViewModel.OnInvokePersonAction(new Tuple<PopupType, Person>(_vm.Data.Type, _vm.Node));
    }

    private void ImageOnMouseDownEvent(object sender, MouseEventArgs e)
    {
        _vm.ClosePopup();
    }
}
