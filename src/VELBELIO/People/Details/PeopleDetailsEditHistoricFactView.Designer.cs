namespace VELBELIO.People.Details
{
	partial class PeopleDetailsEditHistoricFactView
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
                if (_presenter != null)
                {
                    _presenter.Dispose();
                }

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PeopleDetailsEditHistoricFactView));
			this.relationshipPanel = new VELBELIO.UI.Common.CaptionPanel();
			this.txtDescription = new System.Windows.Forms.WebBrowser();
			this.btnFontDown = new System.Windows.Forms.Button();
			this.btnFontUp = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtPlace = new System.Windows.Forms.Label();
			this.txtDate = new System.Windows.Forms.Label();
			this.txtTitle = new System.Windows.Forms.Label();
			this.txtCategory = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.relationshipPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// relationshipPanel
			// 
			this.relationshipPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(245)))), ((int)(((byte)(249)))));
			this.relationshipPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(178)))), ((int)(((byte)(201)))));
			this.relationshipPanel.BorderRoundedBottom = false;
			this.relationshipPanel.BorderRoundedTop = true;
			this.relationshipPanel.CaptionFont = null;
			this.relationshipPanel.CaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(178)))), ((int)(((byte)(201)))));
			this.relationshipPanel.CaptionGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(116)))), ((int)(((byte)(160)))));
			this.relationshipPanel.CaptionGradientPaint = false;
			this.relationshipPanel.CaptionHeight = 27;
			resources.ApplyResources(this.relationshipPanel, "relationshipPanel");
			this.relationshipPanel.CaptionTextWidth = -1;
			this.relationshipPanel.CaptionVisible = true;
			this.relationshipPanel.Controls.Add(this.txtDescription);
			this.relationshipPanel.Controls.Add(this.btnFontDown);
			this.relationshipPanel.Controls.Add(this.btnFontUp);
			this.relationshipPanel.Controls.Add(this.label4);
			this.relationshipPanel.Controls.Add(this.label3);
			this.relationshipPanel.Controls.Add(this.label2);
			this.relationshipPanel.Controls.Add(this.txtPlace);
			this.relationshipPanel.Controls.Add(this.txtDate);
			this.relationshipPanel.Controls.Add(this.txtTitle);
			this.relationshipPanel.Controls.Add(this.txtCategory);
			this.relationshipPanel.Controls.Add(this.label1);
			this.relationshipPanel.Name = "relationshipPanel";
			this.relationshipPanel.PanelGradientPaint = false;
			// 
			// txtDescription
			// 
			this.txtDescription.AllowWebBrowserDrop = false;
			resources.ApplyResources(this.txtDescription, "txtDescription");
			this.txtDescription.MinimumSize = new System.Drawing.Size(20, 20);
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.ScriptErrorsSuppressed = true;
			this.txtDescription.Url = new System.Uri("about:blank", System.UriKind.Absolute);
			this.txtDescription.WebBrowserShortcutsEnabled = false;
			this.txtDescription.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.txtDescription_Navigating);
			this.txtDescription.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.txtDescription_DocumentCompleted);
			// 
			// btnFontDown
			// 
			resources.ApplyResources(this.btnFontDown, "btnFontDown");
			this.btnFontDown.Name = "btnFontDown";
			this.btnFontDown.UseVisualStyleBackColor = true;
			this.btnFontDown.Click += new System.EventHandler(this.btnFontDown_Click);
			// 
			// btnFontUp
			// 
			resources.ApplyResources(this.btnFontUp, "btnFontUp");
			this.btnFontUp.Name = "btnFontUp";
			this.btnFontUp.UseVisualStyleBackColor = true;
			this.btnFontUp.Click += new System.EventHandler(this.btnFontUp_Click);
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// txtPlace
			// 
			resources.ApplyResources(this.txtPlace, "txtPlace");
			this.txtPlace.AutoEllipsis = true;
			this.txtPlace.Name = "txtPlace";
			// 
			// txtDate
			// 
			resources.ApplyResources(this.txtDate, "txtDate");
			this.txtDate.AutoEllipsis = true;
			this.txtDate.Name = "txtDate";
			// 
			// txtTitle
			// 
			resources.ApplyResources(this.txtTitle, "txtTitle");
			this.txtTitle.Name = "txtTitle";
			// 
			// txtCategory
			// 
			resources.ApplyResources(this.txtCategory, "txtCategory");
			this.txtCategory.AutoEllipsis = true;
			this.txtCategory.Name = "txtCategory";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// PeopleDetailsEditHistoricFactView
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.relationshipPanel);
			this.Name = "PeopleDetailsEditHistoricFactView";
			resources.ApplyResources(this, "$this");
			this.relationshipPanel.ResumeLayout(false);
			this.relationshipPanel.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
        public VELBELIO.UI.Common.CaptionPanel relationshipPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label txtPlace;
        private System.Windows.Forms.Label txtDate;
        private System.Windows.Forms.Label txtTitle;
        private System.Windows.Forms.Label txtCategory;
        private System.Windows.Forms.Button btnFontDown;
        private System.Windows.Forms.Button btnFontUp;
        private System.Windows.Forms.WebBrowser txtDescription;

	}
}
