namespace VELBELIO.People.Collection
{
    partial class NoteControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NoteControl));
            this.RTB = new System.Windows.Forms.RichTextBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.divider = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // RTB
            // 
            resources.ApplyResources(this.RTB, "RTB");
            this.RTB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.RTB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RTB.DetectUrls = false;
            this.RTB.Name = "RTB";
            this.RTB.ReadOnly = true;
            this.RTB.TabStop = false;
            this.RTB.Click += new System.EventHandler(this.RTB_Click);
            this.RTB.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.RTB_MouseDoubleClick);
            this.RTB.MouseEnter += new System.EventHandler(this.RTB_MouseEnter);
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.AutoEllipsis = true;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Click += new System.EventHandler(this.RTB_Click);
            this.lblTitle.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.RTB_MouseDoubleClick);
            this.lblTitle.MouseEnter += new System.EventHandler(this.RTB_MouseEnter);
            // 
            // divider
            // 
            resources.ApplyResources(this.divider, "divider");
            this.divider.BackColor = System.Drawing.Color.Black;
            this.divider.Name = "divider";
            this.divider.Click += new System.EventHandler(this.RTB_Click);
            this.divider.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.RTB_MouseDoubleClick);
            this.divider.MouseEnter += new System.EventHandler(this.RTB_MouseEnter);
            // 
            // NoteControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.divider);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.RTB);
            this.Name = "NoteControl";
            this.Resize += new System.EventHandler(this.NoteControl_Resize);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        internal System.Windows.Forms.RichTextBox RTB;
        private System.Windows.Forms.Label divider;
    }
}
