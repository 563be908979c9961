namespace VELBELIO.People.Collection
{
    partial class PeopleCollectionFamilyPanel
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PeopleCollectionFamilyPanel));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.enlargeButton = new VELBELIO.Shared.Controls.EnlargeButton();
            this.panelChildren = new System.Windows.Forms.Panel();
            this.dataGridViewChildren = new VELBELIO.UI.Common.DataGridViewEx();
            this.NavigateColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.BlendedColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.ChildrenColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SexColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BirthColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DeathColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LdsColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.panelMarriage = new System.Windows.Forms.TableLayoutPanel();
            this.lblHorzSpacer2 = new System.Windows.Forms.Label();
            this.labelMarriage2 = new System.Windows.Forms.Label();
            this.lblHorzSpacer1 = new System.Windows.Forms.Label();
            this.labelMarriageInfo2 = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.buttonEditMarriage2 = new System.Windows.Forms.ToolStripButton();
            this.buttonChildOrderMoveUp2 = new System.Windows.Forms.ToolStripButton();
            this.buttonChildOrderMoveDown2 = new System.Windows.Forms.ToolStripButton();
            this.buttonChildOrderSort2 = new System.Windows.Forms.ToolStripButton();
            this.buttonBlendedFamilies2 = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelSpouse1BackPanel = new System.Windows.Forms.Panel();
            this.panelSpouse1 = new System.Windows.Forms.Panel();
            this.ldsOrdinance1 = new VELBELIO.UI.Common.LDSOrdinance();
            this.labelSpouse1BirthDate = new VELBELIO.UI.Common.LabelMouseTransparent();
            this.labelSpouse1BirthPlace = new VELBELIO.UI.Common.LabelMouseTransparent();
            this.labelSpouse1DeathDate = new VELBELIO.UI.Common.LabelMouseTransparent();
            this.labelSpouse1DeathPlace = new VELBELIO.UI.Common.LabelMouseTransparent();
            this.labelSpouse1SpousesCount = new VELBELIO.UI.Common.LabelMouseTransparent();
            this.buttonSpouse1Spouses = new System.Windows.Forms.Button();
            this.labelSpouse1Name = new VELBELIO.UI.Common.LabelMouseTransparent();
            this.labelSpouse1Died = new VELBELIO.UI.Common.LabelMouseTransparent();
            this.labelSpouse1Born = new VELBELIO.UI.Common.LabelMouseTransparent();
            this.panelSpouse2BackPanel = new System.Windows.Forms.Panel();
            this.panelSpouse2 = new System.Windows.Forms.Panel();
            this.ldsOrdinance2 = new VELBELIO.UI.Common.LDSOrdinance();
            this.labelSpouse2BirthDate = new VELBELIO.UI.Common.LabelMouseTransparent();
            this.labelSpouse2BirthPlace = new VELBELIO.UI.Common.LabelMouseTransparent();
            this.labelSpouse2DeathDate = new VELBELIO.UI.Common.LabelMouseTransparent();
            this.labelSpouse2SpousesCount = new VELBELIO.UI.Common.LabelMouseTransparent();
            this.buttonSpouse2Spouses = new System.Windows.Forms.Button();
            this.labelSpouse2DeathPlace = new VELBELIO.UI.Common.LabelMouseTransparent();
            this.labelSpouse2Name = new VELBELIO.UI.Common.LabelMouseTransparent();
            this.labelSpouse2Died = new VELBELIO.UI.Common.LabelMouseTransparent();
            this.labelSpouse2Born = new VELBELIO.UI.Common.LabelMouseTransparent();
            this.imageListFamilyPanel = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStripSpouse1Spouses = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStripSpouse2Spouses = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStripChildParents = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonMaternalParents = new VELBELIO.UI.Common.GradientImageButton();
            this.buttonPaternalParents = new VELBELIO.UI.Common.GradientImageButton();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.miniToolStrip = new System.Windows.Forms.ToolStrip();
            this.panelChildren.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewChildren)).BeginInit();
            this.panelMarriage.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelSpouse1BackPanel.SuspendLayout();
            this.panelSpouse1.SuspendLayout();
            this.panelSpouse2BackPanel.SuspendLayout();
            this.panelSpouse2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // enlargeButton
            // 
            resources.ApplyResources(this.enlargeButton, "enlargeButton");
            this.enlargeButton.Name = "enlargeButton";
            this.enlargeButton.CheckedChanged += new System.EventHandler(this.enlargeButton_CheckedChanged);
            // 
            // panelChildren
            // 
            this.panelChildren.Controls.Add(this.dataGridViewChildren);
            this.panelChildren.Controls.Add(this.panelMarriage);
            resources.ApplyResources(this.panelChildren, "panelChildren");
            this.panelChildren.Name = "panelChildren";
            // 
            // dataGridViewChildren
            // 
            this.dataGridViewChildren.AllowUserToAddRows = false;
            this.dataGridViewChildren.AllowUserToDeleteRows = false;
            this.dataGridViewChildren.AllowUserToResizeColumns = false;
            this.dataGridViewChildren.AllowUserToResizeRows = false;
            this.dataGridViewChildren.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewChildren.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewChildren.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewChildren.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewChildren.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.dataGridViewChildren, "dataGridViewChildren");
            this.dataGridViewChildren.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewChildren.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NavigateColumn,
            this.BlendedColumn,
            this.ChildrenColumn,
            this.SexColumn,
            this.BirthColumn,
            this.DeathColumn,
            this.LdsColumn});
            this.dataGridViewChildren.Cursor = System.Windows.Forms.Cursors.Arrow;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewChildren.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewChildren.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewChildren.EnableHeadersVisualStyles = false;
            this.dataGridViewChildren.GridColor = System.Drawing.Color.White;
            this.dataGridViewChildren.MultiSelect = false;
            this.dataGridViewChildren.Name = "dataGridViewChildren";
            this.dataGridViewChildren.ReadOnly = true;
            this.dataGridViewChildren.RowHeadersVisible = false;
            this.dataGridViewChildren.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewChildren.ShowCellErrors = false;
            this.dataGridViewChildren.ShowEditingIcon = false;
            this.dataGridViewChildren.ShowRowErrors = false;
            this.dataGridViewChildren.StandardTab = true;
            this.dataGridViewChildren.TabStop = false;
            this.dataGridViewChildren.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewChildren_CellFormatting);
            this.dataGridViewChildren.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewChildren_CellMouseEnter);
            this.dataGridViewChildren.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewChildren_CellMouseLeave);
            this.dataGridViewChildren.SelectionChanged += new System.EventHandler(this.dataGridViewChildren_SelectionChanged);
            this.dataGridViewChildren.VisibleChanged += new System.EventHandler(this.dataGridViewChildren_VisibleChanged);
            this.dataGridViewChildren.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dataGridViewChildren_MouseDoubleClick);
            this.dataGridViewChildren.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseUp);
            // 
            // NavigateColumn
            // 
            this.NavigateColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.NullValue = null;
            this.NavigateColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.NavigateColumn.FillWeight = 2F;
            this.NavigateColumn.Frozen = true;
            resources.ApplyResources(this.NavigateColumn, "NavigateColumn");
            this.NavigateColumn.Name = "NavigateColumn";
            this.NavigateColumn.ReadOnly = true;
            this.NavigateColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // BlendedColumn
            // 
            this.BlendedColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = null;
            this.BlendedColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.BlendedColumn.FillWeight = 2F;
            this.BlendedColumn.Frozen = true;
            resources.ApplyResources(this.BlendedColumn, "BlendedColumn");
            this.BlendedColumn.Name = "BlendedColumn";
            this.BlendedColumn.ReadOnly = true;
            this.BlendedColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ChildrenColumn
            // 
            this.ChildrenColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ChildrenColumn.FillWeight = 33F;
            this.ChildrenColumn.Frozen = true;
            resources.ApplyResources(this.ChildrenColumn, "ChildrenColumn");
            this.ChildrenColumn.Name = "ChildrenColumn";
            this.ChildrenColumn.ReadOnly = true;
            this.ChildrenColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ChildrenColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SexColumn
            // 
            this.SexColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.SexColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.SexColumn.FillWeight = 2F;
            this.SexColumn.Frozen = true;
            resources.ApplyResources(this.SexColumn, "SexColumn");
            this.SexColumn.Name = "SexColumn";
            this.SexColumn.ReadOnly = true;
            this.SexColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.SexColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // BirthColumn
            // 
            this.BirthColumn.FillWeight = 33F;
            resources.ApplyResources(this.BirthColumn, "BirthColumn");
            this.BirthColumn.Name = "BirthColumn";
            this.BirthColumn.ReadOnly = true;
            this.BirthColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.BirthColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DeathColumn
            // 
            this.DeathColumn.FillWeight = 33F;
            resources.ApplyResources(this.DeathColumn, "DeathColumn");
            this.DeathColumn.Name = "DeathColumn";
            this.DeathColumn.ReadOnly = true;
            this.DeathColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.DeathColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // LdsColumn
            // 
            this.LdsColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.LdsColumn, "LdsColumn");
            this.LdsColumn.Name = "LdsColumn";
            this.LdsColumn.ReadOnly = true;
            this.LdsColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // panelMarriage
            // 
            resources.ApplyResources(this.panelMarriage, "panelMarriage");
            this.panelMarriage.Controls.Add(this.lblHorzSpacer2, 0, 2);
            this.panelMarriage.Controls.Add(this.labelMarriage2, 0, 1);
            this.panelMarriage.Controls.Add(this.lblHorzSpacer1, 0, 0);
            this.panelMarriage.Controls.Add(this.labelMarriageInfo2, 1, 1);
            this.panelMarriage.Controls.Add(this.toolStrip1, 2, 1);
            this.panelMarriage.Name = "panelMarriage";
            // 
            // lblHorzSpacer2
            // 
            this.panelMarriage.SetColumnSpan(this.lblHorzSpacer2, 3);
            resources.ApplyResources(this.lblHorzSpacer2, "lblHorzSpacer2");
            this.lblHorzSpacer2.Name = "lblHorzSpacer2";
            // 
            // labelMarriage2
            // 
            resources.ApplyResources(this.labelMarriage2, "labelMarriage2");
            this.labelMarriage2.Name = "labelMarriage2";
            // 
            // lblHorzSpacer1
            // 
            this.panelMarriage.SetColumnSpan(this.lblHorzSpacer1, 3);
            resources.ApplyResources(this.lblHorzSpacer1, "lblHorzSpacer1");
            this.lblHorzSpacer1.Name = "lblHorzSpacer1";
            // 
            // labelMarriageInfo2
            // 
            this.labelMarriageInfo2.AutoEllipsis = true;
            resources.ApplyResources(this.labelMarriageInfo2, "labelMarriageInfo2");
            this.labelMarriageInfo2.Name = "labelMarriageInfo2";
            this.labelMarriageInfo2.UseMnemonic = false;
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonEditMarriage2,
            this.buttonChildOrderMoveUp2,
            this.buttonChildOrderMoveDown2,
            this.buttonChildOrderSort2,
            this.buttonBlendedFamilies2});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // buttonEditMarriage2
            // 
            this.buttonEditMarriage2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.buttonEditMarriage2, "buttonEditMarriage2");
            this.buttonEditMarriage2.Name = "buttonEditMarriage2";
            this.buttonEditMarriage2.Click += new System.EventHandler(this.buttonEditMarriage_Click);
            // 
            // buttonChildOrderMoveUp2
            // 
            this.buttonChildOrderMoveUp2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.buttonChildOrderMoveUp2, "buttonChildOrderMoveUp2");
            this.buttonChildOrderMoveUp2.Name = "buttonChildOrderMoveUp2";
            this.buttonChildOrderMoveUp2.Click += new System.EventHandler(this.buttonChildOrderMoveUp_Click);
            // 
            // buttonChildOrderMoveDown2
            // 
            this.buttonChildOrderMoveDown2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.buttonChildOrderMoveDown2, "buttonChildOrderMoveDown2");
            this.buttonChildOrderMoveDown2.Name = "buttonChildOrderMoveDown2";
            this.buttonChildOrderMoveDown2.Click += new System.EventHandler(this.buttonChildOrderMoveDown_Click);
            // 
            // buttonChildOrderSort2
            // 
            this.buttonChildOrderSort2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.buttonChildOrderSort2, "buttonChildOrderSort2");
            this.buttonChildOrderSort2.Name = "buttonChildOrderSort2";
            this.buttonChildOrderSort2.Click += new System.EventHandler(this.buttonChildOrderSort_Click);
            // 
            // buttonBlendedFamilies2
            // 
            this.buttonBlendedFamilies2.CheckOnClick = true;
            this.buttonBlendedFamilies2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.buttonBlendedFamilies2, "buttonBlendedFamilies2");
            this.buttonBlendedFamilies2.Name = "buttonBlendedFamilies2";
            this.buttonBlendedFamilies2.Click += new System.EventHandler(this.buttonBlendedFamilies_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panelSpouse1BackPanel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelSpouse2BackPanel, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panelSpouse1BackPanel
            // 
            resources.ApplyResources(this.panelSpouse1BackPanel, "panelSpouse1BackPanel");
            this.panelSpouse1BackPanel.Controls.Add(this.panelSpouse1);
            this.panelSpouse1BackPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelSpouse1BackPanel.Name = "panelSpouse1BackPanel";
            // 
            // panelSpouse1
            // 
            this.panelSpouse1.Controls.Add(this.ldsOrdinance1);
            this.panelSpouse1.Controls.Add(this.labelSpouse1BirthDate);
            this.panelSpouse1.Controls.Add(this.labelSpouse1BirthPlace);
            this.panelSpouse1.Controls.Add(this.labelSpouse1DeathDate);
            this.panelSpouse1.Controls.Add(this.labelSpouse1DeathPlace);
            this.panelSpouse1.Controls.Add(this.labelSpouse1SpousesCount);
            this.panelSpouse1.Controls.Add(this.buttonSpouse1Spouses);
            this.panelSpouse1.Controls.Add(this.labelSpouse1Name);
            this.panelSpouse1.Controls.Add(this.labelSpouse1Died);
            this.panelSpouse1.Controls.Add(this.labelSpouse1Born);
            this.panelSpouse1.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.panelSpouse1, "panelSpouse1");
            this.panelSpouse1.Name = "panelSpouse1";
            this.panelSpouse1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Spouse1Panel_Click);
            this.panelSpouse1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Spouse1Panel_DoubleClick);
            // 
            // ldsOrdinance1
            // 
            resources.ApplyResources(this.ldsOrdinance1, "ldsOrdinance1");
            this.ldsOrdinance1.BackColor = System.Drawing.Color.White;
            this.ldsOrdinance1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ldsOrdinance1.Name = "ldsOrdinance1";
            this.ldsOrdinance1.Orientation = VELBELIO.UI.Common.Orientation.Vertical;
            this.ldsOrdinance1.SelectedPerson = null;
            this.ldsOrdinance1.ShowFamilySearch = false;
            // 
            // labelSpouse1BirthDate
            // 
            resources.ApplyResources(this.labelSpouse1BirthDate, "labelSpouse1BirthDate");
            this.labelSpouse1BirthDate.AutoEllipsis = true;
            this.labelSpouse1BirthDate.Name = "labelSpouse1BirthDate";
            this.labelSpouse1BirthDate.UseMnemonic = false;
            this.labelSpouse1BirthDate.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Spouse1Panel_Click);
            this.labelSpouse1BirthDate.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Spouse1Panel_DoubleClick);
            // 
            // labelSpouse1BirthPlace
            // 
            resources.ApplyResources(this.labelSpouse1BirthPlace, "labelSpouse1BirthPlace");
            this.labelSpouse1BirthPlace.AutoEllipsis = true;
            this.labelSpouse1BirthPlace.Name = "labelSpouse1BirthPlace";
            this.labelSpouse1BirthPlace.UseMnemonic = false;
            this.labelSpouse1BirthPlace.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Spouse1Panel_Click);
            this.labelSpouse1BirthPlace.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Spouse1Panel_DoubleClick);
            // 
            // labelSpouse1DeathDate
            // 
            resources.ApplyResources(this.labelSpouse1DeathDate, "labelSpouse1DeathDate");
            this.labelSpouse1DeathDate.AutoEllipsis = true;
            this.labelSpouse1DeathDate.Name = "labelSpouse1DeathDate";
            this.labelSpouse1DeathDate.UseMnemonic = false;
            this.labelSpouse1DeathDate.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Spouse1Panel_Click);
            this.labelSpouse1DeathDate.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Spouse1Panel_DoubleClick);
            // 
            // labelSpouse1DeathPlace
            // 
            resources.ApplyResources(this.labelSpouse1DeathPlace, "labelSpouse1DeathPlace");
            this.labelSpouse1DeathPlace.AutoEllipsis = true;
            this.labelSpouse1DeathPlace.Name = "labelSpouse1DeathPlace";
            this.labelSpouse1DeathPlace.UseMnemonic = false;
            this.labelSpouse1DeathPlace.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Spouse1Panel_Click);
            this.labelSpouse1DeathPlace.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Spouse1Panel_DoubleClick);
            // 
            // labelSpouse1SpousesCount
            // 
            resources.ApplyResources(this.labelSpouse1SpousesCount, "labelSpouse1SpousesCount");
            this.labelSpouse1SpousesCount.AutoEllipsis = true;
            this.labelSpouse1SpousesCount.Name = "labelSpouse1SpousesCount";
            // 
            // buttonSpouse1Spouses
            // 
            resources.ApplyResources(this.buttonSpouse1Spouses, "buttonSpouse1Spouses");
            this.buttonSpouse1Spouses.Name = "buttonSpouse1Spouses";
            this.buttonSpouse1Spouses.TabStop = false;
            this.buttonSpouse1Spouses.UseVisualStyleBackColor = true;
            this.buttonSpouse1Spouses.Click += new System.EventHandler(this.ButtonSpouse1Spouses_Click);
            this.buttonSpouse1Spouses.MouseHover += new System.EventHandler(this.buttonSpouse1Spouses_MouseHover);
            // 
            // labelSpouse1Name
            // 
            resources.ApplyResources(this.labelSpouse1Name, "labelSpouse1Name");
            this.labelSpouse1Name.AutoEllipsis = true;
            this.labelSpouse1Name.Name = "labelSpouse1Name";
            this.labelSpouse1Name.UseMnemonic = false;
            this.labelSpouse1Name.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Spouse1Panel_Click);
            this.labelSpouse1Name.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Spouse1Panel_DoubleClick);
            // 
            // labelSpouse1Died
            // 
            resources.ApplyResources(this.labelSpouse1Died, "labelSpouse1Died");
            this.labelSpouse1Died.Name = "labelSpouse1Died";
            this.labelSpouse1Died.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Spouse1Panel_Click);
            this.labelSpouse1Died.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Spouse1Panel_DoubleClick);
            // 
            // labelSpouse1Born
            // 
            resources.ApplyResources(this.labelSpouse1Born, "labelSpouse1Born");
            this.labelSpouse1Born.Name = "labelSpouse1Born";
            this.labelSpouse1Born.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Spouse1Panel_Click);
            this.labelSpouse1Born.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Spouse1Panel_DoubleClick);
            // 
            // panelSpouse2BackPanel
            // 
            this.panelSpouse2BackPanel.Controls.Add(this.panelSpouse2);
            this.panelSpouse2BackPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.panelSpouse2BackPanel, "panelSpouse2BackPanel");
            this.panelSpouse2BackPanel.Name = "panelSpouse2BackPanel";
            // 
            // panelSpouse2
            // 
            this.panelSpouse2.Controls.Add(this.ldsOrdinance2);
            this.panelSpouse2.Controls.Add(this.labelSpouse2BirthDate);
            this.panelSpouse2.Controls.Add(this.labelSpouse2BirthPlace);
            this.panelSpouse2.Controls.Add(this.labelSpouse2DeathDate);
            this.panelSpouse2.Controls.Add(this.labelSpouse2SpousesCount);
            this.panelSpouse2.Controls.Add(this.buttonSpouse2Spouses);
            this.panelSpouse2.Controls.Add(this.labelSpouse2DeathPlace);
            this.panelSpouse2.Controls.Add(this.labelSpouse2Name);
            this.panelSpouse2.Controls.Add(this.labelSpouse2Died);
            this.panelSpouse2.Controls.Add(this.labelSpouse2Born);
            this.panelSpouse2.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.panelSpouse2, "panelSpouse2");
            this.panelSpouse2.Name = "panelSpouse2";
            this.panelSpouse2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Spouse2Panel_Click);
            this.panelSpouse2.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Spouse2Panel_DoubleClick);
            // 
            // ldsOrdinance2
            // 
            resources.ApplyResources(this.ldsOrdinance2, "ldsOrdinance2");
            this.ldsOrdinance2.BackColor = System.Drawing.Color.White;
            this.ldsOrdinance2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ldsOrdinance2.Name = "ldsOrdinance2";
            this.ldsOrdinance2.Orientation = VELBELIO.UI.Common.Orientation.Vertical;
            this.ldsOrdinance2.SelectedPerson = null;
            this.ldsOrdinance2.ShowFamilySearch = false;
            // 
            // labelSpouse2BirthDate
            // 
            resources.ApplyResources(this.labelSpouse2BirthDate, "labelSpouse2BirthDate");
            this.labelSpouse2BirthDate.AutoEllipsis = true;
            this.labelSpouse2BirthDate.Name = "labelSpouse2BirthDate";
            this.labelSpouse2BirthDate.UseMnemonic = false;
            this.labelSpouse2BirthDate.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Spouse2Panel_Click);
            this.labelSpouse2BirthDate.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Spouse2Panel_DoubleClick);
            // 
            // labelSpouse2BirthPlace
            // 
            resources.ApplyResources(this.labelSpouse2BirthPlace, "labelSpouse2BirthPlace");
            this.labelSpouse2BirthPlace.AutoEllipsis = true;
            this.labelSpouse2BirthPlace.Name = "labelSpouse2BirthPlace";
            this.labelSpouse2BirthPlace.UseMnemonic = false;
            this.labelSpouse2BirthPlace.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Spouse2Panel_Click);
            this.labelSpouse2BirthPlace.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Spouse2Panel_DoubleClick);
            // 
            // labelSpouse2DeathDate
            // 
            resources.ApplyResources(this.labelSpouse2DeathDate, "labelSpouse2DeathDate");
            this.labelSpouse2DeathDate.AutoEllipsis = true;
            this.labelSpouse2DeathDate.Name = "labelSpouse2DeathDate";
            this.labelSpouse2DeathDate.UseMnemonic = false;
            this.labelSpouse2DeathDate.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Spouse2Panel_Click);
            this.labelSpouse2DeathDate.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Spouse2Panel_DoubleClick);
            // 
            // labelSpouse2SpousesCount
            // 
            resources.ApplyResources(this.labelSpouse2SpousesCount, "labelSpouse2SpousesCount");
            this.labelSpouse2SpousesCount.AutoEllipsis = true;
            this.labelSpouse2SpousesCount.Name = "labelSpouse2SpousesCount";
            // 
            // buttonSpouse2Spouses
            // 
            resources.ApplyResources(this.buttonSpouse2Spouses, "buttonSpouse2Spouses");
            this.buttonSpouse2Spouses.AutoEllipsis = true;
            this.buttonSpouse2Spouses.Name = "buttonSpouse2Spouses";
            this.buttonSpouse2Spouses.TabStop = false;
            this.buttonSpouse2Spouses.UseVisualStyleBackColor = true;
            this.buttonSpouse2Spouses.Click += new System.EventHandler(this.buttonSpouse2Spouses_Click);
            this.buttonSpouse2Spouses.MouseHover += new System.EventHandler(this.buttonSpouse2Spouses_MouseHover);
            // 
            // labelSpouse2DeathPlace
            // 
            resources.ApplyResources(this.labelSpouse2DeathPlace, "labelSpouse2DeathPlace");
            this.labelSpouse2DeathPlace.AutoEllipsis = true;
            this.labelSpouse2DeathPlace.Name = "labelSpouse2DeathPlace";
            this.labelSpouse2DeathPlace.UseMnemonic = false;
            this.labelSpouse2DeathPlace.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Spouse2Panel_Click);
            this.labelSpouse2DeathPlace.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Spouse2Panel_DoubleClick);
            // 
            // labelSpouse2Name
            // 
            resources.ApplyResources(this.labelSpouse2Name, "labelSpouse2Name");
            this.labelSpouse2Name.AutoEllipsis = true;
            this.labelSpouse2Name.Name = "labelSpouse2Name";
            this.labelSpouse2Name.UseMnemonic = false;
            this.labelSpouse2Name.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Spouse2Panel_Click);
            this.labelSpouse2Name.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Spouse2Panel_DoubleClick);
            // 
            // labelSpouse2Died
            // 
            resources.ApplyResources(this.labelSpouse2Died, "labelSpouse2Died");
            this.labelSpouse2Died.Name = "labelSpouse2Died";
            this.labelSpouse2Died.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Spouse2Panel_Click);
            this.labelSpouse2Died.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Spouse2Panel_DoubleClick);
            // 
            // labelSpouse2Born
            // 
            resources.ApplyResources(this.labelSpouse2Born, "labelSpouse2Born");
            this.labelSpouse2Born.Name = "labelSpouse2Born";
            this.labelSpouse2Born.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Spouse2Panel_Click);
            this.labelSpouse2Born.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Spouse2Panel_DoubleClick);
            // 
            // imageListFamilyPanel
            // 
            this.imageListFamilyPanel.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // contextMenuStripSpouse1Spouses
            // 
            this.contextMenuStripSpouse1Spouses.Name = "contextMenuStripSpouse1Spouses";
            resources.ApplyResources(this.contextMenuStripSpouse1Spouses, "contextMenuStripSpouse1Spouses");
            // 
            // contextMenuStripSpouse2Spouses
            // 
            this.contextMenuStripSpouse2Spouses.Name = "contextMenuStripSpouses";
            resources.ApplyResources(this.contextMenuStripSpouse2Spouses, "contextMenuStripSpouse2Spouses");
            // 
            // contextMenuStripChildParents
            // 
            this.contextMenuStripChildParents.Name = "contextMenuStripSpouses";
            resources.ApplyResources(this.contextMenuStripChildParents, "contextMenuStripChildParents");
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonPaternalParents, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.enlargeButton, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.buttonMaternalParents, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // buttonMaternalParents
            // 
            this.buttonMaternalParents.CenteredText = false;
            this.buttonMaternalParents.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonMaternalParents.DisabledColorEvent = false;
            resources.ApplyResources(this.buttonMaternalParents, "buttonMaternalParents");
            this.buttonMaternalParents.DrawGradient = true;
            this.buttonMaternalParents.FillColor = System.Drawing.Color.Empty;
            this.buttonMaternalParents.GroupColors = null;
            this.buttonMaternalParents.Image1 = null;
            this.buttonMaternalParents.Image2 = null;
            this.buttonMaternalParents.ImageAlignLeft = false;
            this.buttonMaternalParents.IsHoverNode = false;
            this.buttonMaternalParents.Name = "buttonMaternalParents";
            this.buttonMaternalParents.PersonId = -1;
            this.buttonMaternalParents.SecondarySelected = false;
            this.buttonMaternalParents.Selected = false;
            this.buttonMaternalParents.ShadedDarker = false;
            this.buttonMaternalParents.TabStop = false;
            this.buttonMaternalParents.Click += new System.EventHandler(this.buttonMaternalParents_Click);
            // 
            // buttonPaternalParents
            // 
            this.buttonPaternalParents.CenteredText = false;
            this.buttonPaternalParents.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonPaternalParents.DisabledColorEvent = false;
            resources.ApplyResources(this.buttonPaternalParents, "buttonPaternalParents");
            this.buttonPaternalParents.DrawGradient = true;
            this.buttonPaternalParents.FillColor = System.Drawing.Color.Empty;
            this.buttonPaternalParents.GroupColors = null;
            this.buttonPaternalParents.Image1 = null;
            this.buttonPaternalParents.Image2 = null;
            this.buttonPaternalParents.ImageAlignLeft = false;
            this.buttonPaternalParents.IsHoverNode = false;
            this.buttonPaternalParents.Name = "buttonPaternalParents";
            this.buttonPaternalParents.PersonId = -1;
            this.buttonPaternalParents.SecondarySelected = false;
            this.buttonPaternalParents.Selected = false;
            this.buttonPaternalParents.ShadedDarker = false;
            this.buttonPaternalParents.TabStop = false;
            this.buttonPaternalParents.Click += new System.EventHandler(this.buttonPaternalParents_Click);
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.NullValue = null;
            this.dataGridViewImageColumn1.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewImageColumn1.FillWeight = 2F;
            this.dataGridViewImageColumn1.Frozen = true;
            resources.ApplyResources(this.dataGridViewImageColumn1, "dataGridViewImageColumn1");
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.NullValue = null;
            this.dataGridViewImageColumn2.DefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewImageColumn2.FillWeight = 2F;
            this.dataGridViewImageColumn2.Frozen = true;
            resources.ApplyResources(this.dataGridViewImageColumn2, "dataGridViewImageColumn2");
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.ReadOnly = true;
            this.dataGridViewImageColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn1.FillWeight = 33F;
            this.dataGridViewTextBoxColumn1.Frozen = true;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewTextBoxColumn2.FillWeight = 2F;
            this.dataGridViewTextBoxColumn2.Frozen = true;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.FillWeight = 33F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.FillWeight = 33F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // miniToolStrip
            // 
            this.miniToolStrip.CanOverflow = false;
            resources.ApplyResources(this.miniToolStrip, "miniToolStrip");
            this.miniToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.miniToolStrip.Name = "miniToolStrip";
            // 
            // PeopleCollectionFamilyPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panelChildren);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.tableLayoutPanel2);
            this.FixResize = true;
            this.Name = "PeopleCollectionFamilyPanel";
            resources.ApplyResources(this, "$this");
            this.Click += new System.EventHandler(this.FamilyPanel_OnClick);
            this.Resize += new System.EventHandler(this.PeopleCollection_OnResize);
            this.panelChildren.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewChildren)).EndInit();
            this.panelMarriage.ResumeLayout(false);
            this.panelMarriage.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panelSpouse1BackPanel.ResumeLayout(false);
            this.panelSpouse1.ResumeLayout(false);
            this.panelSpouse1.PerformLayout();
            this.panelSpouse2BackPanel.ResumeLayout(false);
            this.panelSpouse2.ResumeLayout(false);
            this.panelSpouse2.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
