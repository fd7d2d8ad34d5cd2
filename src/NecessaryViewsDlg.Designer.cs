namespace Autodesk.RenreDex.AstNecessaryViewsConfig
{
    partial class NecessaryViewsDlg
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent-Methode. Der Inhalt der Methode wird vom Forms-Designer verwaltet:
        /// Mit dem Quellcode-Editor keine Änderungen.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Autodesk.RenreDex.AstNecessaryViewsConfig.NecessaryViewsDlg));
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.treeImageList = new System.Windows.Forms.ImageList(this.components);
            this.treeStateImageList = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Key = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ViewType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.NOT_BeamType = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.BeamType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.NOT_DetObjQualifierSet = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.DetObjQualifierSet = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Rule = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.OwnerText = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.listView1 = new System.Windows.Forms.ListView();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnLoadDef = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.newStripButton = new System.Windows.Forms.ToolStripButton();
            this.deleteStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.upStripButton = new System.Windows.Forms.ToolStripButton();
            this.downStripButton = new System.Windows.Forms.ToolStripButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.ctxMenuTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.setCurrentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cbViewType = new System.Windows.Forms.ComboBox();
            this.cbBeamType = new System.Windows.Forms.ComboBox();
            this.cbDetObjQualifierSet = new System.Windows.Forms.ComboBox();
            this.textBoxFilter = new System.Windows.Forms.TextBox();
            this.btnApplyFilter = new System.Windows.Forms.Button();
            this.btnClearFilter = new System.Windows.Forms.Button();
            this.tableDataSet = new System.Data.DataSet();
            this.dataTable1 = new System.Data.DataTable();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.ctxMenuTree.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.ImageList = this.treeImageList;
            this.treeView1.Name = "treeView1";
            this.treeView1.StateImageList = this.treeStateImageList;
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
            // 
            // treeImageList
            // 
            this.treeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("treeImageList.ImageStream")));
            this.treeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.treeImageList.Images.SetKeyName(0, "icon_det.ico");
            this.treeImageList.Images.SetKeyName(1, "RenreDex.ico");
            // 
            // treeStateImageList
            // 
            this.treeStateImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("treeStateImageList.ImageStream")));
            this.treeStateImageList.TransparentColor = System.Drawing.Color.Silver;
            this.treeStateImageList.Images.SetKeyName(0, "tlb_btnprops_d.bmp");
            this.treeStateImageList.Images.SetKeyName(1, "tlb_btnprops.bmp");
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.cbViewType);
            this.splitContainer1.Panel2.Controls.Add(this.cbBeamType);
            this.splitContainer1.Panel2.Controls.Add(this.cbDetObjQualifierSet);
            this.splitContainer1.Panel2.Controls.Add(this.textBoxFilter);
            this.splitContainer1.Panel2.Controls.Add(this.btnApplyFilter);
            this.splitContainer1.Panel2.Controls.Add(this.btnClearFilter);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView1);
            this.splitContainer1.Panel2.Controls.Add(this.listView1);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Key,
            this.ViewType,
            this.NOT_BeamType,
            this.BeamType,
            this.NOT_DetObjQualifierSet,
            this.DetObjQualifierSet,
            this.Rule,
            this.OwnerText});
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.ColumnStateChanged += new System.Windows.Forms.DataGridViewColumnStateChangedEventHandler(this.dataGridView1_ColumnStateChanged);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            // 
            // Key
            // 
            resources.ApplyResources(this.Key, "Key");
            this.Key.Name = "Key";
            this.Key.ReadOnly = true;
            // 
            // ViewType
            // 
            this.ViewType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ViewType.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            resources.ApplyResources(this.ViewType, "ViewType");
            this.ViewType.Name = "ViewType";
            this.ViewType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // NOT_BeamType
            // 
            resources.ApplyResources(this.NOT_BeamType, "NOT_BeamType");
            this.NOT_BeamType.Name = "NOT_BeamType";
            // 
            // BeamType
            // 
            this.BeamType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.BeamType.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            resources.ApplyResources(this.BeamType, "BeamType");
            this.BeamType.Name = "BeamType";
            // 
            // NOT_DetObjQualifierSet
            // 
            resources.ApplyResources(this.NOT_DetObjQualifierSet, "NOT_DetObjQualifierSet");
            this.NOT_DetObjQualifierSet.Name = "NOT_DetObjQualifierSet";
            // 
            // DetObjQualifierSet
            // 
            this.DetObjQualifierSet.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.DetObjQualifierSet.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            resources.ApplyResources(this.DetObjQualifierSet, "DetObjQualifierSet");
            this.DetObjQualifierSet.Name = "DetObjQualifierSet";
            // 
            // Rule
            // 
            this.Rule.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Rule.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            resources.ApplyResources(this.Rule, "Rule");
            this.Rule.Name = "Rule";
            // 
            // OwnerText
            // 
            this.OwnerText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.OwnerText.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            resources.ApplyResources(this.OwnerText, "OwnerText");
            this.OwnerText.Name = "OwnerText";
            // 
            // listView1
            // 
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.Name = "listView1";
            this.listView1.SmallImageList = this.treeImageList;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnLoadDef
            // 
            resources.ApplyResources(this.btnLoadDef, "btnLoadDef");
            this.btnLoadDef.Name = "btnLoadDef";
            this.btnLoadDef.UseVisualStyleBackColor = true;
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newStripButton,
            this.deleteStripButton,
            this.toolStripSeparator1,
            this.upStripButton,
            this.downStripButton});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // newStripButton
            // 
            this.newStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.newStripButton, "newStripButton");
            this.newStripButton.Name = "newStripButton";
            this.newStripButton.Click += new System.EventHandler(this.newStripButton_Click);
            // 
            // deleteStripButton
            // 
            this.deleteStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.deleteStripButton, "deleteStripButton");
            this.deleteStripButton.Name = "deleteStripButton";
            this.deleteStripButton.Click += new System.EventHandler(this.deleteStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // upStripButton
            // 
            this.upStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.upStripButton, "upStripButton");
            this.upStripButton.Name = "upStripButton";
            this.upStripButton.Click += new System.EventHandler(this.upStripButton_Click);
            // 
            // downStripButton
            // 
            this.downStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.downStripButton, "downStripButton");
            this.downStripButton.Name = "downStripButton";
            this.downStripButton.Click += new System.EventHandler(this.downStripButton_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // ctxMenuTree
            // 
            this.ctxMenuTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setCurrentToolStripMenuItem});
            this.ctxMenuTree.Name = "ctxMenuTree";
            resources.ApplyResources(this.ctxMenuTree, "ctxMenuTree");
            // 
            // setCurrentToolStripMenuItem
            // 
            this.setCurrentToolStripMenuItem.CheckOnClick = true;
            this.setCurrentToolStripMenuItem.Name = "setCurrentToolStripMenuItem";
            resources.ApplyResources(this.setCurrentToolStripMenuItem, "setCurrentToolStripMenuItem");
            this.setCurrentToolStripMenuItem.Click += new System.EventHandler(this.setCurrentToolStripMenuItem_Click);
            // 
            // cbViewType
            // 
            this.cbViewType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbViewType, "cbViewType");
            this.cbViewType.Name = "cbViewType";
            this.cbViewType.SelectedValueChanged += new System.EventHandler(this.cbViewType_SelectedValueChanged);
            // 
            // cbBeamType
            // 
            this.cbBeamType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbBeamType, "cbBeamType");
            this.cbBeamType.Name = "cbBeamType";
            this.cbBeamType.SelectedValueChanged += new System.EventHandler(this.cbBeamType_SelectedValueChanged);
            // 
            // cbDetObjQualifierSet
            // 
            this.cbDetObjQualifierSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbDetObjQualifierSet, "cbDetObjQualifierSet");
            this.cbDetObjQualifierSet.Name = "cbDetObjQualifierSet";
            this.cbDetObjQualifierSet.SelectedValueChanged += new System.EventHandler(this.cbDetObjQualifierSet_SelectedValueChanged);
            // 
            // textBoxFilter
            // 
            resources.ApplyResources(this.textBoxFilter, "textBoxFilter");
            this.textBoxFilter.Name = "textBoxFilter";
            this.textBoxFilter.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxFilter_KeyUp);
            // 
            // btnApplyFilter
            // 
            resources.ApplyResources(this.btnApplyFilter, "btnApplyFilter");
            this.btnApplyFilter.Name = "btnApplyFilter";
            this.btnApplyFilter.UseVisualStyleBackColor = true;
            this.btnApplyFilter.Click += new System.EventHandler(this.btnApplyFilter_Click);
            // 
            // btnClearFilter
            // 
            resources.ApplyResources(this.btnClearFilter, "btnClearFilter");
            this.btnClearFilter.Name = "btnClearFilter";
            this.btnClearFilter.UseVisualStyleBackColor = true;
            this.btnClearFilter.Click += new System.EventHandler(this.btnClearFilter_Click);
            // 
            // tableDataSet
            // 
            this.tableDataSet.DataSetName = "tableDataSet";
            this.tableDataSet.Tables.AddRange(new System.Data.DataTable[] {
            this.dataTable1});
            // 
            // dataTable1
            // 
            this.dataTable1.Columns.AddRange(new System.Data.DataColumn[] {
            new System.Data.DataColumn("Key", typeof(int)),
            new System.Data.DataColumn("TypeName"),
            new System.Data.DataColumn("BeamTypeName"),
            new System.Data.DataColumn("ObjQualifierName"),
            new System.Data.DataColumn("AlphaCode"),
            new System.Data.DataColumn("GroupKey"),
            new System.Data.DataColumn("AmbiguousName"),
            new System.Data.DataColumn("MinLength"),
            new System.Data.DataColumn("MaxLength"),
            new System.Data.DataColumn("WebSide"),
            new System.Data.DataColumn("IncFrom"),
            new System.Data.DataColumn("IncTo"),
            new System.Data.DataColumn("UsageChoice"),
            new System.Data.DataColumn("AssSteps")});
            this.dataTable1.TableName = "Table";
            // 
            // NecessaryViewsDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.btnLoadDef);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.splitContainer1);
            this.HelpButton = true;
            this.MinimizeBox = false;
            this.Name = "NecessaryViewsDlg";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Load += new System.EventHandler(this.NecessaryViewsDlg_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.NecessaryViewsDlg_HelpRequested);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ctxMenuTree.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnLoadDef;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ImageList treeImageList;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton newStripButton;
        private System.Windows.Forms.ToolStripButton deleteStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton upStripButton;
        private System.Windows.Forms.ToolStripButton downStripButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn Key;
        private System.Windows.Forms.DataGridViewComboBoxColumn ViewType;
        private System.Windows.Forms.DataGridViewCheckBoxColumn NOT_BeamType;
        private System.Windows.Forms.DataGridViewComboBoxColumn BeamType;
        private System.Windows.Forms.DataGridViewCheckBoxColumn NOT_DetObjQualifierSet;
        private System.Windows.Forms.DataGridViewComboBoxColumn DetObjQualifierSet;
        private System.Windows.Forms.DataGridViewComboBoxColumn Rule;
        private System.Windows.Forms.DataGridViewComboBoxColumn OwnerText;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.ImageList treeStateImageList;
        private System.Windows.Forms.ContextMenuStrip ctxMenuTree;
        private System.Windows.Forms.ToolStripMenuItem setCurrentToolStripMenuItem;
        private System.Windows.Forms.ComboBox cbViewType;
        private System.Windows.Forms.ComboBox cbBeamType;
        private System.Windows.Forms.ComboBox cbDetObjQualifierSet;
        private System.Windows.Forms.TextBox textBoxFilter;
        private System.Windows.Forms.Button btnApplyFilter;
        private System.Windows.Forms.Button btnClearFilter;
        private System.Data.DataSet tableDataSet;
        private System.Data.DataTable dataTable1;
    }
}
