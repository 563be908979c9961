/*
 * A user control for one reference number fact that works in two modes. LoadData shows an editable
 * fact with its source indicator, while LoadAutoRIN shows a generated value read-only with a
 * clickable icon. SetReadOnly switches between the modes and records the current one in
 * _isAutoRIN. In auto mode, DataChangedHandler raises nothing and icon clicks go to the presenter.
 * In edit mode, it raises DataChanged when the user leaves the text box with a real change, and
 * icon clicks are ignored.
 */
using System;
using System.Windows.Forms;
using VELBELIO.UI.Common;
using System.Drawing;
using TaldaTor.Shared.Interfaces;

namespace VELBELIO.People.Collection
{
    /// <summary>
    /// A user control for editing a Reference Number.
    /// </summary>
    public partial class RINFactControl : EditFactControl
    {
        #region Private Members

        private PeopleCollectionEditFactsViewPresenter _presenter;
        private string _factName;
        private IFact _fact;
        /// <summary>
        /// _factContainer and _factTypeObject are set only by LoadAutoRIN and are read only when
        /// the icon is clicked in auto mode.
        /// </summary>
        private IFactContainer _factContainer;
        private IFactType _factTypeObject;
        private string _autoRinValue;
        private bool _isAutoRIN;

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the data entered in the event data text box changes.
        /// </summary>
        public event EventHandler DataChanged;

        #endregion

        #region Life Cycle
        /// <summary>
        /// Initializes a new instance of the <see cref="RINFactControl"/> class.
        /// </summary>
        /// <param name="presenter">The presenter.</param>
        public RINFactControl(PeopleCollectionEditFactsViewPresenter presenter)
        {
            InitializeComponent();

            _presenter = presenter;
            this.readOnlyTextBox.IconClicked += new System.EventHandler(this.textBoxData_IconClicked); 
        }
        #endregion

        #region Protected Methods
        protected override void OnAddSource()
        {
            // _fact is passed by reference so the presenter can replace this control's fact field
            // while adding a source.
            _presenter.AddSource(ref _fact, _factType);
        }

        protected override void OnLinkSource()
        {
            _presenter.LinkSource(ref _fact, _factType);
        }
        #endregion

        #region Public Property

        public override Label FactLabel
        {
            get { return labelFactName; }
        }

        public override IFact Fact
        {
            get { return _fact; }
            // The source indicator is given the same fact, so the two never point at different
            // facts after this setter runs.
            set { SourceImage.Fact = value; _fact = value; }
        }

        public override string FactName
        {
            get { return _factName; }
            set { _factName = value; labelFactName.Text = string.Format(VELBELIO.Shared.GlobalStrings.LabelFormat, value); }
        }

        public override VELBELIO.Shared.Controls.DateWithIconControl Date
        {
            // This control has no date, place or place button, so these overrides return null and
            // callers must allow for it.
            get { return null; }
        }

        public override PlaceNameWithIconControl Place
        {
            get { return null; }
        }

        public override TextBox TextField
        {
            get { return readOnlyTextBox.textBox; }
        }

        public override Control TextControl
        {
            get { return readOnlyTextBox; }
        }

        public override FactSourceIndicator SourceImage
        {
            get { return btnSource; }
        }

        public override Button PlaceButton
        {
            get { return null; }
        }

        public string AutoRinValue
        {
            get { return _autoRinValue; }
            set { _autoRinValue = value; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Resets the control.
        /// </summary>
        public override void Clear()
        {
            _fact = null;
            readOnlyTextBox.textBox.Text = String.Empty;

            SourceImage.Clear();
        }

        public void LoadAutoRIN(IFactContainer fc, IFactType ft, string rin)
        {
            // A generated number has no stored fact, so the fact and the indicator's fact are both
            // cleared.
            Fact = null;
            _factTypeObject = ft;
            _factContainer = fc;
            readOnlyTextBox.textBox.Text = rin;
            _autoRinValue = rin;
            SetReadOnly(true);
            // This runs after SetReadOnly(true) has enabled the icon, so with no container and an
            // empty value the icon ends up disabled.
            if (fc == null && string.IsNullOrEmpty(rin))
            {
                readOnlyTextBox.IconEnabled = false;
            }
        }

        /// <summary>
        /// Loads the control with the data in the event or name key fact.
        /// </summary>
        /// <param name="fact">The fact to load.</param>
        public override void LoadData(IFact fact)
        {
            // A null fact only switches to edit mode; the previous fact and text are left as they
            // were.
            SetReadOnly(false);
            if (fact != null)
            {
                Fact = fact;
                readOnlyTextBox.textBox.Text = fact.Text;
            }
        }
        #endregion

        #region Private Methods

        private void SetReadOnly(bool value)
        {
            _isAutoRIN = value;
            SourceImage.Visible = !value;
            readOnlyTextBox.IsReadOnly = value;
            readOnlyTextBox.IconEnabled = value;
        }

        /// <summary>
        /// The wrapper control and its inner text box are both given the same size.
        /// </summary>
        public void SetDataFieldSize(Size tsz)
        {
            this.readOnlyTextBox.Size = tsz;
            readOnlyTextBox.textBox.Size = tsz;
        }

        public void AlignDataFieldWithLabel()
        {
            // The field is placed one pixel above the label's top, and the inner text box is moved
            // to the wrapper's left edge.
            readOnlyTextBox.Location = new Point(readOnlyTextBox.Location.X, labelFactName.Location.Y - 1);
            this.readOnlyTextBox.textBox.Location = new Point(0, readOnlyTextBox.textBox.Location.Y);
        }

        /// <summary>
        /// Handles the DataChanged event of the textBoxData control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void DataChangedHandler(object sender, EventArgs e)
        {
            if (!_isAutoRIN)
            {
                // && binds tighter than ||. With no fact, an auto value of "123" and the text
                // "123", nothing is raised; the text "124" raises the event. With a fact, any text
                // that differs from the fact's text raises it, even empty text.
                if (_fact != null && !String.Equals(_fact.Text, readOnlyTextBox.textBox.Text)
                         || _fact == null && !string.IsNullOrEmpty(readOnlyTextBox.textBox.Text) && !readOnlyTextBox.textBox.Text.Equals(_autoRinValue))
                {
                    if (DataChanged != null)
                    {
                        DataChanged(this, e);
                    }
                }
            }
        }

        # region event processing

        private void textBoxData_IconClicked(object sender, EventArgs e)
        {
            // The presenter is called only in auto mode, with the container, fact type and value
            // saved by LoadAutoRIN.
            if(_isAutoRIN)
                _presenter.OnAutoRinIconClicked(_factContainer, _factTypeObject, _autoRinValue);
        }
        #endregion

        #endregion
    }

}
