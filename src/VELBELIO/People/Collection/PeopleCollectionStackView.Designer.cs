namespace VELBELIO.People.Collection
{
    partial class PeopleCollectionStackView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PeopleCollectionStackView));
            this.stackStrip = new VELBELIO.Shared.Controls.ToolStripEx();
            this.index = new System.Windows.Forms.ToolStripButton();
            this.bookmarks = new System.Windows.Forms.ToolStripButton();
            this.history = new System.Windows.Forms.ToolStripButton();
            this.stackStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // stackStrip
            // 
            this.stackStrip.CanOverflow = false;
            this.stackStrip.ClickThrough = true;
            resources.ApplyResources(this.stackStrip, "stackStrip");
            this.stackStrip.GripMargin = new System.Windows.Forms.Padding(0);
            this.stackStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.stackStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.index,
            this.bookmarks,
            this.history});
            this.stackStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.stackStrip.Name = "stackStrip";
            this.stackStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.stackStrip.SuppressHighlighting = false;
            // 
            // index
            // 
            this.index.Checked = true;
            this.index.CheckOnClick = true;
            this.index.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.index, "index");
            this.index.Margin = new System.Windows.Forms.Padding(0);
            this.index.Name = "index";
            this.index.Padding = new System.Windows.Forms.Padding(3);
            this.index.Click += new System.EventHandler(this.stackButton_Click);
            this.index.MouseEnter += new System.EventHandler(this.stackView_MouseEnter);
            this.index.MouseLeave += new System.EventHandler(this.stackView_MouseLeave);
            // 
            // bookmarks
            // 
            this.bookmarks.CheckOnClick = true;
            resources.ApplyResources(this.bookmarks, "bookmarks");
            this.bookmarks.Margin = new System.Windows.Forms.Padding(0);
            this.bookmarks.Name = "bookmarks";
            this.bookmarks.Padding = new System.Windows.Forms.Padding(3);
            this.bookmarks.Click += new System.EventHandler(this.stackButton_Click);
            this.bookmarks.MouseEnter += new System.EventHandler(this.stackView_MouseEnter);
            this.bookmarks.MouseLeave += new System.EventHandler(this.stackView_MouseLeave);
            // 
            // history
            // 
            this.history.CheckOnClick = true;
            resources.ApplyResources(this.history, "history");
            this.history.Margin = new System.Windows.Forms.Padding(0);
            this.history.Name = "history";
            this.history.Padding = new System.Windows.Forms.Padding(3);
            this.history.Click += new System.EventHandler(this.stackButton_Click);
            this.history.MouseEnter += new System.EventHandler(this.stackView_MouseEnter);
            this.history.MouseLeave += new System.EventHandler(this.stackView_MouseLeave);
            // 
            // PeopleCollectionStackView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.stackStrip);
            this.Name = "PeopleCollectionStackView";
            this.Load += new System.EventHandler(this.StackView_Load);
            this.stackStrip.ResumeLayout(false);
            this.stackStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private VELBELIO.Shared.Controls.ToolStripEx stackStrip;
        private System.Windows.Forms.ToolStripButton index;
        private System.Windows.Forms.ToolStripButton bookmarks;
        private System.Windows.Forms.ToolStripButton history;
    }
}
