using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VELBELIO.Shared;
using VELBELIO.Shared.Controls;

namespace VELBELIO.People.Collection
{
	[ToolboxItem(false)]
	public class NoNoteControl : UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblNoNoteTitle;
		private System.Windows.Forms.Label lblNoSource;

		/// <summary>
		/// Placeholder shown when there is no note. With enlarged set, both labels get the enlarged
		/// font and are scaled by the measured size ratio.
		/// </summary>
		public NoNoteControl(bool enlarged)
		{
			InitializeComponent();
			// Runs after InitializeComponent so the settings colours replace the designer's
			// DarkGray.
			SetupColors();

			if (enlarged)
			{
				// Scaling and moving are suspended into one layout pass.
				this.SuspendLayout();
				Font f = EoteUtils.GetEnlargedFont(this.lblNoNoteTitle.Font);
				float scalew, scaleh;
				EoteUtils.MeasureScale(f, this.lblNoNoteTitle.Font, out scalew, out scaleh);
				this.lblNoNoteTitle.Font = f;
				EoteUtils.ScaleWH(this.lblNoNoteTitle, scalew, scaleh);
	
				Font s = EoteUtils.GetEnlargedFont(this.lblNoSource.Font);
				float scaleWSource, scaleHSource;
				EoteUtils.MeasureScale(s, this.lblNoSource.Font, out scaleWSource, out scaleHSource); 
				this.lblNoSource.Font = s;
				EoteUtils.ScaleWH(this.lblNoSource, scaleWSource, scaleHSource);

				//re-position lblNoSource after lblNoNoteTitle is resized
				this.lblNoSource.Location = new Point(this.lblNoSource.Location.X, 
					this.lblNoNoteTitle.Bottom + 16);
				this.ResumeLayout();
			}

		}
		private void SetupColors()
		{
			this.BackColor = Settings.Default.ControlLightColor;
			this.lblNoNoteTitle.ForeColor = Settings.Default.ControlTextSoft;
			this.lblNoSource.ForeColor = Settings.Default.ControlTextSoft;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NoNoteControl));
			this.lblNoNoteTitle = new System.Windows.Forms.Label();
			this.lblNoSource = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblNoNoteTitle
			// 
			resources.ApplyResources(this.lblNoNoteTitle, "lblNoNoteTitle");
			this.lblNoNoteTitle.AutoEllipsis = true;
			this.lblNoNoteTitle.ForeColor = System.Drawing.Color.DarkGray;
			this.lblNoNoteTitle.Name = "lblNoNoteTitle";
			// 
			// lblNoSource
			// 
			resources.ApplyResources(this.lblNoSource, "lblNoSource");
			this.lblNoSource.ForeColor = System.Drawing.Color.DarkGray;
			this.lblNoSource.Name = "lblNoSource";
			// 
			// NoNoteControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.lblNoNoteTitle);
			this.Controls.Add(this.lblNoSource);
			this.Name = "NoNoteControl";
			this.ResumeLayout(false);

		}
	}
}
