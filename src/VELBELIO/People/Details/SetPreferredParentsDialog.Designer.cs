namespace VELBELIO.People.Details
{
    partial class SetPreferredParentsDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblParents;
        private System.Windows.Forms.ListBox lstParents;
        public System.Windows.Forms.CheckBox chkUpdatePedigree;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetPreferredParentsDialog));
            this.lblParents = new System.Windows.Forms.Label();
            this.lstParents = new System.Windows.Forms.ListBox();
            this.chkUpdatePedigree = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            resources.ApplyResources(this.lblParents, "lblParents");
            this.lblParents.Name = "lblParents";
            resources.ApplyResources(this.lstParents, "lstParents");
            this.lstParents.FormattingEnabled = true;
            this.lstParents.Name = "lstParents";
            resources.ApplyResources(this.chkUpdatePedigree, "chkUpdatePedigree");
            this.chkUpdatePedigree.Checked = true;
            this.chkUpdatePedigree.Name = "chkUpdatePedigree";
            this.chkUpdatePedigree.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblParents);
            this.Controls.Add(this.lstParents);
            this.Controls.Add(this.chkUpdatePedigree);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetPreferredParentsDialog";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
