/*
 * Edits a fact's date, place and free-text description in three child editors and passes edits to
 * a presenter when one is given. Each constructor loads the fact into the editors inside the place
 * box's _initializing window and only then attaches the change handlers. Date and place changes go
 * to the presenter at once. The description is sent when the text box loses focus and its trimmed
 * text differs from the last value saved. Date parse errors from the date box are re-raised as
 * DateErrorOccurred, and DisplayFocus runs a four-label glow animation on a 75 ms timer.
 */
using System;
using System.Linq;
using System.Collections.Generic;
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
    public partial class EventFactControl : UserControl
    {
        /// <summary>
        /// Cached values that the setters or the change handlers last wrote; eventText_Leave
        /// compares the box's text against _textString.
        /// </summary>
        private string _dateString = string.Empty;
        private string _placeString = string.Empty;
        private string _textString = string.Empty;

        protected bool _isDisposing;
        protected bool _unloadable;
        IFact _fact = null;
        PeopleDetailsEditViewPresenter _presenter;
        private Timer _timer;
        private int _timerInterval;
        /// <summary>
        /// Becomes true once the description autocomplete list has been filled, so the descriptions
        /// are looked up at most once per control.
        /// </summary>
        private bool _initialized = false;

        /// <summary>
        /// The setter is write-only and updates the editor and the cached value together; the same
        /// holds for PlaceNameString and TextString.
        /// </summary>
        public string DateString
        {
            set
            {
                eventDate.DateString = value;
                _dateString = value;
            }
        }

        public string PlaceNameString
        {
            set
            {
                eventPlace.PlaceNameString = value;
                _placeString = value;
            }
        }

        public string TextString
        {
            set
            {
                eventText.Text = value;
                _textString = value;
            }
        }

        public EventFactControl()
        {
            // The parameterless form is hidden and has no fact, presenter or timer, but it still
            // wires the description hint, the focus handlers and parse-error forwarding.
            Visible = false;
            InitializeComponent();
            // The box starts with the hint string as its text; in the fact constructors, a fact's
            // text replaces it when the fact has one.
            eventText.HintText = GlobalStrings.Description;
            eventText.Text = GlobalStrings.Description;
            eventText.Enter += new EventHandler(eventText_Enter);
            eventText.Leave += new EventHandler(eventText_Leave);
            eventDate.ErrorStatusUpdated += OnDateParseErrorOccurred;
        }

        public event EventHandler<EventArgs<DateParseError>> DateErrorOccurred;
        /// <summary>
        /// Re-raised with this control as the sender, so listeners see the fact control rather than
        /// the inner date box.
        /// </summary>
        private void OnDateParseErrorOccurred(object sender, EventArgs<DateParseError> e)
        {
            if (DateErrorOccurred != null)
                DateErrorOccurred(this, e);
        }

        /// <summary>
        /// Fact-only form: the date box takes the fact's owner as its person. With no presenter,
        /// edits are not saved.
        /// </summary>
        public EventFactControl(IFact fact)
        {
            InitializeComponent();
            eventText.HintText = GlobalStrings.Description;
            eventText.Text = GlobalStrings.Description;
            // Held true across the whole load of date, place and text, and cleared before any
            // handler is attached.
            eventPlace._initializing = true;
            _fact = fact;
            // Person stays null if the fact is not IOwned or its owner is not an IPerson.
            eventDate.Person = (_fact as IOwned)?.Owner as IPerson;
            if (_fact.Date != null)
            {
                DateString = _fact.Date.ToString();
                eventDate.Date = _fact.Date;
            }

            if (_fact.Place != null && _fact.Place.Name != null)
            {
                PlaceNameString = _fact.Place.ToString();
                eventPlace.PlaceName = _fact.Place.Name;
            }

            // A null text leaves the hint string in the box and _textString empty.
            if (_fact.Text != null)
                TextString = _fact.Text;
            eventPlace._initializing = false;
            eventDate.DateChanged += Primary_DateChanged;
            eventPlace.PlaceChanged += Primary_PlaceChanged;
            eventText.Enter += new EventHandler(eventText_Enter);
            eventText.Leave += new EventHandler(eventText_Leave);
            eventDate.ErrorStatusUpdated += OnDateParseErrorOccurred;
            // The timer is created inside components, so Dispose's components.Dispose() also
            // disposes it.
            _timer = new Timer(components);
            _timer.Interval = 75;
            _timer.Tick += _timer_Tick;
        }

        public EventFactControl(IFact fact, PeopleDetailsEditViewPresenter presenter)
        {
            InitializeComponent();
            eventText.HintText = GlobalStrings.Description;
            eventText.Text = GlobalStrings.Description;
            eventPlace._initializing = true;
            _presenter = presenter;
            // Registers the place box with the presenter and gives it the database manager.
            // FactTypeID comes from the presenter's Fact, not from the fact passed in.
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
                PlaceNameString = _fact.Place.ToString();
                eventPlace.PlaceName = _fact.Place.Name;
            }

            if (_fact.Text != null)
                TextString = _fact.Text;
            eventPlace._initializing = false;
            eventDate.DateChanged += Primary_DateChanged;
            eventPlace.PlaceChanged += Primary_PlaceChanged;
            eventText.Enter += new EventHandler(eventText_Enter);
            eventText.Leave += new EventHandler(eventText_Leave);
            eventDate.ErrorStatusUpdated += OnDateParseErrorOccurred;
            _timer = new Timer(components);
            _timer.Interval = 75;
            _timer.Tick += _timer_Tick;
        }

        public void DisplayFocus()
        {
            _timerInterval = 0;
            _timer.Start();
            eventDate.Focus(); // the top level control ("this") doesn't need to and cannot receive focus. focus is taken care of by its children
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            // Ticks 0 to 3 show labels 4, 3, 2 and 1, ticks 4 to 7 hide them again in the reverse
            // order, and tick 8 stops the timer, about 675 ms after the start.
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

        /// <summary>
        /// Sends the edited date to the presenter. Nothing is sent while disposing, without a
        /// presenter or when the presenter is read-only.
        /// </summary>
        public void Primary_DateChanged(object sender, EventArgs e)
        {
            if (_isDisposing)
                return;

            if (_presenter == null || _presenter.IsReadOnly())
                return;

            var addingFact = false;

            // For example, an entered date is saved, cached as its ToString and then checked for
            // improbability, while clearing the box saves null and empties the cache.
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

            if (addingFact)
                _presenter.CheckForImprobableDate(eventDate.Date, eventDate);
        }

        public void Primary_PlaceChanged(object sender, EventArgs e)
        {
            if (_isDisposing)
                return;

            if (_presenter == null || _presenter.IsReadOnly())
                return;

            _presenter.ChangePlaceName(eventPlace, _placeString);
        }

        /// <summary>
        /// Called from eventText_Leave. It sends non-empty text as a new Text, or null when the box
        /// is empty, so emptying the description clears the fact's text.
        /// </summary>
        public void Primary_TextChanged(object sender, EventArgs e)
        {
            if (_isDisposing)
                return;

            if (_presenter == null || _presenter.IsReadOnly())
                return;

            if (!string.IsNullOrEmpty(eventText.Text))
            {
                _presenter.ChangeFact(_fact, new FactData { Text = new Text(eventText.Text) }, FactMember.Text);
                _textString = eventText.Text;
            }
            else
            {
                if ((_fact != null) && string.IsNullOrEmpty(eventText.Text))
                {
                    _presenter.ChangeFact(_fact, new FactData { Text = null }, FactMember.Text);
                    _textString = String.Empty;
                }
            }
        }

        /// <summary>
        /// Autocomplete is set up on first entry, only if the fast-fields setting is on and there is
        /// a presenter to look the descriptions up through.
        /// </summary>
        private void eventText_Enter(object sender, EventArgs e)
        {
            if (VELBELIO.Shared.Settings.Default.DisplayFastFieldsForDescriptions && !_initialized && _presenter != null)
            {
                _initialized = true;
                eventText.AutoCompleteMode = AutoCompleteMode.Suggest;
                eventText.AutoCompleteSource = AutoCompleteSource.CustomSource;
                // The descriptions are copied into the box's custom source once, so descriptions
                // added later do not appear in this control's suggestions.
                eventText.AutoCompleteCustomSource.AddRange((_presenter.DBManager.Facts as VelbelioFactManager).GetDescriptions().ToArray());
            }
        }

        private void eventText_Leave(object sender, EventArgs e)
        {
            // For example, with _textString set to "Baptism", leaving with "Baptism  " trims to an
            // equal string and sends nothing, while "Burial" calls Primary_TextChanged, which
            // saves the untrimmed text.
            if (eventText.Text.Trim() != _textString)
                Primary_TextChanged(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            // Takes the disposing argument, so a call with disposing false leaves the change
            // handlers active.
            _isDisposing = disposing;
            // The three editors are disposed directly, and then components, which holds the timer.
            if (disposing)
            {
                if (eventDate != null)
                    eventDate.Dispose();
                if (eventPlace != null)
                    eventPlace.Dispose();
                if (eventText != null)
                    eventText.Dispose();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
