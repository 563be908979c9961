/*
 * Code-behind for the popup shown over a tree node. Its DataContext is expected to be a PopupVM,
 * and most handlers use `_vm` without a null check. Mouse events inside the popup swap the view
 * model's Data between info, group and hint views, each built with DataBuilder.Create, or close
 * the popup. Mouse movement over OwnerControl closes it. The control also decides whether the
 * popup is placed above its anchor by comparing its bottom edge with the owner's height. It caches
 * the last content height in `_popupHeight` so OnStaysOpenEvent can reuse it.
 */
using PedigreeTreeLibrary.Control;
using System.Windows;
using System.Windows.Input;
using System.Windows.Shapes;
using UserControl = System.Windows.Controls.UserControl;  using VELBELIO.People.Collection.Views.PeopleCollectionPedigreeView.PedigreeControl.Control;
using VELBELIO.Data;
using VELBELIO.Shared.Services;
using PedigreeTreeLibrary.ViewModel;
using PedigreeTreeLibrary.ViewModel.PopupData;
using PedigreeTreeLibrary.ViewModel.PopupData.GroupColor;

namespace PedigreeTreeLibrary.Control.Popup
{
    public partial class PopupControl : UserControl
    {
        public static readonly RoutedEvent ContentSizeChangedEvent =
            EventManager.RegisterRoutedEvent("ContentSizeChanged",
            RoutingStrategy.Direct, typeof(SizeChangedEventHandler), typeof(PopupControl));

        /// <summary>
        /// Handlers added through this event actually subscribe to the control's SizeChangedEvent,
        /// which DataPopupSizeChanged raises again from this control.
        /// </summary>
        public event SizeChangedEventHandler ContentSizeChanged
        {
            add
            {
                AddHandler(SizeChangedEvent, value);
            }
            remove { RemoveHandler(SizeChangedEvent, value); }
        }

        public static readonly DependencyProperty SelectPersonCommandProperty =
            DependencyProperty.Register("SelectPersonCommand", typeof(ICommand), typeof(PopupControl));

        public ICommand SelectPersonCommand
        {
            get => (ICommand)GetValue(SelectPersonCommandProperty);
            set => SetValue(SelectPersonCommandProperty, value);
        }

        public static readonly DependencyProperty OwnerControlProperty =
         DependencyProperty.Register("OwnerControl", typeof(FrameworkElement), typeof(FrameworkElement),
          new PropertyMetadata(OnOwnerControlChanged));

        public PopupControl()
        {
            InitializeComponent();
            DataContextChanged += PopupControl_DataContextChanged;
        }

        public FrameworkElement OwnerControl
        {
            get => (FrameworkElement)GetValue(OwnerControlProperty);
            set => SetValue(OwnerControlProperty, value);
        }

        private PopupVM _vm;

        /// <summary>
        /// Callback for OwnerControl changes. It hooks the mouse handler only when a non-null owner
        /// is set.
        /// </summary>
        private static void OnOwnerControlChanged(DependencyObject o, DependencyPropertyChangedEventArgs e) {
            if (e.NewValue != null)
            {
                (o as PopupControl)?.RegistrationOwnerEvents();
            }
        }

        private void RegistrationOwnerEvents()
        {
            // Removing the handler before adding it keeps a single subscription when the same
            // owner is set more than once.
            OwnerControl.MouseMove -= OnOwnerControlMouseMove;
            OwnerControl.MouseMove += OnOwnerControlMouseMove;
        }

        /// <summary>
        /// Any mouse move reaching the owner's ordinary handler closes the popup. Handlers in this
        /// popup mark their events handled, so ancestors' normally attached MouseMove handlers skip
        /// those events.
        /// </summary>
        private void OnOwnerControlMouseMove(object sender, MouseEventArgs e)
        {
            _vm.ClosePopup();
        }

        private void PopupControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Detaches the callback from the previous view model so only the current one calls
            // back into this control. `_vm` becomes null if the new DataContext is not a PopupVM.
            if (e.OldValue is PopupVM oldPopup)
            {
                oldPopup.OnStaysOpenEvent = null;
            }
            _vm = DataContext as PopupVM;
            if (_vm != null)
            {
                _vm.OnStaysOpenEvent = OnStaysOpenEvent;
            }
        }

        /// <summary>
        /// Moves over the message border are only swallowed. Moves over anything except a Rectangle
        /// (the group color swatches) revert a group view back to info data and clear the selected
        /// group.
        /// </summary>
        private void ToolTipMouseMove(object sender, MouseEventArgs e)
        {
            if ((e.OriginalSource as System.Windows.Controls.Border) != null &&
                (e.OriginalSource as System.Windows.Controls.Border) == borderToolTipMessage)
            {
                e.Handled = true;
                return;
            }

            if (!(e.OriginalSource is Rectangle) &&
                _vm.Data is PopupGroupData)
            {
                _vm.Data = DataBuilder.Create(_vm.Node, PopupType.Info);
                baseNodeControl.SelectedGroup = null;
            }
            e.Handled = true;
        }

