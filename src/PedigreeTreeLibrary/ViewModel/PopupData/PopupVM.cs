/*
 * Drives the pedigree tree's person popup: its position, width, person and content data, a delayed
 * opening, and commands routed back to the tree view model or an action handler. OpenPopup fills
 * in the state and starts a 300 ms timer. The tick opens the popup only if the mouse still rests
 * on a tree node that allows it. Initialize must run before the timer can do anything. Shutdown
 * detaches the timer and clears the references until Initialize is called again.
 */
using VELBELIO.Data;
using VELBELIO.Shared.Services;
using VELBELIO.Shared.ViewModels;
using MyFamily.Shared.Interfaces;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace PedigreeTreeLibrary.ViewModel.PopupData
{
    public class PopupVM : ViewModelBase, IPopupVisibilityManager
    {
        /// <summary>
        /// Lazily created shared instance made with the parameterless constructor, so it has no
        /// injected visibility manager. The public constructors still allow separate instances.
        /// </summary>
        private static readonly Lazy<PopupVM> _instance = new Lazy<PopupVM>(() => new PopupVM());

        public static PopupVM Instance { get => _instance.Value; }
        public IPopupActionHandler PopupActionHandler { get; set; }
        public PedigreeTreeViewModel TreeViewModel { get; set; }

        /// <summary>
        /// Both callbacks get the new open state each time the explicit IsOpen setter runs.
        /// Shutdown sets them to null.
        /// </summary>
        public Action<bool> OnHideNode;
        public Action<bool> OnStaysOpenEvent;

        private bool _isShutdown = false;

        /// <summary>
        /// When this manager is set, the public IsOpen setter sends every change to it instead of
        /// updating this object.
        /// </summary>
        private readonly IPopupVisibilityManager _popupVisibilityManager;

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="popupVisibilityManager"></param>
        public PopupVM(IPopupVisibilityManager popupVisibilityManager) : this()
        {
            _popupVisibilityManager = popupVisibilityManager;
        }

        private RelayCommand<Person> _moveRootCommand;
        private RelayCommand<object> _selectPersonCommand;
        /// <summary>
        /// Delay timer between a hover request and the popup appearing. Its Tick handler is
        /// attached only by Initialize.
        /// </summary>
        private DispatcherTimer _displayTimer = new DispatcherTimer();
        private Layout _layoutPerson;
        private double _width = 350;

        public PopupVM()
        {
            _displayTimer.Interval = TimeSpan.FromMilliseconds(300);
        }

        public void Initialize()
        {
            _isShutdown = false;

            // Shutdown removes this handler, so calling Initialize after Shutdown turns delayed
            // opening back on.
            _displayTimer.Tick += TimerDelayShowPopup;
        }

        private void TimerDelayShowPopup(object sender, EventArgs e)
        {
            // The popup may have opened, or Shutdown may have run, during the delay; in either
            // case the popup is not opened here.
            if (!IsOpen && !_isShutdown)
            {
                // Checks what is under the mouse now, so moving off the node during the 300 ms
                // keeps the popup closed.
                if (Mouse.DirectlyOver is not System.Windows.FrameworkElement mouseOver)
                {
                    return;
                }

                var nodeControl = PedigreeControl.UIHelper.FindVisualParent<Control.TreeNodeControl>(mouseOver);
                if (nodeControl == null)
                {
                    return;
                }

                // The node control decides whether its popup is allowed; a false result leaves the
                // popup closed.
                IsOpen = nodeControl.CanShowPopup();
            }

            // This line is skipped only by the two early returns above. After those, the timer
            // keeps running and tries again every 300 ms; otherwise the delay fires once.
            _displayTimer.Stop();
        }

        public RelayCommand<Person> MoveRootCommand
        {
            get
            {
                return _moveRootCommand ?? (_moveRootCommand = new RelayCommand<Person>(MoveRootExecute));
            }
        }

        private void MoveRootExecute(Person p)
        {
            // Closing first stops any pending timer tick. TreeViewModel must be set here, and
            // Shutdown sets it to null.
            ClosePopup();

            TreeViewModel.MoveRootCommand.Execute(p);
        }

        public RelayCommand<object> SelectPersonCommand
        {
            get
            {
                return _selectPersonCommand ?? (_selectPersonCommand = new RelayCommand<object>(SelectPersonExecute));
            }
        }

        private void SelectPersonExecute(object p)
        {
            ClosePopup();

            TreeViewModel.SelectPerson.Execute(p);
        }

        public Layout PersonLayout
        {
            get
            {
                return _layoutPerson;
            }
            set
            {
                _layoutPerson = value;
                RaisePropertyChanged(nameof(PersonLayout));
            }
        }

        private Person _node = null;
        public Person Node
        {
            get
            {
                return _node;
            }
            set
            {
                _node = value;

                Person = _node?.VELBELIOPerson;

                RaisePropertyChanged(nameof(Node));
            }
        }

        public IPerson Person { get; set; }

        private IPopupData _data = null;
        public IPopupData Data
        {
            get
            {
                return _data;
            }
            set
            {
                // Needs to set the hint service before initialize.
                if (value is PopupFamilySearchData familySearchData)
                {
                    // This branch runs only while the popup is open and the person has a
                    // FamilySearch Id. OpenPopup sets Data only while the popup is closed, so in
                    // that path the hints start later, in the explicit IsOpen setter.
                    if (familySearchData.Person is IFamilySearchPerson { Id: not null } && IsOpen)
                    {
                        familySearchData.HintService = HintService;

                        // Switching from another data type to FamilySearch data starts the hints
                        // at once. Replacing FamilySearch data with new FamilySearch data returns
                        // early, so the current Data is kept and no notification is raised.
                        if (_data is not PopupFamilySearchData)
                        {
                            // Only when change Tpe from other one. Win, task...
                            familySearchData.InitializeFamilySearchHints();
                        }
                        else
                        {
                            // Insert PopupView is Not display.....
                            return;
                        }
                    }
                }

                _data = value;
                RaisePropertyChanged(nameof(Data));
            }
        }

        public IHintService HintService { get; set; }

        private bool _isOpen = false;
        public bool IsOpen
        {
            // The getter reads the local field, which only the explicit interface setter writes.
            get
            {
                return _isOpen;
            }
            set
            {
                // With an injected manager, the change goes there. Otherwise it goes through the
                // explicit implementation below, which stores the value and fires the callbacks.
                if (_popupVisibilityManager != null)
                {
                    _popupVisibilityManager.IsOpen = value;
                }
                else
                {
                    (this as IPopupVisibilityManager).IsOpen = value;
                }
            }
        }

        bool IPopupVisibilityManager.IsOpen
        {
            get
            {
                return _isOpen;
            }
            set
            {
                // The callbacks run after the field is stored and before the property
                // notification, so a handler that reads IsOpen already sees the new value.
                _isOpen = value;
                OnStaysOpenEvent?.Invoke(_isOpen);
                OnHideNode?.Invoke(_isOpen);

                // Hints start on each opening when the data is FamilySearch data whose person has
                // an Id. Closing skips this step.
                if (Data is PopupFamilySearchData familySearchData)
                {
                    // Initialize FamilySearch hints when popup visible

                    if (familySearchData.Person is IFamilySearchPerson { Id: not null } && _isOpen)
                    {
                        familySearchData.HintService = HintService;
                        familySearchData.InitializeFamilySearchHints();
                    }
                }

                RaisePropertyChanged(nameof(IsOpen));
            }
        }

        public double Width
        {
            get
            {
                return _width;
            }
            set
            {
                _width = value;
                RaisePropertyChanged(nameof(Width));
            }
        }

        public double Left
        {
            get
            {
                return _left;
            }
            set
            {
                _left = value;
                RaisePropertyChanged(nameof(Left));
            }
        }
        private double _left;

        public double Top
        {
            get
            {
                return _top;
            }
            set
            {
                _top = value;
                RaisePropertyChanged(nameof(Top));
            }
        }
        private double _top;

        public bool PlacementTop
        {
            get
            {
                return _placementTop;
            }
            set
            {
                _placementTop = value;
                RaisePropertyChanged(nameof(PlacementTop));
            }
        }
        private bool _placementTop;

        public void OpenPopup(double width, Point point, Person person, PopupType type, params object[] args)
        {
            // Stopping the timer first restarts the delay, so a new hover request replaces a
            // pending one instead of adding another tick.
            _displayTimer.Stop();

            if (!IsOpen && !_isShutdown)
            {
                Width = width;
                Left = point.X;
                Top = point.Y;
                Node = person;
                Data = DataBuilder.Create(person, type, args);

                // The popup can only appear when the timer ticks, 300 ms later.
                _displayTimer.Start();
            }
        }

        public void Shutdown()
        {
            // The flag makes repeated calls do nothing until Initialize clears it.
            if (!_isShutdown)
            {
                _isShutdown = true;
                _displayTimer.Tick -= TimerDelayShowPopup;
                _displayTimer.Stop();
                OnHideNode = null;
                OnStaysOpenEvent = null;
                TreeViewModel = null;
                PopupActionHandler = null;
                // Setting Node to null also clears Person, so PersonAction and
                // ViewHistoricalRecords do nothing after shutdown.
                Node = null;
                Data = null;
            }
        }

        public void ClosePopup()
        {
            IsOpen = false;
            // Stopping the timer as well cancels a delayed open that OpenPopup may still have
            // pending.
            _displayTimer.Stop();
        }

        public void PersonAction()
        {
            // Both Data and Person are needed. The handler receives the popup type and the person
            // ID as one tuple, and it may be absent.
            if (Data is not null && Person is not null)
            {
                PopupActionHandler?.PersonAction((Data.Type, Person.ID));
            }
        }

        public void ViewHistoricalRecords()
        {
            if (Person is not null)
            {
                PopupActionHandler?.ViewHistoricalRecords(Person.ID);
            }
        }
    }
}
