namespace VELBELIO.People.Collection
{
    partial class DateTextFactControl
    {
        private System.ComponentModel.IContainer components;
        private VELBELIO.Shared.Controls.DateWithIconControl textBoxDate;
        private VELBELIO.Shared.Controls.HintTextBox textBoxData;
        private System.Windows.Forms.Label labelFactName;
        private FactSourceIndicator btnSource;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DateTextFactControl));
            this.labelFactName = new System.Windows.Forms.Label();
            this.textBoxDate = new VELBELIO.Shared.Controls.DateWithIconControl();
            this.textBoxData = new VELBELIO.Shared.Controls.HintTextBox(this.components);
            this.btnSource = new FactSourceIndicator();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxData)).BeginInit();
            this.SuspendLayout();
            // 
            // labelFactName
            // 
            resources.ApplyResources(this.labelFactName, "labelFactName");
            this.labelFactName.Name = "labelFactName";
            this.labelFactName.AutoSize = true;
            // 
            // textBoxDate
            // 
            this.textBoxDate.AlwaysShowIcon = false;
            resources.ApplyResources(this.textBoxDate, "textBoxDate");
            this.textBoxDate.Date = null;
            this.textBoxDate.DateString = "";
            this.textBoxDate.Name = "textBoxDate";
            this.textBoxDate.NonCriticalParseError = null;
            this.textBoxDate.ReplaceNewLineWithSpaceOnPaste = true;
            this.textBoxDate.Person = null;
            // 
            // textBoxData
            // 
            resources.ApplyResources(this.textBoxData, "textBoxData");
            this.textBoxData.FastFillLetterMinimum = 4;
            this.textBoxData.FastFillMode = VELBELIO.Shared.Controls.FastFillMode.None;
            this.textBoxData.ForeColor = System.Drawing.SystemColors.GrayText;
            this.textBoxData.HintColor = System.Drawing.SystemColors.GrayText;
            this.textBoxData.HintText = "Description";
            this.textBoxData.LeaveOnEnter = true;
            this.textBoxData.Name = "textBoxData";
            this.textBoxData.PopupEnabled = true;
            this.textBoxData.ResetTextOnEscape = true;
            this.textBoxData.ReplaceNewLineWithSpaceOnPaste = true;
            this.textBoxData.Validated += new System.EventHandler(this.TextDataChangedHandler);
            // 
            // btnSource
            // 
            resources.ApplyResources(this.btnSource, "btnSource");
            this.btnSource.DBManager = null;
            this.btnSource.Fact = null;
            this.btnSource.HasSource = false;
            this.btnSource.Name = "btnSource";
            this.btnSource.Owner = null;
            this.btnSource.SourcesExist = false;
            this.btnSource.TabStop = false;
            // 
            // DateTextFactControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnSource);
            this.Controls.Add(this.textBoxDate);
            this.Controls.Add(this.textBoxData);
            this.Controls.Add(this.labelFactName);
            this.Name = "EventFactControl";
            ((System.ComponentModel.ISupportInitialize)(this.textBoxData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
