/*
 * Shows a fact's date and place in two child editors and sends edits out of the control. Each fact
 * constructor loads the fact into the editors before it attaches the change handlers. With only a
 * fact, date and place changes are re-raised as FactChanged. With a presenter, they are sent to
 * the presenter as fact changes, and a date that is set is then checked for improbability.
 * DisplayFocus focuses the date box and starts a short timer that flashes four green labels in and
 * out, and Dispose sets _isDisposing before anything is torn down.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using VELBELIO.Data;
using VELBELIO.Shared;
using VELBELIO.Shared.Controls;
using VELBELIO.UI.Common;
using TaldaTor.Shared;
using TaldaTor.Shared.Interfaces;

namespace VELBELIO.People.Details
{
    [ToolboxItem(false)]
    public partial class DatePlaceFactControl : UserControl
    {
        /// <summary>
        /// The last date text written through DateString or saved by Primary_DateChanged; it is
        /// empty while the fact has no date.
        /// </summary>
        private string _dateString = string.Empty;
        /// <summary>
        /// The last place text written through PlaceNameString, which only the constructors call;
        /// every place change passes it to ChangePlaceName together with the place box.
        /// </summary>
        private string _placeString = string.Empty;

        protected bool _isDisposing;
        protected bool _unloadable;
        private IFact _fact;
        private PeopleDetailsEditViewPresenter _presenter;
        /// <summary>
        /// Only the fact constructors create the timer, and they create it inside components, so
        /// disposing components disposes the timer too.
        /// </summary>
        private Timer _timer;
        /// <summary>
        /// The animation step: DisplayFocus resets it to 0 and each tick advances it by one.
        /// </summary>
        private int _timerInterval;

        public string DateString
        {
            get { return eventDate.DateString; }
            set
            {
                eventDate.DateString = value;
                _dateString = value;
            }
        }

        public string PlaceNameString
        {
            get { return eventPlace.PlaceNameString; }
            set
            {
                eventPlace.PlaceNameString = value;
                _placeString = value;
            }
        }

        public DatePlaceFactControl()
        {
            // The parameterless form is hidden and has no fact, presenter or timer; only the
            // designer layout is built.
            Visible = false;
            InitializeComponent();
        }

        public DatePlaceFactControl(IFact fact)
        {
            InitializeComponent();
            _fact = fact;
            if (_fact.Date != null)
            {
                DateString = _fact.Date.ToString();
                eventDate.Date = _fact.Date;
            }

            // The place is loaded only when both the place and its name are non-null, and
            // _initializing is held true just around the writes into the place box.
            if (_fact.Place != null && _fact.Place.Name != null)
            {
                eventPlace._initializing = true;
                PlaceNameString = _fact.Place.ToString();
                eventPlace.PlaceName = _fact.Place.Name;
                eventPlace._initializing = false;
            }

            // The handlers are attached after loading, so filling the boxes from the fact does not
            // reach FactChanged through them.
            eventDate.DateChanged += OnFactChanged;
            eventPlace.PlaceChanged += OnFactChanged;
            _timer = new Timer(components);
            _timer.Interval = 75;
            _timer.Tick += _timer_Tick;
        }

        private void OnFactChanged(object sender, EventArgs e)
        {
            if (FactChanged != null)
                FactChanged(this, e);
        }

        public event EventHandler FactChanged;

        public DatePlaceFactControl(IFact fact, PeopleDetailsEditViewPresenter presenter)
        {
            InitializeComponent();
            _presenter = presenter;
            // The place box is registered in the presenter's work item and gets its database
            // manager. The date box takes its person and fact type ID from the presenter,
            // including the presenter's own Fact rather than the fact passed in.
            _presenter.WorkItem.Items.Add(eventPlace);
            _fact = fact;
            eventDate.Person = _presenter.Person;
            eventDate.FactTypeID = _presenter.Fact.Type.ID;
            eventPlace.DBManager = _presenter.DBManager;
            if (_fact.Date != null)
            {
                DateString = _fact.Date.ToString();
                eventDate.Date = _fact.Date;
            }

            if (_fact.Place != null && _fact.Place.Name != null)
            {
                eventPlace._initializing = true;
                PlaceNameString = _fact.Place.ToString();
                eventPlace.PlaceName = _fact.Place.Name;
                eventPlace._initializing = false;
            }

            // These handlers are attached only here, so _presenter is always set when they run.
            eventDate.DateChanged += Primary_DateChanged;
            eventPlace.PlaceChanged += Primary_PlaceChanged;
            _timer = new Timer(components);
            _timer.Interval = 75;
            _timer.Tick += _timer_Tick;
        }

        /// <summary>
        /// A second call during an animation resets the step to 0 and replays the animation from
        /// the first label.
        /// </summary>
        public void DisplayFocus()
        {
            _timerInterval = 0;
            _timer.Start();
            eventDate.Focus(); // the top level control ("this") doesn't need to and cannot receive focus. focus is taken care of by its children
        }

        /// <summary>
        /// At 75 ms per tick, ticks 0 to 3 show labels 4, 3, 2 and 1, ticks 4 to 7 hide labels 1,
        /// 2, 3 and 4, and tick 8 stops the timer with the counter left at 9, about 675 ms after
        /// the start.
        /// </summary>
        private void _timer_Tick(object sender, EventArgs e)
        {
            switch (_timerInterval)
            {
                case 0:
                    labelGlow4.Visible = true;
                    break;
                case 1:
                    labelGlow3.Visible = true;
                    break;
                case 2:
                    labelGlow2.Visible = true;
                    break;
                case 3:
                    labelGlow1.Visible = true;
                    break;
                case 4:
                    labelGlow1.Visible = false;
                    break;
                case 5:
                    labelGlow2.Visible = false;
                    break;
                case 6:
                    labelGlow3.Visible = false;
                    break;
                case 7:
                    labelGlow4.Visible = false;
                    break;
                case 8:
                    _timer.Stop();
                    break;
            }
            _timerInterval++;
        }

        public void Primary_DateChanged(object sender, EventArgs e)
        {
            if (_isDisposing)
                return;

            if (_presenter.IsReadOnly())
                return;

            var addingFact = false;

            // A set date is saved and cached as its ToString; a cleared date is saved as null and
            // the cache is emptied.
            if (eventDate.Date != null)
            {
                _presenter.ChangeFact(_fact, new FactData { Date = eventDate.Date }, FactMember.Date);
                _dateString = eventDate.Date.ToString();
                addingFact = true;
            }
            else
            {
                if (_fact != null && eventDate.Date == null)
                {
                    _presenter.ChangeFact(_fact, new FactData { Date = null }, FactMember.Date);
                    _dateString = String.Empty;
                }
            }

            // Only a non-null date reaches the improbable-date check, which runs after the change
            // has been sent.
            if (addingFact)
                _presenter.CheckForImprobableDate(eventDate.Date, eventDate);
        }

        public void Primary_PlaceChanged(object sender, EventArgs e)
        {
            if (_isDisposing)
                return;

            if (_presenter.IsReadOnly())
                return;

            _presenter.ChangePlaceName(eventPlace, _placeString);
        }

        protected override void Dispose(bool disposing)
        {
            // Set first, so that any change events raised while the children are torn down return
            // early.
            _isDisposing = true;
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
