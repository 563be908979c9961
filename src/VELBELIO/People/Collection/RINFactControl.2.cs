using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.ObjectModel;
using VELBELIO.Shared;
using VELBELIO.Shared.Controls;
using VELBELIO.UI.Common;
using TaldaTor.Shared.Interfaces;

namespace VELBELIO.People.Collection
{
	/// <summary>
	/// Shows a record number either as a read-only automatic value (LoadAutoRIN) or as an editable
	/// fact (LoadData). _isAutoRIN records which mode is active.
	/// </summary>
	public class RINFactControl : EditFactControl
	{
		public event EventHandler DataChanged;
		private PeopleCollectionEditFactsViewPresenter _presenter;
		private string _factName;
		private IFact _fact;
		private IFactContainer _factContainer;
		private IFactType _factTypeObject;
		private string _autoRinValue;
		/// <summary>
		/// This field hides an inherited member of the same name. The code in this class reads only
		/// this field.
		/// </summary>
		private new bool _isAutoRIN;
		private ReadOnlyTextBoxWithIconControl readOnlyTextBox;
		private Label labelFactName;
		private FactSourceIndicator btnSource;

		protected override void OnAddSource()
		{
			_presenter.AddSource(ref _fact, _factType);
		}

		protected override void OnLinkSource()
		{
			_presenter.LinkSource(ref _fact, _factType);
		}

		public override Label FactLabel
		{
			get
			{
				return labelFactName;
			}
		}

		public override IFact Fact
		{
			get
			{
				return _fact;
			}
			set
			{
				// The source indicator is kept pointing at the same fact as _fact.
				this.SourceImage.Fact = value;
				_fact = value;
			}
		}

		public override string FactName
		{
			get
			{
				return _factName;
			}
			set
			{
				_factName = value;
				this.labelFactName.Text = String.Format(GlobalStrings.LabelFormat, value);
			}
		}

		public override DateWithIconControl Date
		{
			get
			{
				return null;
			}
		}

		public override PlaceNameWithIconControl Place
		{
			get
			{
				return null;
			}
		}

		public override TextBox TextField
		{
			get
			{
				return this.readOnlyTextBox.textBox;
			}
		}

		public override FactSourceIndicator SourceImage
		{
			get
			{
				return this.btnSource;
			}
		}

		public string AutoRinValue
		{
			get
			{
				return _autoRinValue;
			}
			set
			{
				_autoRinValue = value;
			}
		}

		public RINFactControl(PeopleCollectionEditFactsViewPresenter presenter)
		{
			InitializeComponent();

			_presenter = presenter;
            this.readOnlyTextBox.IconClicked += new EventHandler(textBoxData_IconClicked);
		}

		public override void Clear()
		{
			_fact = null;
			readOnlyTextBox.textBox.Text = string.Empty;
			this.SourceImage.Clear();
		}

		public void LoadAutoRIN(IFactContainer fc, IFactType ft, string rin)
		{
			// Automatic mode has no fact, and setting Fact also clears the source indicator's
			// fact.
			Fact = null;
			_factTypeObject = ft;
			_factContainer = fc;
			this.readOnlyTextBox.textBox.Text = rin;
			_autoRinValue = rin;
			SetReadOnly(true);
			// With neither a container nor a value, the icon has nothing to act on, so the icon
			// SetReadOnly just enabled is disabled again.
			if (fc == null && String.IsNullOrEmpty(rin))
			{
				readOnlyTextBox.IconEnabled = false;
			}
		}

		public override void LoadData(IFact fact)
		{
			// With a null fact, the text box and Fact keep their earlier values, so call Clear
			// first to get a blank field.
			SetReadOnly(false);
			if (fact != null)
			{
				Fact = fact;
				readOnlyTextBox.textBox.Text = fact.Text;
			}
		}

		private void SetReadOnly(bool value)
		{
			_isAutoRIN = value;
			this.SourceImage.Visible = !value;
			readOnlyTextBox.IsReadOnly = value;
			readOnlyTextBox.IconEnabled = value;
		}

		public void SetDataFieldSize(Size tsz)
		{
			this.readOnlyTextBox.Size = tsz;
			this.readOnlyTextBox.Location = new Point(44, this.labelFactName.Location.Y - 1);
			this.readOnlyTextBox.textBox.Location = new Point(0, this.readOnlyTextBox.textBox.Location.Y);
			this.readOnlyTextBox.textBox.Size = tsz;
		}

		/// <summary>
		/// Runs when the text box loses focus and only in editable mode. For example, with no fact
		/// and an automatic value "12", typing "12" raises nothing but "13" raises DataChanged.
		/// </summary>
		private void DataChangedHandler(object sender, EventArgs e)
		{
			if (!_isAutoRIN)
			{
				if ((_fact != null && !string.Equals(_fact.Text, this.readOnlyTextBox.textBox.Text)) ||
					(_fact == null && !string.IsNullOrEmpty(readOnlyTextBox.textBox.Text) && !readOnlyTextBox.textBox.Text.Equals(_autoRinValue)))
				{
					if (this.DataChanged != null)
						this.DataChanged(this, e);
				}
			}
		}

		private void textBoxData_IconClicked(object sender, EventArgs e)
		{
			if (this._isAutoRIN)
			{
				// Passes back the container, fact type and value given to LoadAutoRIN.
				this._presenter.OnAutoRinIconClicked(this._factContainer, this._factTypeObject, this._autoRinValue);
			}
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(AttributeFactControl));
			this.labelFactName = new Label();
			this.readOnlyTextBox = new ReadOnlyTextBoxWithIconControl();
			this.btnSource = new FactSourceIndicator();
			this.SuspendLayout();
			// 
			// labelFactName
			// 
			resources.ApplyResources(this.labelFactName, "labelFactName");
			this.labelFactName.Name = "labelFactName";
			// 
			// readOnlyTextBox
			// 
			resources.ApplyResources(this.readOnlyTextBox, "readOnlyTextBox");
			this.readOnlyTextBox.textBox.LeaveOnEnter = true;
			this.readOnlyTextBox.Name = "textBoxData";
			this.readOnlyTextBox.textBox.ResetTextOnEscape = true;
			this.readOnlyTextBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.readOnlyTextBox.textBox.Leave += new EventHandler(this.DataChangedHandler);
			// 
			// btnSource
			// 
			resources.ApplyResources(this.btnSource, "btnSource");
			this.btnSource.Fact = null;
			this.btnSource.HasSource = false;
			this.btnSource.Name = "btnSource";
			this.btnSource.Owner = null;
			this.btnSource.SourcesExist = false;
			this.btnSource.TabStop = false;
			// 
			// RINFactControl
			// 
			this.AutoScaleMode = AutoScaleMode.Inherit;
			this.Controls.Add(this.btnSource);
			this.Controls.Add(this.readOnlyTextBox);
			this.Controls.Add(this.labelFactName);
			this.Name = "AttributeFactControl";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
