namespace VELBELIO.People.Details
{
    partial class PeopleDetailsEditRelationshipView
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PeopleDetailsEditRelationshipView));
            this.panelRelationshipEdit = new VELBELIO.UI.Common.CaptionPanel();
            this.panelTabContainer = new System.Windows.Forms.Panel();
            this.lblTabs = new System.Windows.Forms.Label();
            this.tabContentPanel = new VELBELIO.UI.Common.Panel3D();
            this.tabMedia = new VELBELIO.UI.Common.TabButtonWithCount();
            this.tabNote = new VELBELIO.UI.Common.TabButtonWithCount();
            this.panelChild = new System.Windows.Forms.Panel();
            this.comboRelationChild = new System.Windows.Forms.ComboBox();
            this.lblRelationChild = new System.Windows.Forms.Label();
            this.panelSpouse = new System.Windows.Forms.Panel();
            this.lblStatusSpouse = new System.Windows.Forms.Label();
            this.comboStatusSpouse = new System.Windows.Forms.ComboBox();
            this.comboRelationSpouse = new System.Windows.Forms.ComboBox();
            this.chkPreferredSpouse = new System.Windows.Forms.CheckBox();
            this.lblRelationSpouse = new System.Windows.Forms.Label();
            this.panelParent = new System.Windows.Forms.Panel();
            this.grpPreferredParents = new System.Windows.Forms.GroupBox();
            this.lblPreferredMother = new System.Windows.Forms.Label();
            this.btnChange = new System.Windows.Forms.Button();
            this.lblPreferredFather = new System.Windows.Forms.Label();
            this.comboRelationParent = new System.Windows.Forms.ComboBox();
            this.labelRelationParent = new System.Windows.Forms.Label();
            this.chkPreferredParents = new System.Windows.Forms.CheckBox();
            this.panelBioArea = new System.Windows.Forms.Panel();
            this.imgPhoto = new System.Windows.Forms.Label();
            this.txtRelation = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.Label();
            this.panelRelationshipEdit.SuspendLayout();
            this.panelTabContainer.SuspendLayout();
            this.panelChild.SuspendLayout();
            this.panelSpouse.SuspendLayout();
            this.panelParent.SuspendLayout();
            this.grpPreferredParents.SuspendLayout();
            this.panelBioArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelRelationshipEdit
            // 
            resources.ApplyResources(this.panelRelationshipEdit, "panelRelationshipEdit");
            this.panelRelationshipEdit.BackColor = System.Drawing.Color.FromArgb(242, 245, 249);
            this.panelRelationshipEdit.BorderColor = System.Drawing.Color.FromArgb(158, 178, 201);
            this.panelRelationshipEdit.BorderRoundedBottom = false;
            this.panelRelationshipEdit.BorderRoundedTop = true;
            this.panelRelationshipEdit.CaptionFont = null;
            this.panelRelationshipEdit.CaptionForeColor = System.Drawing.Color.FromArgb(32, 64, 96);
            this.panelRelationshipEdit.CaptionGradientBegin = System.Drawing.Color.FromArgb(158, 178, 201);
            this.panelRelationshipEdit.CaptionGradientEnd = System.Drawing.Color.FromArgb(96, 116, 160);
            this.panelRelationshipEdit.CaptionGradientPaint = false;
            this.panelRelationshipEdit.CaptionHeight = 27;
            this.panelRelationshipEdit.CaptionTextWidth = -1;
            this.panelRelationshipEdit.CaptionVisible = true;
            this.panelRelationshipEdit.Controls.Add(this.panelTabContainer);
            this.panelRelationshipEdit.Controls.Add(this.panelChild);
            this.panelRelationshipEdit.Controls.Add(this.panelSpouse);
            this.panelRelationshipEdit.Controls.Add(this.panelParent);
            this.panelRelationshipEdit.Controls.Add(this.panelBioArea);
            this.panelRelationshipEdit.FixResize = false;
            this.panelRelationshipEdit.Name = "panelRelationshipEdit";
            this.panelRelationshipEdit.PanelGradientPaint = false;
            // 
            // panelTabContainer
            // 
            resources.ApplyResources(this.panelTabContainer, "panelTabContainer");
            this.panelTabContainer.Controls.Add(this.lblTabs);
            this.panelTabContainer.Controls.Add(this.tabContentPanel);
            this.panelTabContainer.Controls.Add(this.tabMedia);
            this.panelTabContainer.Controls.Add(this.tabNote);
            this.panelTabContainer.Name = "panelTabContainer";
            // 
            // lblTabs
            // 
            resources.ApplyResources(this.lblTabs, "lblTabs");
            this.lblTabs.Name = "lblTabs";
            // 
            // tabContentPanel
            // 
            resources.ApplyResources(this.tabContentPanel, "tabContentPanel");
            this.tabContentPanel.BackColor = System.Drawing.Color.FromArgb(242, 245, 249);
            this.tabContentPanel.Draw3D = false;
            this.tabContentPanel.GradientBegin = System.Drawing.Color.FromArgb(242, 245, 249);
            this.tabContentPanel.GradientEnd = System.Drawing.Color.FromArgb(204, 220, 238);
            this.tabContentPanel.Name = "tabContentPanel";
            this.tabContentPanel.Resize += new System.EventHandler(this.tabContentPanel_Resize);
            // 
            // tabMedia
            // 
            resources.ApplyResources(this.tabMedia, "tabMedia");
            this.tabMedia.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tabMedia.Name = "tabMedia";
            this.tabMedia.UseVisualStyleBackColor = false;
            this.tabMedia.Click += new System.EventHandler(this.tabMedia_Click);
            // 
            // tabNote
            // 
            resources.ApplyResources(this.tabNote, "tabNote");
            this.tabNote.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tabNote.Name = "tabNote";
            this.tabNote.UseVisualStyleBackColor = false;
            this.tabNote.Click += new System.EventHandler(this.tabNote_Click);
            // 
            // panelChild
            // 
            resources.ApplyResources(this.panelChild, "panelChild");
            this.panelChild.Controls.Add(this.comboRelationChild);
            this.panelChild.Controls.Add(this.lblRelationChild);
            this.panelChild.Name = "panelChild";
            // 
            // comboRelationChild
            // 
            resources.ApplyResources(this.comboRelationChild, "comboRelationChild");
            this.comboRelationChild.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRelationChild.FormattingEnabled = true;
            this.comboRelationChild.Name = "comboRelationChild";
            this.comboRelationChild.SelectedIndexChanged += new System.EventHandler(this.comboRelationChild_SelectedIndexChanged);
            // 
            // lblRelationChild
            // 
            resources.ApplyResources(this.lblRelationChild, "lblRelationChild");
            this.lblRelationChild.Name = "lblRelationChild";
            // 
            // panelSpouse
            // 
            resources.ApplyResources(this.panelSpouse, "panelSpouse");
            this.panelSpouse.Controls.Add(this.lblStatusSpouse);
            this.panelSpouse.Controls.Add(this.comboStatusSpouse);
            this.panelSpouse.Controls.Add(this.comboRelationSpouse);
            this.panelSpouse.Controls.Add(this.chkPreferredSpouse);
            this.panelSpouse.Controls.Add(this.lblRelationSpouse);
            this.panelSpouse.Name = "panelSpouse";
            // 
            // lblStatusSpouse
            // 
            resources.ApplyResources(this.lblStatusSpouse, "lblStatusSpouse");
            this.lblStatusSpouse.Name = "lblStatusSpouse";
            // 
            // comboStatusSpouse
            // 
            resources.ApplyResources(this.comboStatusSpouse, "comboStatusSpouse");
            this.comboStatusSpouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboStatusSpouse.FormattingEnabled = true;
            this.comboStatusSpouse.Name = "comboStatusSpouse";
            this.comboStatusSpouse.SelectedIndexChanged += new System.EventHandler(this.comboStatusSpouse_SelectedIndexChanged);
            // 
            // comboRelationSpouse
            // 
            resources.ApplyResources(this.comboRelationSpouse, "comboRelationSpouse");
            this.comboRelationSpouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRelationSpouse.FormattingEnabled = true;
            this.comboRelationSpouse.Name = "comboRelationSpouse";
            this.comboRelationSpouse.SelectedIndexChanged += new System.EventHandler(this.comboRelationSpouse_SelectedIndexChanged);
            // 
            // chkPreferredSpouse
            // 
            resources.ApplyResources(this.chkPreferredSpouse, "chkPreferredSpouse");
            this.chkPreferredSpouse.Checked = true;
            this.chkPreferredSpouse.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPreferredSpouse.FlatAppearance.BorderSize = 0;
            this.chkPreferredSpouse.Name = "chkPreferredSpouse";
            this.chkPreferredSpouse.UseVisualStyleBackColor = true;
            this.chkPreferredSpouse.Click += new System.EventHandler(this.chkPreferredSpouse_CheckedChanged);
            // 
            // lblRelationSpouse
            // 
            resources.ApplyResources(this.lblRelationSpouse, "lblRelationSpouse");
            this.lblRelationSpouse.Name = "lblRelationSpouse";
            // 
            // panelParent
            // 
            resources.ApplyResources(this.panelParent, "panelParent");
            this.panelParent.Controls.Add(this.grpPreferredParents);
            this.panelParent.Controls.Add(this.comboRelationParent);
            this.panelParent.Controls.Add(this.labelRelationParent);
            this.panelParent.Controls.Add(this.chkPreferredParents);
            this.panelParent.Name = "panelParent";
            // 
            // grpPreferredParents
            // 
            resources.ApplyResources(this.grpPreferredParents, "grpPreferredParents");
            this.grpPreferredParents.Controls.Add(this.lblPreferredMother);
            this.grpPreferredParents.Controls.Add(this.btnChange);
            this.grpPreferredParents.Controls.Add(this.lblPreferredFather);
            this.grpPreferredParents.Name = "grpPreferredParents";
            this.grpPreferredParents.TabStop = false;
            // 
            // lblPreferredMother
            // 
            resources.ApplyResources(this.lblPreferredMother, "lblPreferredMother");
            this.lblPreferredMother.AutoEllipsis = true;
            this.lblPreferredMother.Name = "lblPreferredMother";
            // 
            // btnChange
            // 
            resources.ApplyResources(this.btnChange, "btnChange");
            this.btnChange.Name = "btnChange";
            this.btnChange.UseVisualStyleBackColor = true;
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // lblPreferredFather
            // 
            resources.ApplyResources(this.lblPreferredFather, "lblPreferredFather");
            this.lblPreferredFather.AutoEllipsis = true;
            this.lblPreferredFather.Name = "lblPreferredFather";
            // 
            // comboRelationParent
            // 
            resources.ApplyResources(this.comboRelationParent, "comboRelationParent");
            this.comboRelationParent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRelationParent.FormattingEnabled = true;
            this.comboRelationParent.Name = "comboRelationParent";
            this.comboRelationParent.SelectedIndexChanged += new System.EventHandler(this.comboRelationParent_SelectedIndexChanged);
            // 
            // labelRelationParent
            // 
            resources.ApplyResources(this.labelRelationParent, "labelRelationParent");
            this.labelRelationParent.Name = "labelRelationParent";
            // 
            // chkPreferredParents
            // 
            resources.ApplyResources(this.chkPreferredParents, "chkPreferredParents");
            this.chkPreferredParents.Checked = true;
            this.chkPreferredParents.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPreferredParents.Name = "chkPreferredParents";
            this.chkPreferredParents.UseVisualStyleBackColor = true;
            this.chkPreferredParents.CheckedChanged += new System.EventHandler(this.chkPreferredParents_CheckedChanged);
            this.chkPreferredParents.Click += new System.EventHandler(this.chkPreferredParent_CheckedChanged);
            // 
            // panelBioArea
            // 
            resources.ApplyResources(this.panelBioArea, "panelBioArea");
            this.panelBioArea.Controls.Add(this.imgPhoto);
            this.panelBioArea.Controls.Add(this.txtRelation);
            this.panelBioArea.Controls.Add(this.txtName);
            this.panelBioArea.Name = "panelBioArea";
            // 
            // imgPhoto
            // 
            resources.ApplyResources(this.imgPhoto, "imgPhoto");
            this.imgPhoto.BackColor = System.Drawing.Color.Transparent;
            this.imgPhoto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.imgPhoto.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.imgPhoto.Name = "imgPhoto";
            this.imgPhoto.Paint += new System.Windows.Forms.PaintEventHandler(this.imgPhoto_Paint);
            // 
            // txtRelation
            // 
            resources.ApplyResources(this.txtRelation, "txtRelation");
            this.txtRelation.AutoEllipsis = true;
            this.txtRelation.BackColor = System.Drawing.Color.Transparent;
            this.txtRelation.Name = "txtRelation";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.AutoEllipsis = true;
            this.txtName.BackColor = System.Drawing.Color.Transparent;
            this.txtName.Name = "txtName";
            // 
            // PeopleDetailsEditRelationshipView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panelRelationshipEdit);
            this.Name = "PeopleDetailsEditRelationshipView";
            this.panelRelationshipEdit.ResumeLayout(false);
            this.panelTabContainer.ResumeLayout(false);
            this.panelChild.ResumeLayout(false);
            this.panelChild.PerformLayout();
            this.panelSpouse.ResumeLayout(false);
            this.panelSpouse.PerformLayout();
            this.panelParent.ResumeLayout(false);
            this.panelParent.PerformLayout();
            this.grpPreferredParents.ResumeLayout(false);
            this.panelBioArea.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        public VELBELIO.UI.Common.CaptionPanel panelRelationshipEdit;
        private System.Windows.Forms.CheckBox chkPreferredSpouse;
        private System.Windows.Forms.ComboBox comboRelationSpouse;
        private System.Windows.Forms.Label lblRelationSpouse;
        private System.Windows.Forms.Panel panelParent;
        private System.Windows.Forms.ComboBox comboRelationParent;
        private System.Windows.Forms.Label labelRelationParent;
        private System.Windows.Forms.Panel panelSpouse;
        private System.Windows.Forms.Panel panelBioArea;
        private System.Windows.Forms.Label lblStatusSpouse;
        private System.Windows.Forms.ComboBox comboStatusSpouse;
        private System.Windows.Forms.CheckBox chkPreferredParents;
        private System.Windows.Forms.Label imgPhoto;
        private System.Windows.Forms.Label txtRelation;
        private System.Windows.Forms.Label txtName;
        private System.Windows.Forms.GroupBox grpPreferredParents;
        private System.Windows.Forms.Label lblPreferredMother;
        private System.Windows.Forms.Label lblPreferredFather;
        private System.Windows.Forms.Button btnChange;
        private System.Windows.Forms.Panel panelChild;
        private System.Windows.Forms.ComboBox comboRelationChild;
        private System.Windows.Forms.Label lblRelationChild;
        private System.Windows.Forms.Panel panelTabContainer;
        private System.Windows.Forms.Label lblTabs;
        private VELBELIO.UI.Common.Panel3D tabContentPanel;
        private VELBELIO.UI.Common.TabButtonWithCount tabMedia;
        private VELBELIO.UI.Common.TabButtonWithCount tabNote;
    }
}
