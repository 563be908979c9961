namespace VELBELIO.People.Collection
{
    partial class MergePeopleDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.DataGridView gridFacts;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnFact;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnDestination;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnSource;
        private System.Windows.Forms.DataGridViewComboBoxColumn columnAction;
        private System.Windows.Forms.FlowLayoutPanel panelButtons;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MergePeopleDialog));
            this.labelInfo = new System.Windows.Forms.Label();
            this.gridFacts = new System.Windows.Forms.DataGridView();
            this.columnFact = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnDestination = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnSource = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnAction = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.panelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridFacts)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            resources.ApplyResources(this.labelInfo, "labelInfo");
            this.labelInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelInfo.Name = "labelInfo";
            // 
            // gridFacts
            // 
            this.gridFacts.AllowUserToAddRows = false;
            this.gridFacts.AllowUserToDeleteRows = false;
            this.gridFacts.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridFacts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnFact,
            this.columnDestination,
            this.columnSource,
            this.columnAction});
            this.gridFacts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridFacts.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gridFacts.Name = "gridFacts";
            this.gridFacts.RowHeadersVisible = false;
            // 
            // columnFact
            // 
            resources.ApplyResources(this.columnFact, "columnFact");
            this.columnFact.Name = "columnFact";
            this.columnFact.ReadOnly = true;
            // 
            // columnDestination
            // 
            resources.ApplyResources(this.columnDestination, "columnDestination");
            this.columnDestination.Name = "columnDestination";
            this.columnDestination.ReadOnly = true;
            // 
            // columnSource
            // 
            resources.ApplyResources(this.columnSource, "columnSource");
            this.columnSource.Name = "columnSource";
            this.columnSource.ReadOnly = true;
            // 
            // columnAction
            // 
            resources.ApplyResources(this.columnAction, "columnAction");
            this.columnAction.Name = "columnAction";
            // 
            // panelButtons
            // 
            this.panelButtons.AutoSize = true;
            this.panelButtons.Controls.Add(this.buttonCancel);
            this.panelButtons.Controls.Add(this.buttonOK);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.panelButtons.Name = "panelButtons";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // MergePeopleDialog
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.gridFacts);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.panelButtons);
            this.MinimizeBox = false;
            this.Name = "MergePeopleDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.gridFacts)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
