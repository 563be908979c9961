/*
 * Edits one text-valued fact: a label names it, a hint text box holds its value, and a source
 * indicator follows it. LoadData attaches a fact, leaving the box reports edits through
 * DataChanged, and source actions go to the presenter passed in.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TaldaTor.Shared.Interfaces;
using VELBELIO.Shared.Controls;
using VELBELIO.Shared;
using VELBELIO.UI.Common;

namespace VELBELIO.People.Collection
{
	public class AttributeFactControl : EditFactControl
	{
		PeopleCollectionEditFactsViewPresenter _presenter;

		string _factName;
		IFact _fact;

		private HintTextBox textBoxData;
		private Label labelFactName;
		private FactSourceIndicator btnSource;

		public event EventHandler DataChanged;

		#region Constructor

		/// <summary>
		/// Instantiate a new instance of AttributeFactControl
		/// </summary>
		public AttributeFactControl(PeopleCollectionEditFactsViewPresenter presenter)
		{
			this.InitializeComponent();
			// Runs after InitializeComponent so the shared string replaces the literal hint set by
			// the designer code.
			this.textBoxData.HintText = GlobalStrings.Value;

			_presenter = presenter;
		}
		#endregion

        protected override void OnAddSource()
        {
            // The fact is passed by reference so the presenter can store a new or different fact
            // back into this control; LinkSource below does the same.
            _presenter.AddSource(ref _fact, _factType);
        }

        protected override void OnLinkSource()
        {
            _presenter.LinkSource(ref _fact, _factType);
        }


		#region Overrides
		public override Label FactLabel
		{
			get { return this.labelFactName; }
		}

		public override IFact Fact
		{
			get { return _fact; }
			set
			{
				// Keeps the source indicator on the same fact as this control.
				this.SourceImage.Fact = value;
				_fact = value;
			}
		}

		public override string FactName
		{
			get { return _factName; }
			set
			{
				_factName = value;
				this.labelFactName.Text = string.Format(GlobalStrings.LabelFormat, value);
			}
		}

		/// <summary>
		/// This control has no date, place or place button, so these members return null.
		/// </summary>
		public override DateWithIconControl Date
		{
			get { return null; }
		}

        public override PlaceNameWithIconControl Place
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

		public override void Clear()
		{
			_fact = null;
			this.textBoxData.Clear();
			this.textBoxData.DisplayHint();
            this.SourceImage.Clear();
		}

		public override void LoadData(IFact fact)
		{
			// A null fact leaves the current fact and text unchanged.
			if (fact != null)
			{
				this.Fact = fact;
				this.textBoxData.Text = fact.Text;
			}
		}
		#endregion

		#region Methods
		public void SetDataFieldSize(Size sz)
		{
			this.textBoxData.Size = sz;
		}
		#endregion

		#region Event Handlers
		private void DataChangedHandler(object sender, EventArgs e)
		{
			// Reports only real changes: with a fact whose text is Blue, leaving the box holding
			// Blue raises nothing and Red raises DataChanged; with no fact, only non-empty text
			// raises it.
			if ((null != _fact && !string.Equals(_fact.Text, this.textBoxData.Text)) ||
				(null == _fact && !string.IsNullOrEmpty(this.textBoxData.Text)))
			{
				if (null != DataChanged)
					DataChanged(this, e);
			}
		}
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Hooks DataChangedHandler to the box's Leave event, so edits are checked when focus
		/// leaves the box, not per keystroke.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttributeFactControl));
			this.labelFactName = new System.Windows.Forms.Label();
			this.textBoxData = new VELBELIO.Shared.Controls.HintTextBox();
			this.btnSource = new FactSourceIndicator();
			this.SuspendLayout();
			// 
			// labelFactName
			// 
			resources.ApplyResources(this.labelFactName, "labelFactName");
			this.labelFactName.Name = "labelFactName";
			this.labelFactName.AutoSize = true;
			// 
			// textBoxData
			// 
			resources.ApplyResources(this.textBoxData, "textBoxData");
			this.textBoxData.LeaveOnEnter = true;
			this.textBoxData.Name = "textBoxData";
			this.textBoxData.ResetTextOnEscape = true;
			this.textBoxData.HintColor = System.Drawing.SystemColors.GrayText;
			this.textBoxData.HintText = "Value";
			this.textBoxData.Leave += new System.EventHandler(this.DataChangedHandler);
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
			// AttributeFactControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.btnSource);
			this.Controls.Add(this.textBoxData);
			this.Controls.Add(this.labelFactName);
			this.Name = "AttributeFactControl";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
