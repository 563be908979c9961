using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using VELBELIO.Export;
using VELBELIO.Import;
using VELBELIO.Shared;

namespace VELBELIO.People.Collection
{
	/// <summary>
	/// After the dialog closes with OK, the caller reads Dest and CharSet.
	/// </summary>
	public class ExportGedcomOptionsDialog : Form
	{
		private Dictionary<GedcomCharSet, string> _charSetStrings;
		private Dictionary<string, GedcomCharSet> _charSetLookup;
		private bool _inCode = false;

		private IContainer components;
		private Label label1;
		private Label label2;
		private ComboBox cmbDest;
		private ComboBox cmbCharSet;
		private Button button1;
		private Button button2;
		private Button button3;
		private HelpProvider helpProvider;

		public GedcomCharSet CharSet
		{
			get
			{
				// The displayed text is mapped back to the enum, so every list item must equal a
				// value in _charSetStrings.
				return _charSetLookup[cmbCharSet.SelectedItem.ToString()];
			}
		}

		public GedcomDest Dest
		{
			get
			{
				// The list index is cast straight to GedcomDest, so the items added in the
				// constructor must stay in the enum's numeric order.
				return (GedcomDest)cmbDest.SelectedIndex;
			}
		}

		public ExportGedcomOptionsDialog()
		{
			InitializeComponent();

			helpProvider.HelpNamespace = VELBELIO.Shared.Utils.GetHelpFilePath();

			// Cancel is the default, so closing from the title bar also reports Cancel. Only
			// button1 sets OK.
			DialogResult = DialogResult.Cancel;
			// This flag stops cmbDest_SelectedIndexChanged from running while the lists are
			// filled, so setting the initial selection leaves the character-set list disabled.
			_inCode = true;

			_charSetStrings = new Dictionary<GedcomCharSet, string>();
			_charSetStrings.Add(GedcomCharSet.ANSEL, "ANSEL");
			_charSetStrings.Add(GedcomCharSet.ANSI, "ANSI");
			_charSetStrings.Add(GedcomCharSet.UNICODE, "UTF-8");
			_charSetStrings.Add(GedcomCharSet.ASCII, "ASCII");

			_charSetLookup = new Dictionary<string, GedcomCharSet>();
			foreach (GedcomCharSet charSet in _charSetStrings.Keys)
				_charSetLookup.Add(_charSetStrings[charSet], charSet);

			// ANSEL can be looked up but is not offered in the list.
			cmbCharSet.Items.Clear();
			cmbCharSet.Items.Add(_charSetStrings[GedcomCharSet.ANSI]);
			cmbCharSet.Items.Add(_charSetStrings[GedcomCharSet.ASCII]);
			cmbCharSet.Items.Add(_charSetStrings[GedcomCharSet.UNICODE]);

			// Index 2 is UTF-8, which is the fixed choice for the initial "Other" destination.
			cmbCharSet.SelectedIndex = 2;
			cmbCharSet.Enabled = false;

			cmbDest.Items.Clear();
			cmbDest.Items.Add("Other");
			cmbDest.Items.Add("VELBELIO 16");
			cmbDest.Items.Add("VELBELIO 2008");
			cmbDest.Items.Add("VELBELIO 2009");
			cmbDest.Items.Add("VELBELIO 2010");
			cmbDest.Items.Add("VELBELIO 2011");
			cmbDest.Items.Add("VELBELIO 2012");
			cmbDest.SelectedIndex = 0;

			_inCode = false;
		}

		private void cmbDest_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_inCode)
				return;

			// Each destination sets a default character set and decides whether the user may
			// change it. For example, VELBELIO 2008 is locked to ANSI, Other is locked to UTF-8, and
			// VELBELIO 2010 starts at ANSI but can be changed.
			GedcomCharSet best = GedcomCharSet.ANSI;
			GedcomDest dest = (GedcomDest)cmbDest.SelectedIndex;
			cmbCharSet.Enabled = true;

			switch (dest)
			{
				case GedcomDest.VELBELIO2008:
				case GedcomDest.VELBELIO2009:
					best = GedcomCharSet.ANSI;
					cmbCharSet.Enabled = false;
					break;
				case GedcomDest.VELBELIO16:
				case GedcomDest.VELBELIO2010:
				case GedcomDest.VELBELIO2011:
					best = GedcomCharSet.ANSI;
					break;
				case GedcomDest.VELBELIO2012:
					best = GedcomCharSet.UNICODE;
					break;
				case GedcomDest.Other:
					best = GedcomCharSet.UNICODE;
					cmbCharSet.Enabled = false;
					break;
				default:
					best = GedcomCharSet.UNICODE;
					break;
			}

