/*
 * Shows either a fact's text or an auto RIN string in a read-only text box, switching between two
 * modes. LoadAutoRIN stores the RIN and enables the icon, and only in that mode does clicking the
 * icon pass the container, fact type and stored RIN to the presenter. LoadFact turns the icon off,
 * hands the fact to the presenter and shows its text. DisplayFocus runs a short timed glow
 * animation on four labels and then focuses the text box.
 */
namespace VELBELIO.People.Details
{
    using System;
    using System.Windows.Forms;
    using Microsoft.Practices.ObjectBuilder;
    using MyFamily.Shared.Interfaces;
    using System.ComponentModel;

    /// <summary>
    /// This autorin control identifies a autorin fact in the grid.
    /// </summary> 
    [ToolboxItem(false)]
    public partial class AutoRINControl : UserControl
    {
        #region Data

        protected bool _isDisposing;
        protected bool _unloadable;
        private string _attributeString = string.Empty;
        private IFact _fact;
        private IFactType _factType;
        private IFactContainer _factContainer;
        private PeopleDetailsEditViewPresenter _presenter;
        private Timer _timer;
        /// <summary>
        /// Step counter for the glow animation, from 0 to 8; DisplayFocus resets it and each timer
        /// tick advances it.
        /// </summary>
        private int _timerInterval;

        #endregion

        #region Properties

        public string TextString
        {
            get
            {
                // Returns the last value assigned, not what the text box holds now, so edits typed
                // into the box are not seen here.
                return _attributeString;
            }
            set
            {
                this.readOnlyControl.textBox.Text = value;
                _attributeString = value;
            }
        }

        public String AutoRinValue
        {
            get { return this._autoRinValue; }
            set { _autoRinValue = value; }
        }

        #endregion

        #region Constructors

        public AutoRINControl(IFactContainer factContainer, IFactType factType, PeopleDetailsEditViewPresenter presenter)
        {
            InitializeComponent();
            _presenter = presenter;
            _factType = factType;
            _factContainer = factContainer;

            // Adding the timer to the designer's components container ties its disposal to the
            // control's; each animation step lasts 75 ms.
            _timer = new Timer(components);
            _timer.Interval = 75;
            _timer.Tick += _timer_Tick;
        }

        #endregion

        #region Methods

        private void SetReadOnly(bool value)
        {
            // The same flag that sets the box read-only and enables the icon also decides whether
            // an icon click reaches the presenter.
            _isAutoRIN = value;
            this.readOnlyControl.IsReadOnly = value;
            this.readOnlyControl.IconEnabled = value;
        }

        /// <summary>
        /// Loads the AutoRIN value form the incoming RINString, adjusting the UI to allow a hover
        /// to the fact in the grid.
        /// </summary>
        /// <param name="rin">String value containing the RIN to parse.</param>
        public void LoadAutoRIN(string rin)
        {
            // Clears any earlier fact so the control holds only the RIN while in this mode.
            _fact = null;
            this.TextString = rin;
            _autoRinValue = rin;
            this.SetReadOnly(true);
        }

        /// <summary>
        /// Loads the incoming factt into the control field and sets thhe display state of the
        /// control to not hoverable.
        /// </summary>
        /// <param name="fact">An IFact instance</param>
        public void LoadFact(IFact fact)
        {
            // RIN mode is switched off even when fact is null; in that case the earlier text and
            // fact stay as they were.
            this.SetReadOnly(false);

            if (fact != null)
            {
                _presenter.Fact = fact;

                _fact = fact;
                this.TextString = fact.Text;
            }
        }

        public void DisplayFocus()
        {
            #region glowing effect
            // Starting again from 0 replays the whole sequence, even if an earlier one is still
            // running.
            _timerInterval = 0;
            _timer.Start();
            #endregion
            this.readOnlyControl.Focus();
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            // Ticks 0 to 3 show labels 4 down to 1, ticks 4 to 7 hide them in reverse order, and
            // tick 8 stops the timer, about 675 ms after the start.
            switch (_timerInterval)
            {
                case (0):
                    this.labelGlow4.Visible = true;
                    break;
                case (1):
                    this.labelGlow3.Visible = true;
                    break;
                case (2):
                    this.labelGlow2.Visible = true;
                    break;
                case (3):
                    this.labelGlow1.Visible = true;
                    break;
                case (4):
                    this.labelGlow1.Visible = false;
                    break;
                case (5):
                    this.labelGlow2.Visible = false;
                    break;
                case (6):
                    this.labelGlow3.Visible = false;
                    break;
                case (7):
                    this.labelGlow4.Visible = false;
                    break;
                case (8):
                    _timer.Stop();
                    break;
            }

            _timerInterval++;
        }
        #endregion

        private void readOnlyControl_IconClicked(object sender, System.EventArgs e)
        {
            if (_isAutoRIN)
            {
                // Sends the stored RIN, not the box's current text.
                _presenter.OnAutoRINIconClicked(_factContainer, _factType, _autoRinValue);

            }
        }

        private string _autoRinValue;
        private bool _isAutoRIN = false;
    }
}
