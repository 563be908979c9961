/*
 * Hosts a WPF PopupControl inside a Windows Forms ElementHost so forms code can place, size and
 * show the popup like an ordinary control. Layout properties forward to the host, while Person,
 * Data and HintService forward to the PopupVM that is the view's data context. Setting IsOpen
 * keeps z-order, visibility and the view model's open state in step, and the host's height follows
 * the WPF content size. The implicit conversion lets an instance be passed wherever a Control is
 * expected, such as a Controls collection.
 */
using System.Drawing;
using System.Windows;
using System.Windows.Forms.Integration;
using MyFamily.Shared.Interfaces;
using PedigreeTreeLibrary.Control.Popup;
using PedigreeTreeLibrary.ViewModel;
using PedigreeTreeLibrary.ViewModel.PopupData;
using WinControl = System.Windows.Forms.Control;

namespace VELBELIO.People.Collection
{
    /// <summary>
    /// Adapter around the FamilySearchHoverPanelWpf that enables  windows forms
    /// to use WPF controls. 
    /// Not all Control Setters are implemented.
    /// </summary>
    public class FamilySearchHoverPanelWpf : IPopupVisibilityManager
    {
        public const int DefaultWidth = 230;

        private readonly ElementHost _elementHost;
        private readonly PopupControl _view;
        private readonly PopupVM _vm;

        // An implicit conversion operator
        public static implicit operator WinControl(FamilySearchHoverPanelWpf familySearchHoverPanelBase)
        {
            // A null wrapper converts to a null control instead of throwing.
            return familySearchHoverPanelBase?.ToControl();
        }

        public string Name
        {
            get { return ToControl().Name; }
            set { ToControl().Name = value; }
        }

        public virtual bool Visible
        {
            get { return ToControl().Visible; }
            set
            {
                ToControl().Visible = value;
            }
        }

        public Color BackColor
        {
            get { return ToControl().BackColor; }
            set { ToControl().BackColor = value; }
        }

        public System.Drawing.Point Location
        {
            get { return ToControl().Location; }
            set { ToControl().Location = value; }
        }

        public System.Windows.Forms.Padding Margin
        {
            get { return ToControl().Margin; }
            set { ToControl().Margin = value; }
        }

        public IPerson Person
        {
            get { return _vm.Person; }
            set { _vm.Person = value; }
        }

        /// <summary>
        /// Plain stored flag, not forwarded to the host or the view model.
        /// </summary>
        public bool Connected { get; set; }

        public IPopupData Data
        {
            get { return _vm.Data; }
            set { _vm.Data = value; }
        }

        public VELBELIO.Shared.Services.IHintService HintService
        {
            get { return _vm.HintService; }
            set { _vm.HintService = value; }
        }

        public bool IsOpen
        {
            get { return _vm.IsOpen; }
            set
            {
                // Opening brings the host to the front before showing it; closing hides it and
                // then sends it back; the view model is updated last through its interface.
                if (value)
                {
                    BringToFront();
                }

                Visible = value;

                if (!value)
                {
                    SendToBack();
                }

                ((IPopupVisibilityManager) _vm).IsOpen = value;
            }
        }

        public int Width
        {
            get { return ToControl().Width; }
            set
            {
                ToControl().Width = value;
                // Width is kept in the view model as well as on the host.
                _vm.Width = value;
            }
        }

        public FamilySearchHoverPanelWpf(IPopupActionHandler popupActionHandler)
        {
            _elementHost = new ElementHost();
            _view = new PopupControl();
            _view.Visibility = Visibility.Visible;

            // The view model receives this wrapper at construction, then is initialized before its
            // handler and open state are set; IsOpen is set on the view model directly, so the
            // host's visibility is not changed here.
            _vm = new PopupVM(this);
            _vm.Initialize();
            _vm.PopupActionHandler = popupActionHandler;
            _vm.IsOpen = true;

            _view.DataContext = _vm;
            _elementHost.Child = _view;

            _view.ContentSizeChanged += ViewOnContentSizeChanged;
        }

        private void ViewOnContentSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The WPF height is truncated to whole pixels, so 152.7 becomes 152.
            ToControl().Height = (int) e.NewSize.Height;
        }

        /// <summary>
        /// Single accessor for the hosted control used by every forwarding member.
        /// </summary>
        protected WinControl ToControl()
        {
            return _elementHost;
        }

        public void BringToFront()
        {
            ToControl().BringToFront();
        }

        public void SendToBack()
        {
            ToControl().SendToBack();
        }
    }
}
