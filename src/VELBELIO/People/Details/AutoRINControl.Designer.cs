namespace VELBELIO.People.Details
{
	partial class AutoRINControl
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
			_isDisposing = true;
			if (disposing && (components != null))
			{
				components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoRINControl));
            this.labelGlow4 = new System.Windows.Forms.Label();
            this.labelGlow3 = new System.Windows.Forms.Label();
            this.labelGlow2 = new System.Windows.Forms.Label();
            this.labelGlow1 = new System.Windows.Forms.Label();
            this.readOnlyControl = new VELBELIO.Shared.Controls.ReadOnlyTextBoxWithIconControl();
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
            // readOnlyControl
            // 
            this.readOnlyControl.AlwaysShowIcon = false;
            resources.ApplyResources(this.readOnlyControl, "readOnlyControl");
            this.readOnlyControl.IconEnabled = true;
            this.readOnlyControl.IsReadOnly = false;
            this.readOnlyControl.Name = "readOnlyControl";
            this.readOnlyControl.TextString = "";
            this.readOnlyControl.IconClicked += new System.EventHandler(this.readOnlyControl_IconClicked);
            // 
            // AutoRINControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.readOnlyControl);
            this.Controls.Add(this.labelGlow4);
            this.Controls.Add(this.labelGlow3);
            this.Controls.Add(this.labelGlow2);
            this.Controls.Add(this.labelGlow1);
            this.Name = "AutoRINControl";
            this.ResumeLayout(false);

		}
		#endregion

        private VELBELIO.Shared.Controls.ReadOnlyTextBoxWithIconControl readOnlyControl;
		private System.Windows.Forms.Label labelGlow4;
		private System.Windows.Forms.Label labelGlow3;
		private System.Windows.Forms.Label labelGlow2;
		private System.Windows.Forms.Label labelGlow1;
	}
}
