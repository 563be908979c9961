namespace VELBELIO.People.Collection
{
    partial class NoNoteControl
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

        #endregion

        private System.Windows.Forms.Label lblNoNoteTitle;
        private System.Windows.Forms.Label lblNoSource;
    }
}
