/*
 * A fact-editing row that pairs a date box and a free-text description box with a label and a
 * source indicator, and exposes them through the EditFactControl overrides. The presenter given to
 * the constructor supplies the read-only check, the add and link source commands, the description
 * list for autocomplete and the work item used to open places. Events from the date control are
 * relayed as this control's DateChanged and DateErrorOccurred events, and validation of the text
 * box is relayed as TextFieldChanged. LoadData fills the fields from a fact and Clear empties
 * them. Handlers attached in the constructor are removed on disposal.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VELBELIO.Data;
using VELBELIO.Shared;
using VELBELIO.UI.Utility;
using MyFamily.Shared;
using MyFamily.Shared.Interfaces;
using Microsoft.Practices.CompositeUI;

namespace VELBELIO.People.Collection
{
    public partial class DateTextFactControl : EditFactControl
    {
        /// <summary>
        /// Stored once by the constructor and used by the source methods, the read-only check,
        /// autocomplete and the place command.
        /// </summary>
        private PeopleCollectionEditFactsViewPresenter _presenter;
        private string _factName;
        /// <summary>
        /// Passed by ref to the presenter in OnAddSource and OnLinkSource, so the presenter can
        /// assign a different fact to this field.
        /// </summary>
        private IFact _fact = null;

        public override event EventHandler DateChanged;
        public override event EventHandler<EventArgs<DateParseError>> DateErrorOccurred;
        public event EventHandler TextFieldChanged;

        /// <summary>
        /// True once autocomplete mode and source have been set on the text box; reset on failure
        /// so the next Enter sets them again.
        /// </summary>
        private bool _initialized;
        /// <summary>
        /// Created with the components container, so it is disposed along with it.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip;

        #region Properties

        public override System.Windows.Forms.Label FactLabel
        {
            get { return labelFactName; }
        }

        public override IFact Fact
        {
            get
            {
                return this._fact;
            }
            set
            {               
                // The source indicator gets the fact before the backing field, so both always
                // refer to the same fact.
                SourceImage.Fact = value;
                this._fact = value;
            }
        }

        public override string FactName
        {
            get
            {
                return this._factName;
            }
            set
            {
                this._factName = value;
                // Only the label is formatted; the getter returns the raw name.
                this.labelFactName.Text = string.Format(GlobalStrings.LabelFormat, value);
            }
        }

        public override VELBELIO.Shared.Controls.DateWithIconControl Date
        {
            get { return this.textBoxDate; }
        }

        /// <summary>
        /// This row has no place field, so Place and PlaceButton both return null and callers must
        /// allow for that.
        /// </summary>
        public override VELBELIO.UI.Common.PlaceNameWithIconControl Place
        {
            get { return null; }
        }

        public override TextBox TextField
        {
            get { return this.textBoxData; }
        }

        public override Control TextControl
        {
            get { return this.textBoxData; }
        }

        public override FactSourceIndicator SourceImage
        {
            get { return this.btnSource; }
        }

        public override Button PlaceButton
        {
            get { return null; }
        }

        #endregion Properties

        public DateTextFactControl(PeopleCollectionEditFactsViewPresenter presenter)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            toolTip = new ToolTip(components)
            {
                AutoPopDelay = 5000,
                AutomaticDelay = 200,
                ReshowDelay = 100,
                ShowAlways = true,
                Active = true
            };

            // Add any initialization after the InitializeComponent() call
            textBoxData.HintText = GlobalStrings.Description;
            // The box starts out holding the hint text, shown in the hint style by DisplayHint
            // below.
            textBoxData.Text = GlobalStrings.Description;
            _presenter = presenter;

            textBoxData.DisplayHint();

            // Set default Fact Name
            this.FactName = "Fact";

            // Add our event handlers
            this.AttachEventHandlers();
        }

        #region Event Handlers

        /// <summary>
        /// Called once from the constructor; DettachEventHandlers removes the same three
        /// subscriptions.
        /// </summary>
        private void AttachEventHandlers()
        {
            // Date Changed
            this.Date.DateChanged += this.OnDateChanged;

            // Date Parsing Error
            this.Date.ErrorStatusUpdated += this.OnDateParseErrorOccurred;

            // Text field events
            this.textBoxData.Enter += textBoxData_Enter;
        }

        private void DettachEventHandlers()
        {
            // Date Changed
            if (this.Date != null)
            {
                this.Date.DateChanged -= this.OnDateChanged;
                this.Date.ErrorStatusUpdated -= this.OnDateParseErrorOccurred;
            }
            //Text field events

            if (textBoxData != null)
            {
                this.textBoxData.Enter -= textBoxData_Enter;
            }
        }

        void textBoxData_Enter(object sender, EventArgs e)
        {
            try
            {
                // The custom source is cleared and refilled on every Enter, so descriptions added
                // since the last visit are offered.
                if (VELBELIO.Shared.Settings.Default.DisplayFastFieldsForDescriptions)
                {
                    if (!_initialized)
                    {
                        _initialized = true;

                        textBoxData.AutoCompleteMode = AutoCompleteMode.Suggest;
                        textBoxData.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    }
                    textBoxData.AutoCompleteCustomSource.Clear();
                    // The cast throws if Facts is not an VelbelioFactManager. The catch below handles
                    // that.
                    textBoxData.AutoCompleteCustomSource.AddRange(((VelbelioFactManager)(_presenter.DBManager.Facts)).GetDescriptions().ToArray<string>());
                }
            }
            catch (Exception)
            {
                // Any failure, including the cast above, leaves the suggestion list empty and
                // forces setup to run again on the next Enter.
                _initialized = false;
                textBoxData.AutoCompleteCustomSource.Clear();
            }
        }

        #endregion Event Handlers

        public override void Clear()
        {
            // Drops the reference here, then empties the date, text and source indicator.
            this._fact = null;

            this.Date.Clear();
            this.textBoxData.Clear();
            textBoxData.DisplayHint();
            this.SourceImage.Clear();
        }

        #region Sources

        protected override void OnAddSource()
        {
            // The fact type comes from the base class along with the fact, so the presenter knows
            // which kind of fact to attach the source to.
            this._presenter.AddSource(ref this._fact, this._factType);
        }

        protected override void OnLinkSource()
        {
            this._presenter.LinkSource(ref this._fact, this._factType);
        }

        #endregion Sources

        public override void LoadData(IFact fact)
        {       
            // A null fact blanks the date and text but leaves Fact and the source indicator as
            // they were.
            if (fact != null)
            {
                this.Fact = fact;
                this.Date.Date = fact.Date;               
                this.textBoxData.Text = fact.Text;
            }
            else
            {
                this.Date.Date = null;
                this.textBoxData.Text = string.Empty;
            }       
        }

        #region Date Changed Event

        private void OnDateChanged(object sender, EventArgs e)
        {
            // Suppressed while the presenter is read-only; raised with null event args.
            if (this.DateChanged != null && !this._presenter.IsReadOnly())
            {
                this.DateChanged(this, null);
            }
        }
        #endregion Date Changed Event

        #region Date Parsing Error Event

        private void OnDateParseErrorOccurred(object sender, EventArgs<DateParseError> e)
        {
            // Parse errors are forwarded only while a fact is loaded, so errors in an empty row
            // are not reported.
            if (this.DateErrorOccurred != null && this.Fact != null)
            {
                this.DateErrorOccurred(this, e);
            }
        }

        #endregion Date Parsing Error Event

        #region Text Field

        public void SetDataFieldSize(Size sz)
        {
            this.textBoxData.Size = sz;
            // Keeps the source indicator 5 pixels right of the text box at its old height; with
            // the box at X 100 and width 200 it moves to X 305.
            this.btnSource.Location = new Point(this.textBoxData.Location.X + this.textBoxData.Size.Width + 5, this.btnSource.Location.Y);
        }

        /// <summary>
        /// Wired to Validated in the designer, so it fires when focus leaves the box and validation
        /// passes, not on each keystroke.
        /// </summary>
        void TextDataChangedHandler(object sender, EventArgs e)
        {
            if(this.TextFieldChanged != null)
            {
                this.TextFieldChanged(this, e);
            }
        }
        #endregion Text Field

        private void btnPlace_Click(object sender, EventArgs e)
        {
            // Stores the current fact's place, or null when no fact is loaded, in the root work
            // item's state before running the places command.
            this._presenter.WorkItem.RootWorkItem.State["SelectedPlaceByOpen"] = this.Fact?.Place;
            this._presenter.WorkItem.RootWorkItem.Commands["Places_View"].Execute();
        }

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // Handlers are detached and components disposed only on explicit disposal with a
            // components container present.
            this._isDisposing = true;
            if (disposing && (this.components != null))
            {
                DettachEventHandlers();
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion Dispose
    }
}
