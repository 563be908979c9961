namespace VELBELIO.People.Collection
{
    partial class RINFactControl
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttributeFactControl));
            this.labelFactName = new System.Windows.Forms.Label();
            this.readOnlyTextBox = new VELBELIO.Shared.Controls.ReadOnlyTextBoxWithIconControl();
            this.btnSource = new FactSourceIndicator();
            this.SuspendLayout();
            // 
            // labelFactName
            // 
            resources.ApplyResources(this.labelFactName, "labelFactName");
            this.labelFactName.Name = "labelFactName";
            this.labelFactName.AutoSize = true;
            // 
            // readOnlyTextBox
            // 
            resources.ApplyResources(this.readOnlyTextBox, "readOnlyTextBox");
            this.readOnlyTextBox.textBox.LeaveOnEnter = true;
            this.readOnlyTextBox.Name = "textBoxData";
            this.readOnlyTextBox.textBox.ResetTextOnEscape = true;
            this.readOnlyTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.readOnlyTextBox.textBox.Leave += new System.EventHandler(this.DataChangedHandler);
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
            // RINFactControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.btnSource);
            this.Controls.Add(this.readOnlyTextBox);
            this.Controls.Add(this.labelFactName);
            this.Name = "AttributeFactControl";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private VELBELIO.Shared.Controls.ReadOnlyTextBoxWithIconControl readOnlyTextBox;
        private System.Windows.Forms.Label labelFactName;
        private FactSourceIndicator btnSource;
    }
}
