/*
 * Provides a WinForms control that edits one name fact of a person through a name-entry box, with
 * four green labels that act as a focus glow. The constructor binds the box to the presenter's
 * person, seeds it from the fact's text, decides whether an empty name may be accepted, and
 * subscribes to the box's empty, changed and fast-fill events. Those handlers pass edits to the
 * presenter: a new non-empty name goes to ChangeName, an emptied name asks for DeleteNameFact, and
 * surname suggestions are loaded into an autocomplete list. DisplayFocus focuses the box and
 * starts a timer that shows the labels one by one and then hides them.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace VELBELIO.People.Details
{
    [ToolboxItem(false)]
    public class NameFactControl : UserControl
    {
        #region Declarations

        protected bool _isDisposing = false;
        protected bool _unloadable;

        private PeopleDetailsEditViewPresenter _presenter = null;
        private MyFamily.Shared.Interfaces.IFact _fact = null;
        private MyFamily.Shared.Interfaces.IPersonName _personName = null;
        private AutoCompleteStringCollection _data = null;
        private Timer _timer;
        private int _timerInterval = 0;
        private IContainer components;
        private VELBELIO.UI.Common.PersonNameWithIconControl textBox;
        private Label labelGlow4;
        private Label labelGlow3;
        private Label labelGlow2;
        private Label labelGlow1;
        /// <summary>
        /// Makes Primary_NameIsEmpty call DeleteNameFact at most once for the life of the control,
        /// because nothing shown resets it.
        /// </summary>
        private bool _nameEmptyPrompted = false;

        #endregion //Declarations

        #region Constructor

        public NameFactControl(MyFamily.Shared.Interfaces.IFact fact,
            PeopleDetailsEditViewPresenter presenter)
        {
            InitializeComponent();
            _presenter = presenter;
            _fact = fact;
            //Tell the name controls to display an error dialog, if an error occurs.
            textBox.AutoShowErrorDialog = true;
            textBox.Person = _presenter.Person;
            textBox.PublishNameChangedOnError = false;

            // The PersonName setter also pushes the value into the box, so the box shows the
            // fact's existing text.
            if (_fact != null && !string.IsNullOrEmpty(_fact.Text))
            {
                PersonName = new MyFamily.Shared.PersonName(_fact.Text);
            }

            if (_presenter != null && _presenter.SelectedPerson != null)
            {
                MyFamily.Shared.Interfaces.IFact prefName = _presenter.SelectedPerson.Facts.GetPreferred(MyFamily.Shared.Interfaces.FactTypeID.Name);
                // Example: if the person's preferred name has a different ID from this fact, or
                // this control is adding a new fact (_fact is null), an empty entry is allowed.
                // Only the preferred name's own editor keeps AllowEmptyName false.
                if (prefName != null && (_fact == null || prefName.ID != _fact.ID))
                {
                    //If the name is not preferred or we are adding a new name,
                    //then allow moving forward even if the name is empty.
                    textBox.AllowEmptyName = true;
                }
            }

            textBox.NameIsEmpty += Primary_NameIsEmpty;
            textBox.NameChanged += Primary_NameChanged;
            textBox.FastFillBox.ReadyForFastFill += Primary_FastFillPersonName;

            // The timer is created in the components container, so Dispose disposes it together
            // with the components.
            _timer = new Timer(components);
            _timer.Interval = 75;
            _timer.Tick += _timer_Tick;
        }

        #endregion //Constructor

        #region Properties

        /// <summary>
        /// Only the getter is overridden. It gives the current name's string form, or an empty
        /// string when no name has been set yet.
        /// </summary>
        public override string Text
        {
            get
            {
                if (_personName == null)
                {
                    return string.Empty;
                }
                else
                {
                    return _personName.ToString();
                }
            }
        }

        public MyFamily.Shared.Interfaces.IPersonName PersonName
        {
            get { return _personName; }
            set
            {
                _personName = value;
                textBox.PersonName = value;
            }
        }
        #endregion //Properties

        #region Methods

        public void DisplayFocus()
        {
            // Resetting the step counter lets the glow sequence restart from the beginning even if
            // an earlier run is still in progress.
            _timerInterval = 0;
            _timer.Start();
            textBox.Focus();
        }
        #endregion //Methods

        #region Events

        /// <summary>
        /// At 75 ms per tick, ticks 0 to 3 show labels 4 down to 1 and ticks 4 to 7 hide them from
        /// 1 back to 4. Tick 8 stops the timer, so one run lasts about 9 × 75 = 675 ms.
        /// </summary>
        private void _timer_Tick(object sender, System.EventArgs e)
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
        /// <summary>
        /// Handler for the textBox.NameIsEmpty event.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">A null value, this event does not contain event data.</param>
        /// <remarks>NameIsEmpty is raised when the name becomes empty.</remarks>
        private void Primary_NameIsEmpty(object sender, System.EventArgs e)
        {
            if (!_nameEmptyPrompted)
            {
                _presenter.DeleteNameFact();
                _nameEmptyPrompted = true;
            }
        }
        /// <summary>
        /// Handler for the textBox.NameChanged event.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">A null value, this event does not contain event data.</param>
        /// <remarks>
        ///     NameChanged is raised when the name is changed.
        /// </remarks>
        private void Primary_NameChanged(object sender, System.EventArgs e)
        {
            MyFamily.Shared.Interfaces.IPersonName enteredPersonName = textBox.PersonName;
            // A name counts as entered only when it is non-null and has at least one character.
            if (enteredPersonName != null && enteredPersonName.Text.Length > 0)
            {
                // A ChangeName call is made only when the text differs from the stored name.
                // Retyping the same text skips this block and falls through to the later checks.
                if (_personName == null || enteredPersonName.Text != _personName.Text)
                {
                    _personName = enteredPersonName;
                    _presenter.ChangeName(_fact, _personName);
                    // The accepted name is written back to the box before CheckForImprobableName
                    // inspects the box.
                    textBox.PersonName = enteredPersonName;
                    _presenter.CheckForImprobableName(textBox);
                    return;
                }
            }

            // Clearing an existing fact asks the presenter to delete it. If DeleteNameFact returns
            // false, the previous name is restored and the cursor returns to the fast-fill box
            // with nothing selected.
            if (_fact != null)
            {
                if (enteredPersonName == null || enteredPersonName.Text == string.Empty)
                {
                    if (!_presenter.DeleteNameFact())
                    {
                        textBox.PersonName = _personName;
                        textBox.FastFillBox.Focus();
                        textBox.FastFillBox.DeselectAll();
                    }
                    return;
                }
            }

            // This is reached when the text is unchanged, or when a new fact (null _fact) is left
            // empty. Any fact that the box created as an autofix is then reported to the presenter
            // as added.
            if (textBox.AutoFixesCreated)
            {
                // add new name facts for autofix
                _presenter.OnPersonFactAdded(textBox.LastFactCreated);
            }

        }
        /// <summary>
        /// Handler for the textBox.FastFillBox.ReadyForFastFill event.
        /// </summary>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The event data.</param>
        private void Primary_FastFillPersonName(object sender, VELBELIO.Shared.EventArgs<VELBELIO.Shared.Controls.FastFillInfo> e)
        {
            if (VELBELIO.Shared.Settings.Default.DisplayFastFieldsForNames)
            {
                // The suggestion list is built only while it is missing or empty. After it is
                // filled, later events reuse it and ignore the new e.Data. An empty result is
                // fetched again on the next event.
                if (_data == null || _data.Count == 0)
                {
                    _data = new AutoCompleteStringCollection();
                    _presenter.GetFastFillSurnames(e.Data, ref _data);
                }

                // The box's custom source is replaced only when suggestions exist, so an empty
                // fetch leaves the previous source in place.
                if (_data.Count > 0)
                {
                    textBox.FastFillBox.AutoCompleteCustomSource = _data;
                }
            }
        }
        #endregion //Events

        #region Dispose
        /// <summary>
        /// Disposes pending resources before achieving the `about to be reclaimed` state.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _isDisposing = true;
            if (disposing)
            {
                if (null != components)
                    components.Dispose();
            }

            // The box is flagged as having a disposed parent whatever the value of disposing, and
            // before base.Dispose tears down the child controls.
            if (textBox != null)
            {
                (textBox).ParentDisposed = true;
            }
            base.Dispose(disposing);
        }
        #endregion //Dispose

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NameFactControl));
            this.textBox = new VELBELIO.UI.Common.PersonNameWithIconControl();
            this.labelGlow4 = new System.Windows.Forms.Label();
            this.labelGlow3 = new System.Windows.Forms.Label();
            this.labelGlow2 = new System.Windows.Forms.Label();
            this.labelGlow1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBox
            // 
            this.textBox.AllowEmptyName = false;
            this.textBox.AlwaysShowIcon = false;
            resources.ApplyResources(this.textBox, "textBox");
            this.textBox.AutoShowErrorDialog = false;
            this.textBox.Name = "textBox";
            this.textBox.PersonName = null;
            this.textBox.PersonNameString = "";
            this.textBox.PublishNameChangedOnError = true;
            // 
            // labelGlow4
            // 
            resources.ApplyResources(this.labelGlow4, "labelGlow4");
            this.labelGlow4.BackColor = System.Drawing.Color.LightGreen;
            this.labelGlow4.Name = "labelGlow4";
            // 
            // labelGlow3
            // 
            resources.ApplyResources(this.labelGlow3, "labelGlow3");
            this.labelGlow3.BackColor = System.Drawing.Color.LightGreen;
            this.labelGlow3.Name = "labelGlow3";
            // 
            // labelGlow2
            // 
            resources.ApplyResources(this.labelGlow2, "labelGlow2");
            this.labelGlow2.BackColor = System.Drawing.Color.LightGreen;
            this.labelGlow2.Name = "labelGlow2";
            // 
            // labelGlow1
            // 
            resources.ApplyResources(this.labelGlow1, "labelGlow1");
            this.labelGlow1.BackColor = System.Drawing.Color.LightGreen;
            this.labelGlow1.Name = "labelGlow1";
            // 
            // NameFactControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.labelGlow4);
            this.Controls.Add(this.labelGlow3);
            this.Controls.Add(this.labelGlow2);
            this.Controls.Add(this.labelGlow1);
            this.Name = "NameFactControl";
            this.ResumeLayout(false);
        }
        #endregion //Component Designer generated code
    }
}
