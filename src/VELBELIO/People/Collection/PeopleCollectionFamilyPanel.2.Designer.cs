namespace VELBELIO.People.Collection
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class PeopleCollectionFamilyPanel
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof (PeopleCollectionFamilyPanel));
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            this.panelChildren = new Panel();
            this.dataGridViewChildren = new VELBELIO.UI.Common.DataGridViewEx();
            this.NavigateColumn = new DataGridViewImageColumn();
            this.BlendedColumn = new DataGridViewImageColumn();
            this.ChildrenColumn = new DataGridViewTextBoxColumn();
            this.SexColumn = new DataGridViewTextBoxColumn();
            this.BirthColumn = new DataGridViewTextBoxColumn();
            this.DeathColumn = new DataGridViewTextBoxColumn();
            this.LdsColumn = new DataGridViewImageColumn();
            this.panelMarriage = new TableLayoutPanel();
            this.lblHorzSpacer2 = new Label();
            this.labelMarriage2 = new Label();
            this.lblHorzSpacer1 = new Label();
            this.labelMarriageInfo2 = new Label();
            this.toolStrip1 = new ToolStrip();
            this.buttonEditMarriage2 = new ToolStripButton();
            this.buttonChildOrderMoveUp2 = new ToolStripButton();
            this.buttonChildOrderMoveDown2 = new ToolStripButton();
            this.buttonChildOrderSort2 = new ToolStripButton();
            this.buttonBlendedFamilies2 = new ToolStripButton();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.panelSpouse1BackPanel = new Panel();
            this.panelSpouse1 = new Panel();
            this.ldsOrdinance1 = new VELBELIO.UI.Common.LDSOrdinance();
            this.labelSpouse1BirthDate = new Label();
            this.labelSpouse1BirthPlace = new Label();
            this.labelSpouse1DeathDate = new Label();
            this.labelSpouse1DeathPlace = new Label();
            this.labelSpouse1SpousesCount = new Label();
            this.buttonSpouse1Spouses = new Button();
            this.labelSpouse1Name = new Label();
            this.labelSpouse1Died = new Label();
            this.labelSpouse1Born = new Label();
            this.panelSpouse2BackPanel = new Panel();
            this.panelSpouse2 = new Panel();
            this.ldsOrdinance2 = new VELBELIO.UI.Common.LDSOrdinance();
            this.labelSpouse2BirthDate = new Label();
            this.labelSpouse2BirthPlace = new Label();
            this.labelSpouse2DeathDate = new Label();
            this.labelSpouse2SpousesCount = new Label();
            this.buttonSpouse2Spouses = new Button();
            this.labelSpouse2DeathPlace = new Label();
            this.labelSpouse2Name = new Label();
            this.labelSpouse2Died = new Label();
            this.labelSpouse2Born = new Label();
            this.imageListFamilyPanel = new ImageList(this.components);
            this.contextMenuStripSpouse1Spouses = new ContextMenuStrip(this.components);
            this.contextMenuStripSpouse2Spouses = new ContextMenuStrip(this.components);
            this.contextMenuStripChildParents = new ContextMenuStrip(this.components);
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.buttonMaternalParents = new VELBELIO.UI.Common.GradientImageButton();
            this.buttonPaternalParents = new VELBELIO.UI.Common.GradientImageButton();
            this.dataGridViewImageColumn1 = new DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            this.miniToolStrip = new ToolStrip();
            this.panelChildren.SuspendLayout();
            ((ISupportInitialize) (this.dataGridViewChildren)).BeginInit();
            this.panelMarriage.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelSpouse1BackPanel.SuspendLayout();
            this.panelSpouse1.SuspendLayout();
            this.panelSpouse2BackPanel.SuspendLayout();
            this.panelSpouse2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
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
            this.dataGridViewChildren.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewChildren.BackgroundColor = Color.White;
            this.dataGridViewChildren.BorderStyle = BorderStyle.None;
            this.dataGridViewChildren.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGridViewChildren.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.dataGridViewChildren, "dataGridViewChildren");
            this.dataGridViewChildren.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewChildren.Columns.AddRange(new DataGridViewColumn[]
                                                           {
                                                               this.NavigateColumn,
                                                               this.BlendedColumn,
                                                               this.ChildrenColumn,
                                                               this.SexColumn,
                                                               this.BirthColumn,
                                                               this.DeathColumn,
                                                               this.LdsColumn
                                                           });
            this.dataGridViewChildren.Cursor = Cursors.Arrow;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.White;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGridViewChildren.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewChildren.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewChildren.EnableHeadersVisualStyles = false;
            this.dataGridViewChildren.GridColor = Color.White;
            this.dataGridViewChildren.MultiSelect = false;
            this.dataGridViewChildren.Name = "dataGridViewChildren";
            this.dataGridViewChildren.ReadOnly = true;
            this.dataGridViewChildren.RowHeadersVisible = false;
            this.dataGridViewChildren.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewChildren.ShowCellErrors = false;
            this.dataGridViewChildren.ShowEditingIcon = false;
            this.dataGridViewChildren.ShowRowErrors = false;
            this.dataGridViewChildren.StandardTab = true;
            this.dataGridViewChildren.TabStop = false;
            this.dataGridViewChildren.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dataGridViewChildren_CellFormatting);
            this.dataGridViewChildren.CellMouseEnter += new DataGridViewCellEventHandler(this.dataGridViewChildren_CellMouseEnter);
            this.dataGridViewChildren.CellMouseLeave += new DataGridViewCellEventHandler(this.dataGridViewChildren_CellMouseLeave);
            this.dataGridViewChildren.SelectionChanged += new System.EventHandler(this.dataGridViewChildren_SelectionChanged);
            this.dataGridViewChildren.VisibleChanged += new System.EventHandler(this.dataGridViewChildren_VisibleChanged);
            this.dataGridViewChildren.MouseDoubleClick += new MouseEventHandler(this.dataGridViewChildren_MouseDoubleClick);
            this.dataGridViewChildren.MouseUp += new MouseEventHandler(this.dataGridView_MouseUp);
            // 
            // NavigateColumn
            // 
            this.NavigateColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.NullValue = null;
            this.NavigateColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.NavigateColumn.FillWeight = 2f;
            this.NavigateColumn.Frozen = true;
            resources.ApplyResources(this.NavigateColumn, "NavigateColumn");
            this.NavigateColumn.Name = "NavigateColumn";
            this.NavigateColumn.ReadOnly = true;
            this.NavigateColumn.Resizable = DataGridViewTriState.False;
            // 
            // BlendedColumn
            // 
            this.BlendedColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = null;
            this.BlendedColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.BlendedColumn.FillWeight = 2f;
            this.BlendedColumn.Frozen = true;
            resources.ApplyResources(this.BlendedColumn, "BlendedColumn");
            this.BlendedColumn.Name = "BlendedColumn";
            this.BlendedColumn.ReadOnly = true;
            this.BlendedColumn.Resizable = DataGridViewTriState.False;
            // 
            // ChildrenColumn
            // 
            this.ChildrenColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.ChildrenColumn.FillWeight = 33f;
            this.ChildrenColumn.Frozen = true;
            resources.ApplyResources(this.ChildrenColumn, "ChildrenColumn");
            this.ChildrenColumn.Name = "ChildrenColumn";
            this.ChildrenColumn.ReadOnly = true;
            this.ChildrenColumn.Resizable = DataGridViewTriState.False;
            this.ChildrenColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // SexColumn
            // 
            this.SexColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.SexColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.SexColumn.FillWeight = 2f;
            this.SexColumn.Frozen = true;
            resources.ApplyResources(this.SexColumn, "SexColumn");
            this.SexColumn.Name = "SexColumn";
            this.SexColumn.ReadOnly = true;
            this.SexColumn.Resizable = DataGridViewTriState.False;
            this.SexColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // BirthColumn
            // 
            this.BirthColumn.FillWeight = 33f;
            resources.ApplyResources(this.BirthColumn, "BirthColumn");
            this.BirthColumn.Name = "BirthColumn";
            this.BirthColumn.ReadOnly = true;
            this.BirthColumn.Resizable = DataGridViewTriState.False;
            this.BirthColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // DeathColumn
            // 
            this.DeathColumn.FillWeight = 33f;
            resources.ApplyResources(this.DeathColumn, "DeathColumn");
            this.DeathColumn.Name = "DeathColumn";
            this.DeathColumn.ReadOnly = true;
            this.DeathColumn.Resizable = DataGridViewTriState.False;
            this.DeathColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // LdsColumn
            // 
            this.LdsColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.LdsColumn, "LdsColumn");
            this.LdsColumn.Name = "LdsColumn";
            this.LdsColumn.ReadOnly = true;
            this.LdsColumn.Resizable = DataGridViewTriState.False;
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
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[]
                                               {
                                                   this.buttonEditMarriage2,
                                                   this.buttonChildOrderMoveUp2,
                                                   this.buttonChildOrderMoveDown2,
                                                   this.buttonChildOrderSort2,
                                                   this.buttonBlendedFamilies2
                                               });
            this.toolStrip1.Name = "toolStrip1";
            // 
            // buttonEditMarriage2
            // 
            this.buttonEditMarriage2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.buttonEditMarriage2, "buttonEditMarriage2");
            this.buttonEditMarriage2.Name = "buttonEditMarriage2";
            this.buttonEditMarriage2.Click += new System.EventHandler(this.buttonEditMarriage_Click);
            // 
            // buttonChildOrderMoveUp2
            // 
            this.buttonChildOrderMoveUp2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.buttonChildOrderMoveUp2, "buttonChildOrderMoveUp2");
            this.buttonChildOrderMoveUp2.Name = "buttonChildOrderMoveUp2";
            this.buttonChildOrderMoveUp2.Click += new System.EventHandler(this.buttonChildOrderMoveUp_Click);
            // 
            // buttonChildOrderMoveDown2
            // 
            this.buttonChildOrderMoveDown2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.buttonChildOrderMoveDown2, "buttonChildOrderMoveDown2");
            this.buttonChildOrderMoveDown2.Name = "buttonChildOrderMoveDown2";
            this.buttonChildOrderMoveDown2.Click += new System.EventHandler(this.buttonChildOrderMoveDown_Click);
            // 
            // buttonChildOrderSort2
            // 
            this.buttonChildOrderSort2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.buttonChildOrderSort2, "buttonChildOrderSort2");
            this.buttonChildOrderSort2.Name = "buttonChildOrderSort2";
            this.buttonChildOrderSort2.Click += new System.EventHandler(this.buttonChildOrderSort_Click);
            // 
            // buttonBlendedFamilies2
            // 
            this.buttonBlendedFamilies2.CheckOnClick = true;
            this.buttonBlendedFamilies2.DisplayStyle = ToolStripItemDisplayStyle.Image;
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
            this.panelSpouse1BackPanel.Cursor = Cursors.Hand;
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
            this.panelSpouse1.Cursor = Cursors.Hand;
            resources.ApplyResources(this.panelSpouse1, "panelSpouse1");
            this.panelSpouse1.Name = "panelSpouse1";
            this.panelSpouse1.MouseClick += new MouseEventHandler(this.Spouse1Panel_Click);
            this.panelSpouse1.MouseDoubleClick += new MouseEventHandler(this.Spouse1Panel_DoubleClick);
            // 
            // ldsOrdinance1
            // 
            resources.ApplyResources(this.ldsOrdinance1, "ldsOrdinance1");
            this.ldsOrdinance1.BackColor = Color.White;
            this.ldsOrdinance1.Cursor = Cursors.Hand;
            this.ldsOrdinance1.Name = "ldsOrdinance1";
            this.ldsOrdinance1.Orientation = VELBELIO.UI.Common.Orientation.Horizontal;
            this.ldsOrdinance1.SelectedPerson = null;
            this.ldsOrdinance1.ShowFamilySearch = false;
            // 
            // labelSpouse1BirthDate
            // 
            resources.ApplyResources(this.labelSpouse1BirthDate, "labelSpouse1BirthDate");
            this.labelSpouse1BirthDate.AutoEllipsis = true;
            this.labelSpouse1BirthDate.Name = "labelSpouse1BirthDate";
            this.labelSpouse1BirthDate.UseMnemonic = false;
            this.labelSpouse1BirthDate.MouseClick += new MouseEventHandler(this.Spouse1Panel_Click);
            this.labelSpouse1BirthDate.MouseDoubleClick += new MouseEventHandler(this.Spouse1Panel_DoubleClick);
            // 
            // labelSpouse1BirthPlace
            // 
            resources.ApplyResources(this.labelSpouse1BirthPlace, "labelSpouse1BirthPlace");
            this.labelSpouse1BirthPlace.AutoEllipsis = true;
            this.labelSpouse1BirthPlace.Name = "labelSpouse1BirthPlace";
            this.labelSpouse1BirthPlace.UseMnemonic = false;
            this.labelSpouse1BirthPlace.MouseClick += new MouseEventHandler(this.Spouse1Panel_Click);
            this.labelSpouse1BirthPlace.MouseDoubleClick += new MouseEventHandler(this.Spouse1Panel_DoubleClick);
            // 
            // labelSpouse1DeathDate
            // 
            resources.ApplyResources(this.labelSpouse1DeathDate, "labelSpouse1DeathDate");
            this.labelSpouse1DeathDate.AutoEllipsis = true;
            this.labelSpouse1DeathDate.Name = "labelSpouse1DeathDate";
            this.labelSpouse1DeathDate.UseMnemonic = false;
            this.labelSpouse1DeathDate.MouseClick += new MouseEventHandler(this.Spouse1Panel_Click);
            this.labelSpouse1DeathDate.MouseDoubleClick += new MouseEventHandler(this.Spouse1Panel_DoubleClick);
            // 
            // labelSpouse1DeathPlace
            // 
            resources.ApplyResources(this.labelSpouse1DeathPlace, "labelSpouse1DeathPlace");
            this.labelSpouse1DeathPlace.AutoEllipsis = true;
            this.labelSpouse1DeathPlace.Name = "labelSpouse1DeathPlace";
            this.labelSpouse1DeathPlace.UseMnemonic = false;
            this.labelSpouse1DeathPlace.MouseClick += new MouseEventHandler(this.Spouse1Panel_Click);
            this.labelSpouse1DeathPlace.MouseDoubleClick += new MouseEventHandler(this.Spouse1Panel_DoubleClick);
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
            this.labelSpouse1Name.MouseClick += new MouseEventHandler(this.Spouse1Panel_Click);
            this.labelSpouse1Name.MouseDoubleClick += new MouseEventHandler(this.Spouse1Panel_DoubleClick);
            // 
            // labelSpouse1Died
            // 
            resources.ApplyResources(this.labelSpouse1Died, "labelSpouse1Died");
            this.labelSpouse1Died.Name = "labelSpouse1Died";
            this.labelSpouse1Died.MouseClick += new MouseEventHandler(this.Spouse1Panel_Click);
            this.labelSpouse1Died.MouseDoubleClick += new MouseEventHandler(this.Spouse1Panel_DoubleClick);
            // 
            // labelSpouse1Born
            // 
            resources.ApplyResources(this.labelSpouse1Born, "labelSpouse1Born");
            this.labelSpouse1Born.Name = "labelSpouse1Born";
            this.labelSpouse1Born.MouseClick += new MouseEventHandler(this.Spouse1Panel_Click);
            this.labelSpouse1Born.MouseDoubleClick += new MouseEventHandler(this.Spouse1Panel_DoubleClick);
            // 
            // panelSpouse2BackPanel
            // 
            this.panelSpouse2BackPanel.Controls.Add(this.panelSpouse2);
            this.panelSpouse2BackPanel.Cursor = Cursors.Hand;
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
            this.panelSpouse2.Cursor = Cursors.Hand;
            resources.ApplyResources(this.panelSpouse2, "panelSpouse2");
            this.panelSpouse2.Name = "panelSpouse2";
            this.panelSpouse2.MouseClick += new MouseEventHandler(this.Spouse2Panel_Click);
            this.panelSpouse2.MouseDoubleClick += new MouseEventHandler(this.Spouse2Panel_DoubleClick);
            // 
            // ldsOrdinance2
            // 
            resources.ApplyResources(this.ldsOrdinance2, "ldsOrdinance2");
            this.ldsOrdinance2.BackColor = Color.White;
            this.ldsOrdinance2.Cursor = Cursors.Hand;
            this.ldsOrdinance2.Name = "ldsOrdinance2";
            this.ldsOrdinance2.Orientation = VELBELIO.UI.Common.Orientation.Horizontal;
            this.ldsOrdinance2.SelectedPerson = null;
            this.ldsOrdinance2.ShowFamilySearch = false;
            // 
            // labelSpouse2BirthDate
            // 
            resources.ApplyResources(this.labelSpouse2BirthDate, "labelSpouse2BirthDate");
            this.labelSpouse2BirthDate.AutoEllipsis = true;
            this.labelSpouse2BirthDate.Name = "labelSpouse2BirthDate";
            this.labelSpouse2BirthDate.UseMnemonic = false;
            this.labelSpouse2BirthDate.MouseClick += new MouseEventHandler(this.Spouse2Panel_Click);
            this.labelSpouse2BirthDate.MouseDoubleClick += new MouseEventHandler(this.Spouse2Panel_DoubleClick);
            // 
            // labelSpouse2BirthPlace
            // 
            resources.ApplyResources(this.labelSpouse2BirthPlace, "labelSpouse2BirthPlace");
            this.labelSpouse2BirthPlace.AutoEllipsis = true;
            this.labelSpouse2BirthPlace.Name = "labelSpouse2BirthPlace";
            this.labelSpouse2BirthPlace.UseMnemonic = false;
            this.labelSpouse2BirthPlace.MouseClick += new MouseEventHandler(this.Spouse2Panel_Click);
            this.labelSpouse2BirthPlace.MouseDoubleClick += new MouseEventHandler(this.Spouse2Panel_DoubleClick);
            // 
            // labelSpouse2DeathDate
            // 
            resources.ApplyResources(this.labelSpouse2DeathDate, "labelSpouse2DeathDate");
            this.labelSpouse2DeathDate.AutoEllipsis = true;
            this.labelSpouse2DeathDate.Name = "labelSpouse2DeathDate";
            this.labelSpouse2DeathDate.UseMnemonic = false;
            this.labelSpouse2DeathDate.MouseClick += new MouseEventHandler(this.Spouse2Panel_Click);
            this.labelSpouse2DeathDate.MouseDoubleClick += new MouseEventHandler(this.Spouse2Panel_DoubleClick);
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
            this.labelSpouse2DeathPlace.MouseClick += new MouseEventHandler(this.Spouse2Panel_Click);
            this.labelSpouse2DeathPlace.MouseDoubleClick += new MouseEventHandler(this.Spouse2Panel_DoubleClick);
            // 
            // labelSpouse2Name
            // 
            resources.ApplyResources(this.labelSpouse2Name, "labelSpouse2Name");
            this.labelSpouse2Name.AutoEllipsis = true;
            this.labelSpouse2Name.Name = "labelSpouse2Name";
            this.labelSpouse2Name.UseMnemonic = false;
            this.labelSpouse2Name.MouseClick += new MouseEventHandler(this.Spouse2Panel_Click);
            this.labelSpouse2Name.MouseDoubleClick += new MouseEventHandler(this.Spouse2Panel_DoubleClick);
            // 
            // labelSpouse2Died
            // 
            resources.ApplyResources(this.labelSpouse2Died, "labelSpouse2Died");
            this.labelSpouse2Died.Name = "labelSpouse2Died";
            this.labelSpouse2Died.MouseClick += new MouseEventHandler(this.Spouse2Panel_Click);
            this.labelSpouse2Died.MouseDoubleClick += new MouseEventHandler(this.Spouse2Panel_DoubleClick);
            // 
            // labelSpouse2Born
            // 
            resources.ApplyResources(this.labelSpouse2Born, "labelSpouse2Born");
            this.labelSpouse2Born.Name = "labelSpouse2Born";
            this.labelSpouse2Born.MouseClick += new MouseEventHandler(this.Spouse2Panel_Click);
            this.labelSpouse2Born.MouseDoubleClick += new MouseEventHandler(this.Spouse2Panel_DoubleClick);
            // 
            // imageListFamilyPanel
            // 
            this.imageListFamilyPanel.ImageStream = ((ImageListStreamer) (resources.GetObject("imageListFamilyPanel.ImageStream")));
            this.imageListFamilyPanel.TransparentColor = Color.Transparent;
            this.imageListFamilyPanel.Images.SetKeyName(0, "NavStackBackButton.png");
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
            this.tableLayoutPanel2.Controls.Add(this.buttonMaternalParents, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonPaternalParents, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // buttonMaternalParents
            // 
            this.buttonMaternalParents.CenteredText = false;
            this.buttonMaternalParents.Cursor = Cursors.Hand;
            resources.ApplyResources(this.buttonMaternalParents, "buttonMaternalParents");
            this.buttonMaternalParents.DrawGradient = true;
            this.buttonMaternalParents.Image1 = null;
            this.buttonMaternalParents.Image2 = null;
            this.buttonMaternalParents.ImageAlignLeft = false;
            this.buttonMaternalParents.Name = "buttonMaternalParents";
            this.buttonMaternalParents.SecondarySelected = false;
            this.buttonMaternalParents.Selected = false;
            this.buttonMaternalParents.ShadedDarker = false;
            this.buttonMaternalParents.TabStop = false;
            this.buttonMaternalParents.Click += new System.EventHandler(this.buttonMaternalParents_Click);
            // 
            // buttonPaternalParents
            // 
            this.buttonPaternalParents.CenteredText = false;
            this.buttonPaternalParents.Cursor = Cursors.Hand;
            resources.ApplyResources(this.buttonPaternalParents, "buttonPaternalParents");
            this.buttonPaternalParents.DrawGradient = true;
            this.buttonPaternalParents.Image1 = null;
            this.buttonPaternalParents.Image2 = null;
            this.buttonPaternalParents.ImageAlignLeft = false;
            this.buttonPaternalParents.Name = "buttonPaternalParents";
            this.buttonPaternalParents.SecondarySelected = false;
            this.buttonPaternalParents.Selected = false;
            this.buttonPaternalParents.ShadedDarker = false;
            this.buttonPaternalParents.TabStop = false;
            this.buttonPaternalParents.Click += new System.EventHandler(this.buttonPaternalParents_Click);
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.NullValue = null;
            this.dataGridViewImageColumn1.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewImageColumn1.FillWeight = 2f;
            this.dataGridViewImageColumn1.Frozen = true;
            resources.ApplyResources(this.dataGridViewImageColumn1, "dataGridViewImageColumn1");
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Resizable = DataGridViewTriState.False;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.NullValue = null;
            this.dataGridViewImageColumn2.DefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewImageColumn2.FillWeight = 2f;
            this.dataGridViewImageColumn2.Frozen = true;
            resources.ApplyResources(this.dataGridViewImageColumn2, "dataGridViewImageColumn2");
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.ReadOnly = true;
            this.dataGridViewImageColumn2.Resizable = DataGridViewTriState.False;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn1.FillWeight = 33f;
            this.dataGridViewTextBoxColumn1.Frozen = true;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewTextBoxColumn2.FillWeight = 2f;
            this.dataGridViewTextBoxColumn2.Frozen = true;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn2.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.FillWeight = 33f;
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn3.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.FillWeight = 33f;
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn4.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // miniToolStrip
            // 
            this.miniToolStrip.CanOverflow = false;
            resources.ApplyResources(this.miniToolStrip, "miniToolStrip");
            this.miniToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.miniToolStrip.Name = "miniToolStrip";
            // 
            // PeopleCollectionFamilyPanel
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.panelChildren);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.tableLayoutPanel2);
            this.FixResize = true;
            this.Name = "PeopleCollectionFamilyPanel";
            resources.ApplyResources(this, "$this");
            this.Click += new System.EventHandler(this.FamilyPanel_OnClick);
            this.Resize += new System.EventHandler(this.PeopleCollection_OnResize);
            this.panelChildren.ResumeLayout(false);
            ((ISupportInitialize) (this.dataGridViewChildren)).EndInit();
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
            this.ResumeLayout(false);
        }
    }
}