			// The match is made by text because the list order differs from the enum order.
			for (int i = 0; i < cmbCharSet.Items.Count; i++)
			{
				if (cmbCharSet.Items[i].ToString() == _charSetStrings[best])
				{
					cmbCharSet.SelectedIndex = i;
					return;
				}
			}
		}

		private void button1_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void button2_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void button3_Click(object sender, EventArgs e)
		{
			HelpUtility.ShowHelp(helpProvider.HelpNamespace, helpProvider.GetHelpNavigator(this), helpProvider.GetHelpKeyword(this));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ExportGedcomOptionsDialog));
			this.label1 = new Label();
			this.label2 = new Label();
			this.cmbDest = new ComboBox();
			this.cmbCharSet = new ComboBox();
			this.button1 = new Button();
			this.button2 = new Button();
			this.button3 = new Button();
			this.helpProvider = new HelpProvider();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.helpProvider.SetHelpKeyword(this.label1, resources.GetString("label1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.label1, (HelpNavigator)resources.GetObject("label1.HelpNavigator"));
			this.helpProvider.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
			this.label1.Name = "label1";
			this.helpProvider.SetShowHelp(this.label1, (bool)resources.GetObject("label1.ShowHelp"));
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.helpProvider.SetHelpKeyword(this.label2, resources.GetString("label2.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.label2, (HelpNavigator)resources.GetObject("label2.HelpNavigator"));
			this.helpProvider.SetHelpString(this.label2, resources.GetString("label2.HelpString"));
			this.label2.Name = "label2";
			this.helpProvider.SetShowHelp(this.label2, (bool)resources.GetObject("label2.ShowHelp"));
			// 
			// cmbDest
			// 
			resources.ApplyResources(this.cmbDest, "cmbDest");
			this.cmbDest.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbDest.FormattingEnabled = true;
			this.helpProvider.SetHelpKeyword(this.cmbDest, resources.GetString("cmbDest.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.cmbDest, (HelpNavigator)resources.GetObject("cmbDest.HelpNavigator"));
			this.helpProvider.SetHelpString(this.cmbDest, resources.GetString("cmbDest.HelpString"));
			this.cmbDest.Name = "cmbDest";
			this.helpProvider.SetShowHelp(this.cmbDest, (bool)resources.GetObject("cmbDest.ShowHelp"));
			this.cmbDest.SelectedIndexChanged += new EventHandler(this.cmbDest_SelectedIndexChanged);
			// 
			// cmbCharSet
			// 
			resources.ApplyResources(this.cmbCharSet, "cmbCharSet");
			this.cmbCharSet.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbCharSet.FormattingEnabled = true;
			this.helpProvider.SetHelpKeyword(this.cmbCharSet, resources.GetString("cmbCharSet.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.cmbCharSet, (HelpNavigator)resources.GetObject("cmbCharSet.HelpNavigator"));
			this.helpProvider.SetHelpString(this.cmbCharSet, resources.GetString("cmbCharSet.HelpString"));
			this.cmbCharSet.Name = "cmbCharSet";
			this.helpProvider.SetShowHelp(this.cmbCharSet, (bool)resources.GetObject("cmbCharSet.ShowHelp"));
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.helpProvider.SetHelpKeyword(this.button1, resources.GetString("button1.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.button1, (HelpNavigator)resources.GetObject("button1.HelpNavigator"));
			this.helpProvider.SetHelpString(this.button1, resources.GetString("button1.HelpString"));
			this.button1.Name = "button1";
			this.helpProvider.SetShowHelp(this.button1, (bool)resources.GetObject("button1.ShowHelp"));
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new EventHandler(this.button1_Click);
			// 
			// button2
			// 
			resources.ApplyResources(this.button2, "button2");
			this.button2.DialogResult = DialogResult.Cancel;
			this.helpProvider.SetHelpKeyword(this.button2, resources.GetString("button2.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.button2, (HelpNavigator)resources.GetObject("button2.HelpNavigator"));
			this.helpProvider.SetHelpString(this.button2, resources.GetString("button2.HelpString"));
			this.button2.Name = "button2";
			this.helpProvider.SetShowHelp(this.button2, (bool)resources.GetObject("button2.ShowHelp"));
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new EventHandler(this.button2_Click);
			// 
			// button3
			// 
			resources.ApplyResources(this.button3, "button3");
			this.helpProvider.SetHelpKeyword(this.button3, resources.GetString("button3.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this.button3, (HelpNavigator)resources.GetObject("button3.HelpNavigator"));
			this.helpProvider.SetHelpString(this.button3, resources.GetString("button3.HelpString"));
			this.button3.Name = "button3";
			this.helpProvider.SetShowHelp(this.button3, (bool)resources.GetObject("button3.ShowHelp"));
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new EventHandler(this.button3_Click);
			// 
			// helpProvider
			// 
			resources.ApplyResources(this.helpProvider, "helpProvider");
			// 
			// ExportGedcomOptionsDialog
			// 
			this.AcceptButton = this.button1;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.button2;
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.cmbCharSet);
			this.Controls.Add(this.cmbDest);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.helpProvider.SetHelpNavigator(this, (HelpNavigator)resources.GetObject("$this.HelpNavigator"));
			this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExportGedcomOptionsDialog";
			this.helpProvider.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
