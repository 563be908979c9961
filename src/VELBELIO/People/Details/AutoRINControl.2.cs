using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using MyFamily.Shared;
using MyFamily.Shared.Interfaces;
using VELBELIO.Shared;
using VELBELIO.Shared.Controls;

namespace VELBELIO.People.Details
{
	[ToolboxItem(false)]
	public partial class AutoRINControl : UserControl
	{
		protected bool _isDisposing;
		protected bool _unloadable;
		private IFact _fact;
		private IFactType _factType;
		private IFactContainer _factContainer;
		string _attributeString = string.Empty;
		PeopleDetailsEditViewPresenter _presenter;
		/// <summary>
		/// A Windows Forms timer ticks on the UI thread, so the tick handler can change label
		/// visibility directly.
		/// </summary>
		private System.Windows.Forms.Timer _timer;
		/// <summary>
		/// This is the glow step counter, reset to 0 by DisplayFocus.
		/// </summary>
		private int _timerInterval;
		private string _autoRinValue; 
		private bool _isAutoRIN;

		// Gets or sets the Text string.
		public string TextString
		{
			get { return _attributeString; }
			set 
			{
				this.readOnlyControl.textBox.Text = value;
				_attributeString = value;
			}
		}
		public string AutoRinValue
		{
			get { return _autoRinValue; }
			set { _autoRinValue = value; }
		}
		// Constructor.
		public AutoRINControl(IFactContainer factContainer, IFactType factType, PeopleDetailsEditViewPresenter presenter)
		{
			this.InitializeComponent();
			_presenter = presenter;
			_factType = factType;
			_factContainer = factContainer;
			_timer = new System.Windows.Forms.Timer();
			// At 75 ms per tick, the nine steps (0 to 8) run for about 675 ms from Start to Stop.
			_timer.Interval = 75; // Milliseconds.
			_timer.Tick += _timer_Tick;
		}

		private void SetReadOnly(bool value)
		{
			// _isAutoRIN decides whether an icon click is passed on to the presenter.
			this._isAutoRIN = value;
			this.readOnlyControl.IsReadOnly = value;
			this.readOnlyControl.IconEnabled = value;
		}

		public void LoadAutoRIN(string rin)
		{
			// Dereference fact.
			_fact = null;

			this.TextString = rin;
			this._autoRinValue = rin;

			// The icon button is only enabled for a generated rin..
			SetReadOnly(true);
		}

		public void LoadFact(IFact fact)
		{
			// The icon button should only be enabled for a generated rin.
			SetReadOnly(false);

			// A null fact leaves the previous text in place, but auto RIN mode is already off.
			if (fact != null)
			{
				// Display text.
				_presenter.Fact = fact;
				_fact = fact;
				this.TextString = fact.Text;
			}
		}

		public void DisplayFocus()
		{
			// Set the starting point..
			_timerInterval = 0;

			// Start..
			_timer.Start();

			// Focus..
			this.readOnlyControl.Focus();
		}
		
		private void _timer_Tick(object sender, EventArgs e)
		{
			// Steps 0 to 3 show labelGlow4 down to labelGlow1. Steps 4 to 7 hide them again in
			// reverse order. Step 8 stops the timer.
			switch (_timerInterval)
			{
				// 75 Milliseconds of flashing
				case 0:
					labelGlow4.Visible = true;
					break;
				case 1:
					// 75 milliseconds of flashing
					labelGlow3.Visible = true;
					break;
				case 2:
					// 75 milliseconds of flashing
					labelGlow2.Visible = true;
					break;
				case 3:
					// 75 milliseconds of flashing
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
					// Stop process.
					_timer.Stop();
					break;
			}
			// The counter keeps counting past 8 after the stop. DisplayFocus resets it.
			_timerInterval++;
		}	

		private void readOnlyControl_IconClicked(object sender, EventArgs e)
		{
			// Clicks are forwarded only after LoadAutoRIN, using the value stored there.
			if (this._isAutoRIN)
			{
				this._presenter.OnAutoRINIconClicked(_factContainer, this._factType, this._autoRinValue);
			}
		}
	}
}
