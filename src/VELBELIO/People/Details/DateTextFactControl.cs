/*
 * Edits a single fact's date and description through two child controls, pushing changes to the
 * presenter. The constructors load the fact's date and text into those controls and then wire
 * their events. A date change is written at once by Primary_DateChanged. Text is written only when
 * focus leaves the box and the trimmed text differs from the last value stored. DisplayFocus moves
 * focus to the date box and plays a short timer-driven glow across four labels. Parse errors from
 * the date control are passed on as DateErrorOccurred.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VELBELIO.Data;
using VELBELIO.Shared;
using VELBELIO.Shared.Controls;
using TaldaTor;
using TaldaTor.Shared;
using TaldaTor.Shared.Interfaces;

namespace VELBELIO.People.Details
{
	[System.ComponentModel.ToolboxItem(false)]
	public class DateTextFactControl : UserControl
	{
		/// <summary>
		/// Set in Dispose; both change handlers check it so nothing is sent to the presenter while
		/// the control is being torn down.
		/// </summary>
		protected bool _isDisposing;
		protected bool _unloadable;
		private bool _initialized;
		private IFact _fact;
		/// <summary>
		/// Null for the parameterless and fact-only constructors, which turns Primary_DateChanged
		/// and Primary_TextChanged into no-ops.
		/// </summary>
		private PeopleDetailsEditViewPresenter _presenter;
		private Timer _timer;
		/// <summary>
		/// Step counter for the glow animation, reset to 0 by DisplayFocus and incremented on every
		/// tick.
		/// </summary>
		private int _timerInterval;
		private string _dateString = string.Empty;
		private string _placeString = string.Empty;
		/// <summary>
		/// Last text loaded or saved; eventText_Leave compares the box against it to decide whether
		/// a save is needed.
		/// </summary>
		private string _textString = string.Empty;
		private System.ComponentModel.IContainer components;
		private DateWithIconControl eventDate;
		private HintTextBox eventText;
		private Label labelGlow4;
		private Label labelGlow3;
		private Label labelGlow2;
		private Label labelGlow1;

		/// <summary>
		/// Raised with the same arguments the date control reported, but with this control as
		/// sender.
		/// </summary>
		public event EventHandler<EventArgs<DateParseError>> DateErrorOccurred;

		public string DateString
		{
			set
			{
				this.eventDate.DateString = value;
				this._dateString = value;
			}
		}

		public string TextString
		{
			set
			{
				this.eventText.Text = value;
				this._textString = value;
			}
		}

		/// <summary>
		/// This form starts hidden, creates no timer and subscribes no DateChanged handler, so it
		/// only displays values.
		/// </summary>
		public DateTextFactControl()
		{
			this.Visible = false;
			this.InitializeComponent();
			this.eventText.HintText = GlobalStrings.Description;
			// Text starts equal to the hint, so the box shows the placeholder until a real
			// description is set.
			this.eventText.Text = GlobalStrings.Description;
			this.eventText.Enter += new System.EventHandler(this.eventText_Enter);
			this.eventText.Leave += new System.EventHandler(this.eventText_Leave);
			this.eventDate.ErrorStatusUpdated += new EventHandler<EventArgs<DateParseError>>(this.OnDateParseErrorOccurred);
		}

		private void OnDateParseErrorOccurred(object sender, EventArgs<DateParseError> e)
		{
			// Copying the delegate first means a handler removed between the null check and the
			// call cannot leave a null to invoke.
			EventHandler<EventArgs<DateParseError>> dateErrorOccurred = this.DateErrorOccurred;
			if (dateErrorOccurred != null)
			{
				dateErrorOccurred(this, e);
			}
		}

		public DateTextFactControl(IFact fact)
		{
			this.InitializeComponent();
			this.eventText.HintText = GlobalStrings.Description;
			this.eventText.Text = GlobalStrings.Description;
			this._fact = fact;
			// Person stays null when the fact is not IOwned or its owner is not an IPerson.
			this.eventDate.Person = (this._fact as IOwned)?.Owner as IPerson;
			if (this._fact.Date != null)
			{
				this.DateString = this._fact.Date.ToString();
				this.eventDate.Date = this._fact.Date;
			}
			if (this._fact.Text != null)
			{
				this.TextString = this._fact.Text;
			}
			this.eventDate.DateChanged += new System.EventHandler(this.Primary_DateChanged);
			this.eventText.Enter += new System.EventHandler(this.eventText_Enter);
			this.eventText.Leave += new System.EventHandler(this.eventText_Leave);
			this.eventDate.ErrorStatusUpdated += new EventHandler<EventArgs<DateParseError>>(this.OnDateParseErrorOccurred);
			// Adding the timer to components means components.Dispose in Dispose also disposes it.
			this._timer = new Timer(this.components);
			this._timer.Interval = 75;
			this._timer.Tick += new System.EventHandler(this._timer_Tick);
		}

		public DateTextFactControl(IFact fact, PeopleDetailsEditViewPresenter presenter)
		{
			this.InitializeComponent();
			this.eventText.HintText = GlobalStrings.Description;
			this.eventText.Text = GlobalStrings.Description;
			this._presenter = presenter;
			this._fact = fact;
			// Person and fact type come from the presenter, and the type is read from
			// presenter.Fact rather than from the fact parameter.
			this.eventDate.Person = this._presenter.Person;
			this.eventDate.FactTypeID = this._presenter.Fact.Type.ID;
			if (this._fact.Date != null)
			{
				this.DateString = this._fact.Date.ToString();
				this.eventDate.Date = this._fact.Date;
			}
			if (this._fact.Text != null)
			{
				this.TextString = this._fact.Text;
			}
			this.eventDate.DateChanged += new System.EventHandler(this.Primary_DateChanged);
			this.eventText.Enter += new System.EventHandler(this.eventText_Enter);
			this.eventText.Leave += new System.EventHandler(this.eventText_Leave);
			this.eventDate.ErrorStatusUpdated += new EventHandler<EventArgs<DateParseError>>(this.OnDateParseErrorOccurred);
			this._timer = new Timer(this.components);
			this._timer.Interval = 75;
			this._timer.Tick += new System.EventHandler(this._timer_Tick);
		}

		public void DisplayFocus()
		{
			this._timerInterval = 0;
			// The counter is reset before Start so each call replays the glow from its first step.
			this._timer.Start();
			this.eventDate.Focus();
		}

		private void _timer_Tick(object sender, System.EventArgs e)
		{
			// With a 75 ms interval: ticks 0–3 show labels 4, 3, 2, 1 in turn, ticks 4–7 hide them
			// in reverse, and tick 8 stops the timer, about 675 ms in all.
			switch (this._timerInterval)
			{
			case 0:
				this.labelGlow4.Visible = true;
				break;
			case 1:
				this.labelGlow3.Visible = true;
				break;
			case 2:
				this.labelGlow2.Visible = true;
				break;
			case 3:
				this.labelGlow1.Visible = true;
				break;
			case 4:
				this.labelGlow1.Visible = false;
				break;
			case 5:
				this.labelGlow2.Visible = false;
				break;
			case 6:
				this.labelGlow3.Visible = false;
				break;
			case 7:
				this.labelGlow4.Visible = false;
				break;
			case 8:
				this._timer.Stop();
				break;
			}
			this._timerInterval++;
		}

		public void Primary_DateChanged(object sender, System.EventArgs e)
		{
			// Nothing is written while the control is disposing, without a presenter (the fact-only
			// form) or while the presenter reports read-only.
			if (this._isDisposing || this._presenter == null || this._presenter.IsReadOnly())
			{
				return;
			}
			// Becomes true only when a non-null date was written, so the improbable-date check
			// runs only after a real date is saved.
			bool addingFact = false;
			if (this.eventDate.Date != null)
			{
				this._presenter.ChangeFact(this._fact, new FactData
				{
					Date = this.eventDate.Date
				}, FactMember.Date);
				this._dateString = this.eventDate.Date.ToString();
				addingFact = true;
			}
			else if (this._fact != null && this.eventDate.Date == null)
			{
				this._presenter.ChangeFact(this._fact, new FactData
				{
					Date = null
				}, FactMember.Date);
				// Clearing the date field writes a null Date to the fact and empties the cached
				// string.
				this._dateString = string.Empty;
			}
			if (addingFact)
			{
				this._presenter.CheckForImprobableDate(this.eventDate.Date, this.eventDate);
			}
		}

		public void Primary_TextChanged(object sender, System.EventArgs e)
		{
			if (this._isDisposing || this._presenter == null || this._presenter.IsReadOnly())
			{
				return;
			}
			// Non-empty text is saved wrapped in a Text; empty text falls through and clears the
			// fact's text instead.
			if (!string.IsNullOrEmpty(this.eventText.Text))
			{
				this._presenter.ChangeFact(this._fact, new FactData
				{
					Text = new MyFamily.Shared.Text(this.eventText.Text)
				}, FactMember.Text);
				this._textString = this.eventText.Text;
				return;
			}
			if (this._fact != null && string.IsNullOrEmpty(this.eventText.Text))
			{
				this._presenter.ChangeFact(this._fact, new FactData
				{
					Text = null
				}, FactMember.Text);
				this._textString = string.Empty;
			}
		}

		private void eventText_Enter(object sender, System.EventArgs e)
		{
			// The autocomplete list is loaded once, on first focus, and only while the setting is
			// on and there is a presenter to read them from. The _initialized flag stops AddRange
			// from adding the same descriptions again.
			if (Settings.Default.DisplayFastFieldsForDescriptions && !this._initialized && this._presenter != null)
			{
				this._initialized = true;
				this.eventText.AutoCompleteMode = AutoCompleteMode.Suggest;
				this.eventText.AutoCompleteSource = AutoCompleteSource.CustomSource;
				this.eventText.AutoCompleteCustomSource.AddRange((this._presenter.DBManager.Facts as VelbelioFactManager).GetDescriptions().ToArray<string>());
			}
		}

		private void eventText_Leave(object sender, System.EventArgs e)
		{
			// A description left unchanged, apart from surrounding spaces, triggers no save when
			// focus leaves.
			if (this.eventText.Text.Trim() != this._textString)
			{
				this.Primary_TextChanged(sender, e);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Set before the children are disposed, so any change or leave event they raise during
			// disposal returns early.
			this._isDisposing = disposing;
			if (disposing)
			{
				if (this.eventDate != null)
				{
					this.eventDate.Dispose();
				}
				if (this.eventText != null)
				{
					this.eventText.Dispose();
				}
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DateTextFactControl));
			this.labelGlow4 = new System.Windows.Forms.Label();
			this.labelGlow3 = new System.Windows.Forms.Label();
			this.labelGlow2 = new System.Windows.Forms.Label();
			this.labelGlow1 = new System.Windows.Forms.Label();
			this.eventDate = new DateWithIconControl();
			this.eventText = new HintTextBox(this.components);
			((System.ComponentModel.ISupportInitialize)(this.eventText)).BeginInit();
			base.SuspendLayout();
			resources.ApplyResources(this.labelGlow4, "labelGlow4");
			this.labelGlow4.BackColor = System.Drawing.Color.LightGreen;
			this.labelGlow4.Name = "labelGlow4";
			resources.ApplyResources(this.labelGlow3, "labelGlow3");
			this.labelGlow3.BackColor = System.Drawing.Color.LightGreen;
			this.labelGlow3.Name = "labelGlow3";
			resources.ApplyResources(this.labelGlow2, "labelGlow2");
			this.labelGlow2.BackColor = System.Drawing.Color.LightGreen;
			this.labelGlow2.Name = "labelGlow2";
			resources.ApplyResources(this.labelGlow1, "labelGlow1");
			this.labelGlow1.BackColor = System.Drawing.Color.LightGreen;
			this.labelGlow1.Name = "labelGlow1";
			this.eventDate.AlwaysShowIcon = false;
			resources.ApplyResources(this.eventDate, "eventDate");
			this.eventDate.Date = null;
			this.eventDate.DateString = "";
			this.eventDate.Name = "eventDate";
			this.eventDate.NonCriticalParseError = null;
			this.eventDate.Person = null;
			this.eventDate.ReplaceNewLineWithSpaceOnPaste = true;
			resources.ApplyResources(this.eventText, "eventText");
			this.eventText.FastFillLetterMinimum = 4;
			this.eventText.FastFillMode = VELBELIO.Shared.Controls.FastFillMode.Contains;
			this.eventText.ForeColor = System.Drawing.SystemColors.GrayText;
			this.eventText.HintColor = System.Drawing.SystemColors.GrayText;
			this.eventText.HintText = "Description";
			this.eventText.LeaveOnEnter = true;
			this.eventText.Name = "eventText";
			this.eventText.PopupEnabled = true;
			this.eventText.ReplaceNewLineWithSpaceOnPaste = true;
			this.eventText.ResetTextOnEscape = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			base.Controls.Add(this.eventDate);
			base.Controls.Add(this.eventText);
			base.Controls.Add(this.labelGlow4);
			base.Controls.Add(this.labelGlow3);
			base.Controls.Add(this.labelGlow2);
			base.Controls.Add(this.labelGlow1);
			base.Name = "DateTextFactControl";
			((System.ComponentModel.ISupportInitialize)(this.eventText)).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
