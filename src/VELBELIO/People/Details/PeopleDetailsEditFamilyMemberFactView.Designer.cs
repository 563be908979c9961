using System.Windows.Forms;

namespace VELBELIO.People.Details
{
    partial class PeopleDetailsEditFamilyMemberFactView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ( disposing )
            {
                if ( this._presenter != null )
                {
                    this._presenter.Dispose();
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PeopleDetailsEditFamilyMemberFactView));
            this.familyFactPanel = new VELBELIO.UI.Common.CaptionPanel();
            this.panelDeath = new System.Windows.Forms.Panel();
            this.lblDeath = new System.Windows.Forms.Label();
            this.txtDeathPlace = new System.Windows.Forms.Label();
            this.txtDeathDate = new System.Windows.Forms.Label();
            this.panelMarriage = new System.Windows.Forms.Panel();
            this.lblMarriage = new System.Windows.Forms.Label();
            this.txtMarriagePlace = new System.Windows.Forms.Label();
            this.txtMarriageDate = new System.Windows.Forms.Label();
            this.panelBirth = new System.Windows.Forms.Panel();
            this.lblBirth = new System.Windows.Forms.Label();
            this.txtBirthPlace = new System.Windows.Forms.Label();
            this.txtBirthDate = new System.Windows.Forms.Label();
            this.imgPhoto = new System.Windows.Forms.Label();
            this.txtRelation = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.Label();
            this.familyFactPanel.SuspendLayout();
            this.panelDeath.SuspendLayout();
            this.panelMarriage.SuspendLayout();
            this.panelBirth.SuspendLayout();
            this.SuspendLayout();
            // 
            // familyFactPanel
            // 
            resources.ApplyResources(this.familyFactPanel, "familyFactPanel");
            this.familyFactPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(245)))), ((int)(((byte)(249)))));
            this.familyFactPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(178)))), ((int)(((byte)(201)))));
            this.familyFactPanel.BorderRoundedBottom = false;
            this.familyFactPanel.BorderRoundedTop = true;
            this.familyFactPanel.CaptionFont = null;
            this.familyFactPanel.CaptionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(64)))), ((int)(((byte)(96)))));
            this.familyFactPanel.CaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(178)))), ((int)(((byte)(201)))));
            this.familyFactPanel.CaptionGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(116)))), ((int)(((byte)(160)))));
            this.familyFactPanel.CaptionGradientPaint = false;
            this.familyFactPanel.CaptionHeight = 27;
            this.familyFactPanel.CaptionTextWidth = -1;
            this.familyFactPanel.CaptionVisible = true;
            this.familyFactPanel.Controls.Add(this.panelDeath);
            this.familyFactPanel.Controls.Add(this.panelMarriage);
            this.familyFactPanel.Controls.Add(this.panelBirth);
            this.familyFactPanel.Controls.Add(this.imgPhoto);
            this.familyFactPanel.Controls.Add(this.txtRelation);
            this.familyFactPanel.Controls.Add(this.txtName);
            this.familyFactPanel.FixResize = false;
            this.familyFactPanel.Name = "familyFactPanel";
            this.familyFactPanel.PanelGradientPaint = false;
            // 
            // panelDeath
            // 
            resources.ApplyResources(this.panelDeath, "panelDeath");
            this.panelDeath.Controls.Add(this.lblDeath);
            this.panelDeath.Controls.Add(this.txtDeathPlace);
            this.panelDeath.Controls.Add(this.txtDeathDate);
            this.panelDeath.Name = "panelDeath";
            // 
            // lblDeath
            // 
            resources.ApplyResources(this.lblDeath, "lblDeath");
            this.lblDeath.BackColor = System.Drawing.Color.Transparent;
            this.lblDeath.Name = "lblDeath";
            // 
            // txtDeathPlace
            // 
            resources.ApplyResources(this.txtDeathPlace, "txtDeathPlace");
            this.txtDeathPlace.AutoEllipsis = true;
            this.txtDeathPlace.BackColor = System.Drawing.Color.Transparent;
            this.txtDeathPlace.Name = "txtDeathPlace";
            // 
            // txtDeathDate
            // 
            resources.ApplyResources(this.txtDeathDate, "txtDeathDate");
            this.txtDeathDate.AutoEllipsis = true;
            this.txtDeathDate.BackColor = System.Drawing.Color.Transparent;
            this.txtDeathDate.Name = "txtDeathDate";
            // 
            // panelMarriage
            // 
            resources.ApplyResources(this.panelMarriage, "panelMarriage");
            this.panelMarriage.Controls.Add(this.lblMarriage);
            this.panelMarriage.Controls.Add(this.txtMarriagePlace);
            this.panelMarriage.Controls.Add(this.txtMarriageDate);
            this.panelMarriage.Name = "panelMarriage";
            // 
            // lblMarriage
            // 
            resources.ApplyResources(this.lblMarriage, "lblMarriage");
            this.lblMarriage.BackColor = System.Drawing.Color.Transparent;
            this.lblMarriage.Name = "lblMarriage";
            // 
            // txtMarriagePlace
            // 
            resources.ApplyResources(this.txtMarriagePlace, "txtMarriagePlace");
            this.txtMarriagePlace.AutoEllipsis = true;
            this.txtMarriagePlace.BackColor = System.Drawing.Color.Transparent;
            this.txtMarriagePlace.Name = "txtMarriagePlace";
            // 
            // txtMarriageDate
            // 
            resources.ApplyResources(this.txtMarriageDate, "txtMarriageDate");
            this.txtMarriageDate.AutoEllipsis = true;
            this.txtMarriageDate.BackColor = System.Drawing.Color.Transparent;
            this.txtMarriageDate.Name = "txtMarriageDate";
            // 
            // panelBirth
            // 
            resources.ApplyResources(this.panelBirth, "panelBirth");
            this.panelBirth.Controls.Add(this.lblBirth);
            this.panelBirth.Controls.Add(this.txtBirthPlace);
            this.panelBirth.Controls.Add(this.txtBirthDate);
            this.panelBirth.Name = "panelBirth";
            // 
            // lblBirth
            // 
            resources.ApplyResources(this.lblBirth, "lblBirth");
            this.lblBirth.BackColor = System.Drawing.Color.Transparent;
            this.lblBirth.Name = "lblBirth";
            // 
            // txtBirthPlace
            // 
            resources.ApplyResources(this.txtBirthPlace, "txtBirthPlace");
            this.txtBirthPlace.AutoEllipsis = true;
            this.txtBirthPlace.BackColor = System.Drawing.Color.Transparent;
            this.txtBirthPlace.Name = "txtBirthPlace";
            // 
            // txtBirthDate
            // 
            resources.ApplyResources(this.txtBirthDate, "txtBirthDate");
            this.txtBirthDate.AutoEllipsis = true;
            this.txtBirthDate.BackColor = System.Drawing.Color.Transparent;
            this.txtBirthDate.Name = "txtBirthDate";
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
            // PeopleDetailsEditFamilyMemberFactView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.familyFactPanel);
            this.Name = "PeopleDetailsEditFamilyMemberFactView";
            this.familyFactPanel.ResumeLayout(false);
            this.panelDeath.ResumeLayout(false);
            this.panelMarriage.ResumeLayout(false);
            this.panelBirth.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code

        public VELBELIO.UI.Common.CaptionPanel familyFactPanel;
        private System.Windows.Forms.Label lblDeath;
        private System.Windows.Forms.Label lblMarriage;
        private System.Windows.Forms.Label txtDeathPlace;
        private System.Windows.Forms.Label txtMarriagePlace;
        private System.Windows.Forms.Label txtDeathDate;
        private System.Windows.Forms.Label lblBirth;
        private System.Windows.Forms.Label txtMarriageDate;
        private System.Windows.Forms.Label txtBirthPlace;
        private System.Windows.Forms.Label txtBirthDate;
        private System.Windows.Forms.Label txtName;
        private System.Windows.Forms.Label imgPhoto;
        private System.Windows.Forms.Label txtRelation;
        private System.Windows.Forms.Panel panelDeath;
        private System.Windows.Forms.Panel panelMarriage;
        private System.Windows.Forms.Panel panelBirth;
    }
}
