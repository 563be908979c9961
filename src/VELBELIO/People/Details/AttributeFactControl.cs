using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TaldaTor.Shared;
using VELBELIO.Shared;
using VELBELIO.Shared.Controls;

namespace VELBELIO.People.Details
{
    /// <summary>
    /// Represents a fact item control.
    /// </summary>
    /// 
    [System.ComponentModel.ToolboxItem(false)]
    public class AttributeFactControl : UserControl
    {
        protected bool _isDisposing = false;

        protected bool _unloadable = false;

        private MyFamily.Shared.Interfaces.IFact _fact = null;

        private string _attributeString = string.Empty;

        private PeopleDetailsEditViewPresenter _presenter = null;

        private Timer _timer = null;

        private int _timerInterval = 0;

        private System.ComponentModel.IContainer components = null;
        private VELBELIO.Shared.Controls.HintTextBox textBox;
        private Label labelGlow4;
        private Label labelGlow3;
        private Label labelGlow2;
        private Label labelGlow1;

        //
        // Properties
        //
        public string TextString
        {
            get { return _attributeString; }
            set
            {
                textBox.Text = value;
                _attributeString = value;
            }
        }

        /// <summary>A value the user may read but not change (an online record id).</summary>
        public bool IsReadOnly
        {
            get { return textBox.ReadOnly; }
            set { textBox.ReadOnly = value; }
        }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AttributeFactControl"/> class.
        /// required as an added safety for VS design view invocation.
        /// </summary>
        public AttributeFactControl()
        {
            // Stays hidden until the managing view shows it, so it first appears already laid out.
            Visible = false; 
            
            //default visible to false so that control first loads
            //correctly on the screen, and then is set to true by class
            //managing this instance (PeopledetailsEditView)
            InitializeComponent();
            textBox.HintText = VELBELIO.Shared.GlobalStrings.Value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AttributeFactControl"/> class.
        /// </summary>
        /// <param name="fact">The fact.</param>
        public AttributeFactControl(MyFamily.Shared.Interfaces.IFact fact)
        {
            InitializeComponent();
            _fact = fact;
            TextString = _fact.Text;

            // This constructor checks when the inner text box loses focus; with no presenter it
            // has nothing to save through, so the handler leaves the fact as it is.
            textBox.Leave += new EventHandler(Primary_AttributeChanged);

            //prime the blinking timer.
            _timer = new Timer(components);
            // 75 ms per tick over nine ticks gives a flash of about 0.7 seconds.
            _timer.Interval = 75;
            _timer.Tick += new EventHandler(_timer_Tick);
            textBox.HintText = VELBELIO.Shared.GlobalStrings.Value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AttributeFactControl"/> class.
        /// </summary>
        /// <param name="fact">The fact.</param>
        /// <param name="presenter">The presenter.</param>
        public AttributeFactControl(MyFamily.Shared.Interfaces.IFact fact, PeopleDetailsEditViewPresenter presenter)
        {
            InitializeComponent();
            _presenter = presenter;
            _fact = fact;

            TextString = _fact.Text;
            // Saves when focus leaves the whole control rather than the text box alone.
            this.Leave += new EventHandler(Primary_AttributeChanged);

            //prime the blinking timer.
            _timer = new Timer(components);
            _timer.Interval = 75;
            _timer.Tick += new EventHandler(_timer_Tick);
            textBox.HintText = VELBELIO.Shared.GlobalStrings.Value;
        }

        public void DisplayFocus()
        {
            // Restarting from zero lets a repeat request replay the whole flash even mid-run.
            _timerInterval = 0;
            _timer.Start();
            textBox.Focus();
        }

        /// <summary>
        /// Handles the Tick event of the _timer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void _timer_Tick(object sender, EventArgs e)
        {
            // Ticks 0 to 3 show the glow labels from outermost to innermost, 4 to 7 hide them in
            // reverse, and tick 8 stops the timer.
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

        #endregion Constructors

        #region UI EventsHandling

        /// <summary>
        /// Handles the LostFocus event of the Primary_AttributeTextChanged control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void Primary_AttributeChanged(object sender, EventArgs e)
        {
            // Focus can leave while the control is being torn down; saving then would touch a
            // disposed control. The fact-only form has no presenter to save through.
            if (_isDisposing || _presenter == null)
                return;

            // Surrounding spaces are ignored, so a value of only spaces counts as emptied.
            string currentText = textBox.Text.Trim();

            // Saves only real changes; refocusing without editing sends nothing to the presenter.
            if (currentText.Length > 0 && currentText != _attributeString)
            {
                //
                // Update the comment and the Fact object.
                // The model doesn't track updates on the model itself.
                //
                TextString = currentText;

                _presenter.ChangeFact(_fact, 
                    new MyFamily.Shared.Interfaces.FactData() { Text = new MyFamily.Shared.Text(_attributeString) },
                    MyFamily.Shared.Interfaces.FactMember.ALL);
            }
            else if (string.IsNullOrEmpty(currentText) &&
                     _fact != null &&
                     !string.IsNullOrEmpty(_fact.Text))
            {
                // With automatic numbering on, an emptied first name for a person or union removes
                // the whole fact instead of leaving it blank.
                if ((_fact.Type.ID == MyFamily.Shared.Interfaces.FactTypeID.FirstName && VELBELIO.Shared.Settings.Default.AutoRINPersonEnabled) ||
                    (_fact.Type.ID == MyFamily.Shared.Interfaces.FactTypeID.FirstNameUnion && VELBELIO.Shared.Settings.Default.AutoRINUnionEnabled))
                {
                    _presenter.DeleteFact();
                }
                else
                {
                    _presenter.ChangeFact(_fact,
                                          new MyFamily.Shared.Interfaces.FactData() { Text = null },
                                          MyFamily.Shared.Interfaces.FactMember.ALL);
                    // Resets the cached value so typing the same text back later counts as a
                    // change.
                    _attributeString = string.Empty;
                }
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Set before teardown so a Leave event raised during disposal is ignored.
            _isDisposing = true;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttributeFactControl));
            this.labelGlow4 = new System.Windows.Forms.Label();
            this.labelGlow3 = new System.Windows.Forms.Label();
            this.labelGlow2 = new System.Windows.Forms.Label();
            this.labelGlow1 = new System.Windows.Forms.Label();
            this.textBox = new VELBELIO.Shared.Controls.HintTextBox(this.components);
            this.SuspendLayout();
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
            // textBox
            // 
            resources.ApplyResources(this.textBox, "textBox");
            this.textBox.HintColor = System.Drawing.SystemColors.GrayText;
            this.textBox.HintText = "Value";
            this.textBox.LeaveOnEnter = true;
            this.textBox.Name = "textBox";
            this.textBox.ResetTextOnEscape = true;
            // 
            // AttributeFactControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.labelGlow4);
            this.Controls.Add(this.labelGlow3);
            this.Controls.Add(this.labelGlow2);
            this.Controls.Add(this.labelGlow1);
            this.Name = "AttributeFactControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
