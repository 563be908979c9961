namespace VELBELIO.People.Collection
{
    partial class SortChildrenByBirthDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.CheckBox chkShowWithoutPrompt;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.RadioButton rbtnSortAll;
        private System.Windows.Forms.RadioButton rbtnSortFamily;
        private System.Windows.Forms.CheckBox chkBackup;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SortChildrenByBirthDialog));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.chkShowWithoutPrompt = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.chkBackup = new System.Windows.Forms.CheckBox();
            this.rbtnSortAll = new System.Windows.Forms.RadioButton();
            this.rbtnSortFamily = new System.Windows.Forms.RadioButton();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.helpProvider.SetHelpKeyword(this.btnOK, resources.GetString("btnOK.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.btnOK, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnOK.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.btnOK, resources.GetString("btnOK.HelpString"));
            this.btnOK.Name = "btnOK";
            this.helpProvider.SetShowHelp(this.btnOK, ((bool)(resources.GetObject("btnOK.ShowHelp"))));
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.helpProvider.SetHelpKeyword(this.btnCancel, resources.GetString("btnCancel.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.btnCancel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnCancel.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.btnCancel, resources.GetString("btnCancel.HelpString"));
            this.btnCancel.Name = "btnCancel";
            this.helpProvider.SetShowHelp(this.btnCancel, ((bool)(resources.GetObject("btnCancel.ShowHelp"))));
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.helpProvider.SetHelpKeyword(this.btnHelp, resources.GetString("btnHelp.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.btnHelp, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("btnHelp.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.btnHelp, resources.GetString("btnHelp.HelpString"));
            this.btnHelp.Name = "btnHelp";
            this.helpProvider.SetShowHelp(this.btnHelp, ((bool)(resources.GetObject("btnHelp.ShowHelp"))));
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // chkShowWithoutPrompt
            // 
            resources.ApplyResources(this.chkShowWithoutPrompt, "chkShowWithoutPrompt");
            this.helpProvider.SetHelpKeyword(this.chkShowWithoutPrompt, resources.GetString("chkShowWithoutPrompt.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.chkShowWithoutPrompt, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("chkShowWithoutPrompt.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.chkShowWithoutPrompt, resources.GetString("chkShowWithoutPrompt.HelpString"));
            this.chkShowWithoutPrompt.Name = "chkShowWithoutPrompt";
            this.helpProvider.SetShowHelp(this.chkShowWithoutPrompt, ((bool)(resources.GetObject("chkShowWithoutPrompt.ShowHelp"))));
            this.chkShowWithoutPrompt.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.chkBackup, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.rbtnSortAll, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkShowWithoutPrompt, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.rbtnSortFamily, 0, 0);
            this.helpProvider.SetHelpKeyword(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.tableLayoutPanel1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tableLayoutPanel1.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.tableLayoutPanel1, resources.GetString("tableLayoutPanel1.HelpString"));
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // chkBackup
            // 
            resources.ApplyResources(this.chkBackup, "chkBackup");
            this.helpProvider.SetHelpKeyword(this.chkBackup, resources.GetString("chkBackup.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.chkBackup, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("chkBackup.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.chkBackup, resources.GetString("chkBackup.HelpString"));
            this.chkBackup.Name = "chkBackup";
            this.helpProvider.SetShowHelp(this.chkBackup, ((bool)(resources.GetObject("chkBackup.ShowHelp"))));
            this.chkBackup.UseVisualStyleBackColor = true;
            // 
            // rbtnSortAll
            // 
            resources.ApplyResources(this.rbtnSortAll, "rbtnSortAll");
            this.helpProvider.SetHelpKeyword(this.rbtnSortAll, resources.GetString("rbtnSortAll.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.rbtnSortAll, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rbtnSortAll.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.rbtnSortAll, resources.GetString("rbtnSortAll.HelpString"));
            this.rbtnSortAll.Name = "rbtnSortAll";
            this.helpProvider.SetShowHelp(this.rbtnSortAll, ((bool)(resources.GetObject("rbtnSortAll.ShowHelp"))));
            this.rbtnSortAll.UseVisualStyleBackColor = true;
            // 
            // rbtnSortFamily
            // 
            resources.ApplyResources(this.rbtnSortFamily, "rbtnSortFamily");
            this.rbtnSortFamily.Checked = true;
            this.helpProvider.SetHelpKeyword(this.rbtnSortFamily, resources.GetString("rbtnSortFamily.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this.rbtnSortFamily, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("rbtnSortFamily.HelpNavigator"))));
            this.helpProvider.SetHelpString(this.rbtnSortFamily, resources.GetString("rbtnSortFamily.HelpString"));
            this.rbtnSortFamily.Name = "rbtnSortFamily";
            this.helpProvider.SetShowHelp(this.rbtnSortFamily, ((bool)(resources.GetObject("rbtnSortFamily.ShowHelp"))));
            this.rbtnSortFamily.TabStop = true;
            this.rbtnSortFamily.UseVisualStyleBackColor = true;
            this.rbtnSortFamily.CheckedChanged += new System.EventHandler(this.rbtnSort_CheckedChanged);
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // SortChildrenByBirthDialog
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.helpProvider.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SortChildrenByBirthDialog";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