        private void HintOnMouseMove(object sender, RoutedEventArgs e)
        {
            // The hovered element's Name is matched against enum names: Ancestry and Findmypast
            // come from HintProvider, FamilySearch from PopupType. An unmatched name leaves Data
            // unchanged, but the event is still marked handled.
            var type = ((FrameworkElement) e.Source).Name;
            if (type == HintProvider.Ancestry.ToString())
            {
                _vm.Data = DataBuilder.Create(_vm.Node, PopupType.Hint);
            }
            else if (type == PopupType.FamilySearch.ToString())
            {
                _vm.Data = DataBuilder.Create(_vm.Node, PopupType.FamilySearch);
            }
            else if (type == HintProvider.Findmypast.ToString())
            {
                _vm.Data = DataBuilder.Create(_vm.Node, PopupType.Findmypast);
            }
            e.Handled = true;
        }

        private void ToolTipMouseLeave(object sender, MouseEventArgs e)
        {
            baseNodeControl.SelectedGroup = null;
            _vm.ClosePopup();
        }

        private void ToolTipMessageMouseMove(object sender, MouseEventArgs e)
        {
            // User-feedback messages stay open when the mouse moves over them; any other message
            // closes the popup.
            if (!_vm.Data.IsUserFeedback)
            {
                _vm.ClosePopup();
            }
            e.Handled = true;
        }

        private void GroupItemMouseMove(object sender, MouseEventArgs e)
        {
            // If the group view is already shown, only the highlighted swatch changes. From the
            // info view, group data is built for the hovered swatch. Any other data type is
            // ignored.
            if (_vm.Data is PopupGroupData groupData)
            {
                var colorItem = (sender as Rectangle)?.DataContext as PersonGroupItem;
                groupData.SelectedColor = colorItem;
            }
            else if (_vm.Data is PopupInfoData)
            {
                var colorItem = (sender as Rectangle)?.DataContext as PersonGroupItem;
                _vm.Data = DataBuilder.Create(
                    _vm.Node,
                    PopupType.Group,
                    colorItem);
            }
        }

        private void content_MouseDown(object sender, MouseButtonEventArgs e)
        {
            _vm.ClosePopup();
            e.Handled = true;
        }

        private double _popupHeight;
        private void PopupSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Cached for OnStaysOpenEvent, which has no size arguments to read. For example, with
            // an owner height of 600, Top 450 and content height 200: 600 - 650 = -50 is below
            // zero, so PlacementTop becomes true.
            _popupHeight = content.ActualHeight;
            if (OwnerControl == null)
            {
                return;
            }
            var tempHeight = OwnerControl.ActualHeight -
                             (content.ActualHeight + _vm.Top);
            _vm.PlacementTop = tempHeight < 0;
        }

        private void DataPopupSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Re-raises the inner content's size-change arguments as this control's
            // SizeChangedEvent, which is what ContentSizeChanged subscribers receive.
            e.RoutedEvent = SizeChangedEvent;
            RaiseEvent(e);
        }

        /// <summary>
        /// Runs the same placement test as PopupSizeChanged, using the cached height. A false
        /// argument changes nothing.
        /// </summary>
        private void OnStaysOpenEvent(bool isOpen)
        {
            if (isOpen)
            {
                if (OwnerControl == null)
                {
                    return;
                }
                var tempHeight = OwnerControl.ActualHeight -
                                 (_popupHeight + _vm.Top);
                _vm.PlacementTop = tempHeight < 0;
            }
        }

        private void InvokePersonActionClick(object sender, RoutedEventArgs e)
        {
            // The action runs only if the handler allows FamilySearch hints or the person is an
            // IFamilySearchPerson with a non-empty Id.
            var isFamilySearchSite = _vm?.Person is IFamilySearchPerson p &&
                                    !string.IsNullOrEmpty(p.Id);
            if (_vm?.PopupActionHandler?.CanOpenFSHints == true ||
                isFamilySearchSite)
            {
                _vm?.PersonAction();
            }
        }

        private void InvokePersonActionAncestryClick(object sender, RoutedEventArgs e)
        {
            // Unlike InvokePersonActionClick, this runs with no precondition.
            _vm?.PersonAction();
        }

        private void HistoricalRecords_OnClick(object sender, RoutedEventArgs e)
        {
            _vm.ViewHistoricalRecords();
        }

        private void ImageOnMouseDownEvent(object sender, RoutedEventArgs e)
        {
            _vm.ClosePopup();
        }
    }
}
