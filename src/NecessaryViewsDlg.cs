/*
 * Edits necessary-views configuration entries for one data source at a time. The tree has a root
 * "[-]" with an Advance node, a User node and one node per loaded add-in; selecting a child points
 * m_dataProvider and DBReader.UseDb at that source and rebuilds the grid, while selecting the root
 * lists its children instead. Grid edits find their NecessaryViewsConfiguration in NVData by the
 * Key in column 0, change it in place and enable Apply, which saves through the provider. Checking
 * a tree node makes it the current data source, stored at once via ASSettingsUtils. Two flags stop
 * handlers from reacting to programmatic changes, and layout is kept in Properties.Settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using Autodesk.RenreDex.DotNetRoots.DatabaseAccess;
using System.Runtime.InteropServices;
using ASRepository;
using System.Linq;
using System.ComponentModel;
using ASDataObjects.AstorDetails;

namespace Autodesk.RenreDex.AstNecessaryViewsConfig
{
    public partial class NecessaryViewsDlg : Form
    {

        /// <summary>
        /// Both node labels are replaced in Localize and also become the node Name, which
        /// SelectNode searches with Find.
        /// </summary>
        private string m_strNodeAdvanceText;
        private string m_strNodeUserText;
        private string m_strListViewHeaderText;
        /// <summary>
        /// Identifier of the current data source, as "index/enum name" for Advance and User or
        /// "name_langId/enum name" for an add-in. FillTreeView compares against it and
        /// treeView1_AfterCheck rewrites it.
        /// </summary>
        private string m_strDefaultDataSource;
        /// <summary>
        /// True while Up or Down swaps rows, so the combo and check box handlers do not write grid
        /// changes back into entries.
        /// </summary>
        private bool m_bMovingRows;
        /// <summary>
        /// True only when the ODBC owner key is "DSC", ignoring case; otherwise the Advance and
        /// add-in sources are shown read-only.
        /// </summary>
        private bool m_bAdvanceEdit;
        /// <summary>
        /// While true, treeView1_AfterCheck returns at once, so Checked assignments made by code do
        /// not re-enter it.
        /// </summary>
        private bool m_bTreeViewCheck;
        /// <summary>
        /// Loaded add-ins in tree order: the add-in at AddInArr[i] is the root child at index i +
        /// 2.
        /// </summary>
        private DSCODBCCOMLib.CAddInArray AddInArr;
        private TreeNode LastRightClickedNode;
        private Font m_NormalFont;
        private Font m_BoldFont;
        /// <summary>
        /// Keyed by the index of a root child: the index as text for Advance and User,
        /// "name_langId" for add-ins. It supplies the part before "/" of m_strDefaultDataSource.
        /// </summary>
        private Dictionary<long, string> m_NodeAddInIdentifier;

        public NecessaryViewsDlg()
        {
            InitializeComponent();
            
            // Set icon from this ...
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Reflection.Assembly.GetExecutingAssembly().Location);

            m_strNodeAdvanceText = "Advance";
            m_strNodeUserText = "User";
            m_bTreeViewCheck = true;
            m_bAdvanceEdit = false;
            // Only this owner key turns on editing of all sources, here and in the provider
            // through SetEditAll.
            if (0 == String.Compare(DBReader.ODBCOwnerKey, "DSC", StringComparison.InvariantCultureIgnoreCase))
            {
                m_bAdvanceEdit = true;
            }
            m_strDefaultDataSource = Autodesk.RenreDex.ASSettings.ASSettingsUtils.getNecessaryViewsCurrentDataSource();
            m_NormalFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
            m_BoldFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            m_NodeAddInIdentifier = new Dictionary<long, string>();
            // The provider is told about the edit mode before any source is set on it.
            m_dataProvider = new NVDataProvider();
            m_dataProvider.SetEditAll(m_bAdvanceEdit);
            m_bMovingRows = false;
            // Apply stays disabled until setChanged runs, and btnOK_Click treats an enabled Apply
            // as unsaved edits.
            this.btnApply.Enabled = false;
            // Localize overwrites the node texts set above; it has to run before FillTreeView in
            // the Load handler, which uses them as node names.
            Localize();
        }

        /// <summary>
        /// Loads all visible texts from AstCrtlDb by numeric id. Only grid columns 1 to 6 get a
        /// header here; Key and OwnerText keep the headers applied from resources.
        /// </summary>
        private void Localize()
        {
            m_strNodeAdvanceText = AstCrtlDb.Instance.readGUI_PRP(35111);
            m_strNodeUserText = AstCrtlDb.Instance.readGUI_PRP(35112);
            m_strListViewHeaderText = AstCrtlDb.Instance.readGUI_PRP(35114);
            this.btnCancel.Text = AstCrtlDb.Instance.readGUI_PRP(35103);
            this.btnApply.Text = AstCrtlDb.Instance.readGUI_PRP(35104);
            this.btnOK.Text = AstCrtlDb.Instance.readGUI_PRP(35102);
            this.btnHelp.Text = AstCrtlDb.Instance.readGUI_PRP(35110);
            string sTipText = AstCrtlDb.Instance.readGUI_PRP(35128);
            this.newStripButton.Text = sTipText;
            this.newStripButton.ToolTipText = sTipText;
            sTipText = AstCrtlDb.Instance.readGUI_PRP(35107);
            this.deleteStripButton.Text = sTipText;
            this.deleteStripButton.ToolTipText = sTipText;
            sTipText = AstCrtlDb.Instance.readGUI_PRP(35129);
            this.upStripButton.Text = sTipText;
            this.upStripButton.ToolTipText = sTipText;
            sTipText = AstCrtlDb.Instance.readGUI_PRP(35130);
            this.downStripButton.Text = sTipText;
            this.downStripButton.ToolTipText = sTipText;
            this.Text = AstCrtlDb.Instance.readGUI_PRP(35150);
            this.dataGridView1.Columns[1].HeaderText = AstCrtlDb.Instance.readGUI_PRP(35151);
            this.dataGridView1.Columns[2].HeaderText = AstCrtlDb.Instance.readGUI_PRP(35152);
            this.dataGridView1.Columns[3].HeaderText = AstCrtlDb.Instance.readGUI_PRP(35153);
            this.dataGridView1.Columns[4].HeaderText = AstCrtlDb.Instance.readGUI_PRP(35154);
            this.dataGridView1.Columns[5].HeaderText = AstCrtlDb.Instance.readGUI_PRP(35155);
            this.dataGridView1.Columns[6].HeaderText = AstCrtlDb.Instance.readGUI_PRP(35156);
            sTipText = AstCrtlDb.Instance.readGUI_PRP(35157);
            this.setCurrentToolStripMenuItem.Text = sTipText;
            this.setCurrentToolStripMenuItem.ToolTipText = sTipText;

        }

        /// <summary>
        /// Saves immediately and disables Apply on success. On failure the message is shown and
        /// Apply stays enabled, so the user can retry.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                SaveToDb();
                this.btnApply.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // An enabled Apply means edits since the last save; otherwise nothing is written
                // to the database.
                if (this.btnApply.Enabled)
                {
                    SaveToDb();
                }
                SaveUserSettings();
            }
            catch (Exception ex)
            {
                // Nicht gespeichert: der Dialog bleibt offen
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // btnOK has DialogResult.OK, so without resetting it here the form would close
                // after the error.
                this.DialogResult = DialogResult.None;
                return;
            }

            this.Close();
        }

        /// <summary>
        /// Closes without SaveToDb or SaveUserSettings; btnCancel is also the form's CancelButton,
        /// so Escape ends up here too.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The tree must exist before the root is selected, and selecting it runs
        /// treeView1_AfterSelect, which shows the list view. RestoreUserSettings may then select
        /// the saved node, which replaces the list view with that source's grid.
        /// </summary>
        private void NecessaryViewsDlg_Load(object sender, EventArgs e)
        {
            FillTreeView();
            
            for (int nIndex =0; nIndex < this.treeView1.Nodes[0].Nodes.Count; nIndex++)
            {
                // Only unchecked nodes get the regular font here; the checked one keeps the tree's
                // font until treeView1_AfterCheck makes it bold.
                if (this.treeView1.Nodes[0].Nodes[nIndex].Checked == false)
                {
                   this.treeView1.Nodes[0].Nodes[nIndex].NodeFont = this.m_NormalFont;
                }
            }
            this.treeView1.SelectedNode = this.treeView1.Nodes[0];
            RestoreUserSettings();
        }

        
        /// <summary>
        /// Rebuilds the whole grid from m_dataProvider.NVData for the source in treeNode.Tag. The
        /// column order from InitializeComponent is relied on: 0 Key, 1 ViewType, 2 NOT_BeamType, 3
        /// BeamType, 4 NOT_DetObjQualifierSet, 5 DetObjQualifierSet, 6 Rule, 7 OwnerText.
        /// </summary>
        private void FillGridView( TreeNode treeNode)
        {
            this.dataGridView1.Rows.Clear();
            // Advance and add-in sources are read-only unless m_bAdvanceEdit is set; disabling the
            // tool strip also blocks new, delete and move.
            if (eDatabase.ASTOR_DETAILS == (eDatabase)treeNode.Tag && !m_bAdvanceEdit
                || eDatabase.ADDIN_DETAILS == (eDatabase)treeNode.Tag && !m_bAdvanceEdit) // RenreDex / AddIn
            {
                this.dataGridView1.ReadOnly = true;
                this.toolStrip1.Enabled = false;
            }
            else
            {
                this.dataGridView1.ReadOnly = false;
                this.toolStrip1.Enabled = true;
            }

            // The DBReader lookups used below and in the edit handlers depend on this source being
            // set first.
            DBReader.UseDb = (eDatabase)treeNode.Tag;

            // Combo columns are filled before any row is added, because a combo cell value has to
            // be one of its column's items; the items are the display strings, that is the
            // dictionary values.
            DataGridViewComboBoxColumn comboViewType = (DataGridViewComboBoxColumn)this.dataGridView1.Columns[1];
            comboViewType.Items.Clear();
            foreach (var v in DBReader.ViewTypes)
            {
                comboViewType.Items.Add(v.Value);
            }
            DataGridViewComboBoxColumn comboBeamType = (DataGridViewComboBoxColumn)this.dataGridView1.Columns[3];
            comboBeamType.Items.Clear();
            foreach (var v in DBReader.BeamTypes)
            {
                comboBeamType.Items.Add(v.Value);
            }
            DataGridViewComboBoxColumn comboDetObjQualifierSet = (DataGridViewComboBoxColumn)this.dataGridView1.Columns[5];
            comboDetObjQualifierSet.Items.Clear();
            foreach (var v in DBReader.DetObjQualifierSet)
            {
                comboDetObjQualifierSet.Items.Add(v.Value);
            }
            DataGridViewComboBoxColumn comboRule = (DataGridViewComboBoxColumn)this.dataGridView1.Columns[6];
            comboRule.Items.Clear();
            foreach (var v in DBReader.ViewRules)
            {
                comboRule.Items.Add(v.Value);
            }
            DataGridViewComboBoxColumn comboOwnerText = (DataGridViewComboBoxColumn)this.dataGridView1.Columns[7];
            comboOwnerText.Items.Clear();
            foreach (var v in DBReader.OwnerText)
            {
                comboOwnerText.Items.Add(v.Value);
            }

            // Each stored id is turned into its display string through the matching DBReader
            // dictionary. A null id, or one missing from the dictionary, leaves the cell empty;
            // for example an entry with no ViewType shows a blank cell 1.
            foreach (NecessaryViewsConfiguration nvConfig in m_dataProvider.NVData)
            {
                string strValue;
                int rowId = this.dataGridView1.Rows.Add();
                // The key in column 0 is how every later edit, move and delete finds the entry
                // again.
                this.dataGridView1.Rows[rowId].Cells[0].Value = nvConfig.Key;

                if (nvConfig.ViewType.HasValue &&
                    DBReader.ViewTypes.TryGetValue(nvConfig.ViewType.Value, out strValue))
                {
                    this.dataGridView1.Rows[rowId].Cells[1].Value = strValue;
                }

                this.dataGridView1.Rows[rowId].Cells[2].Value = nvConfig.NOT_BeamType;

                if (nvConfig.BeamType.HasValue &&
                    DBReader.BeamTypes.TryGetValue(nvConfig.BeamType.Value, out strValue))
                {
                    this.dataGridView1.Rows[rowId].Cells[3].Value = strValue;
                }

                this.dataGridView1.Rows[rowId].Cells[4].Value = nvConfig.NOT_DetObjQualifierSet;

                if (nvConfig.DetObjQualifierSet.HasValue &&
                    DBReader.DetObjQualifierSet.TryGetValue(nvConfig.DetObjQualifierSet.Value, out strValue))
                {
                    this.dataGridView1.Rows[rowId].Cells[5].Value = strValue;
                }

                if (nvConfig.Rule.HasValue &&
                    DBReader.ViewRules.TryGetValue(nvConfig.Rule.Value, out strValue))
                {
                    this.dataGridView1.Rows[rowId].Cells[6].Value = strValue;
                }

                if (nvConfig.OwnerText != null &&
                    DBReader.OwnerText.TryGetValue(nvConfig.OwnerText, out strValue))
                {
                    this.dataGridView1.Rows[rowId].Cells[7].Value = strValue;
                }
            }
            
            // Button states are recomputed because the row count and current row changed.
            UpdateDataGridView();
            enableToolStripBtns();
        }

        /// <summary>
        /// Points the provider at the source of the given node; must run before FillGridView, which
        /// reads NVData.
        /// </summary>
        private void initializeAdapter(TreeNode treeNode)
        {
            try
            {
                if ((eDatabase)treeNode.Tag == eDatabase.ASTOR_USER_DETAILS)
                {
                    m_dataProvider.SetDataSource(eDatabase.ASTOR_USER_DETAILS);
                }
                else if ((eDatabase)treeNode.Tag == eDatabase.ASTOR_DETAILS)
                {
                    m_dataProvider.SetDataSource(eDatabase.ASTOR_DETAILS);
                }
                else
                {
                    // Add-in nodes start at index 2 because Advance and User take indexes 0 and 1;
                    // index 4 uses AddInArr[2].
                    m_dataProvider.SetDataSource(eDatabase.ADDIN_DETAILS, AddInArr[treeNode.Index - 2]);
                }
            }
            catch (Exception)
            {
                // Keine Einträge statt derer der zuvor gewählten Quelle
                m_dataProvider.ClearDataSource();
            }
        }

        /// <summary>
        /// Builds the root "[-]" and its children and checks the node whose identifier equals
        /// m_strDefaultDataSource. With the Advance node at index 0 the identifier is
        /// "0/ASTOR_DETAILS", since the enum turns into its name as text.
        /// </summary>
        private void FillTreeView()
        {
            this.treeView1.BeginUpdate();
            this.treeView1.Nodes.Clear();
            this.treeView1.Nodes.Add("[-]", "[-]", 0, 0);
            this.treeView1.Nodes[0].NodeFont = m_NormalFont;

            string strIdentifier = "";
            // Guard on, so the Checked assignments below do not run treeView1_AfterCheck.
            m_bTreeViewCheck = true;
            // Records whether any node matched the stored identifier.
            bool bCheckStateInitalized = false;

            TreeNode advanceEntry = new TreeNode(m_strNodeAdvanceText);
            advanceEntry.Name = m_strNodeAdvanceText;
            advanceEntry.ImageIndex = 1;
            advanceEntry.SelectedImageIndex = 1;
            advanceEntry.Tag = eDatabase.ASTOR_DETAILS;
            this.treeView1.Nodes[0].Nodes.Add(advanceEntry);
            strIdentifier = advanceEntry.Index + "/" + eDatabase.ASTOR_DETAILS;
            if (strIdentifier == m_strDefaultDataSource)
                advanceEntry.Checked = true;
            else
                advanceEntry.Checked = false;
            bCheckStateInitalized = bCheckStateInitalized | advanceEntry.Checked;
            m_NodeAddInIdentifier.Add(advanceEntry.Index, advanceEntry.Index.ToString());
            
            TreeNode userEntry = new TreeNode(m_strNodeUserText);
            userEntry.Name = m_strNodeUserText;
            userEntry.ImageIndex = 0;
            userEntry.SelectedImageIndex = 0;
            userEntry.Tag = eDatabase.ASTOR_USER_DETAILS;
            this.treeView1.Nodes[0].Nodes.Add(userEntry);
            strIdentifier = userEntry.Index + "/" + eDatabase.ASTOR_USER_DETAILS;
            if (strIdentifier == m_strDefaultDataSource)
                userEntry.Checked = true;
            else
                userEntry.Checked = false;
            bCheckStateInitalized = bCheckStateInitalized || userEntry.Checked;
            m_NodeAddInIdentifier.Add(userEntry.Index, userEntry.Index.ToString());


            DSCODBCCOMLib.CAddInManager oAddInManager = new DSCODBCCOMLib.CAddInManager();
            AddInArr = oAddInManager.GetLoadedAddIns();

            for (int i = 0; i < AddInArr.Count; i++)
            {
                string sName = AddInArr[i].GetName();
                long pFlag = AddInArr[i].GetAddInFlagIcon();
                long lLangId = AddInArr[i].GetAddInLangId();
                // Each add-in icon comes from a native icon handle and is appended to
                // treeImageList after its first two images, hence ImageIndex i + 2.
                treeImageList.Images.Add(System.Drawing.Icon.FromHandle(new IntPtr(pFlag)));

                TreeNode addInEntry = new TreeNode(sName);
                addInEntry.Name = sName;
                addInEntry.ImageIndex = i + 2;
                addInEntry.SelectedImageIndex = i + 2;
                addInEntry.Tag = eDatabase.ADDIN_DETAILS;
                this.treeView1.Nodes[0].Nodes.Add(addInEntry);
                // Same "name_langId/enum name" form that treeView1_AfterCheck writes, so a stored
                // add-in choice is found again by name and language id, not by position.
                strIdentifier = sName + "_" + lLangId.ToString() + "/" + eDatabase.ADDIN_DETAILS;
                if (strIdentifier == m_strDefaultDataSource)
                    addInEntry.Checked = true;
                else
                    addInEntry.Checked = false;
                bCheckStateInitalized = bCheckStateInitalized || addInEntry.Checked;
                m_NodeAddInIdentifier.Add(addInEntry.Index, sName + "_" + lLangId.ToString());
            }

            // The guard is cleared before the fallback, so checking Advance goes through
            // treeView1_AfterCheck, which unchecks the others, makes it bold and stores its
            // identifier as the current source.
            m_bTreeViewCheck = false;
            if (!bCheckStateInitalized)
            {
                advanceEntry.Checked = true;
            }

            this.treeView1.EndUpdate();
        }
       
        /// <summary>
        /// Shows the children of the selected node as a one-column list. Clear also removes the
        /// columns, so the header is built again on each call.
        /// </summary>
        private void FillListView(TreeNode selectedNode)
        {
            listView1.BeginUpdate();
            listView1.Clear();

            ColumnHeader columnHeader = new ColumnHeader();
            columnHeader.Text = m_strListViewHeaderText;
            columnHeader.TextAlign = HorizontalAlignment.Left;
            columnHeader.Width = this.listView1.Width - 10;

            listView1.View = View.Details;
            listView1.LabelEdit = false;
            listView1.AllowColumnReorder = false;
            listView1.CheckBoxes = false;
            listView1.Alignment = ListViewAlignment.Left;
            listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            listView1.Columns.Add(columnHeader);

            // Each item keeps its TreeNode in Tag so a double click can select that node in the
            // tree.
            foreach (TreeNode node in selectedNode.Nodes)
            {
                ListViewItem listViewItem = new ListViewItem(node.Text, node.ImageIndex);
                listViewItem.Tag = node;
                // Index 0 gives (0+1)%2 = 1 and stays plain, index 1 gives 0 and turns beige, so
                // every second row is shaded.
                if (1 != (selectedNode.Nodes.IndexOf(node)+1) % 2)
                {
                    listViewItem.BackColor = Color.Beige;
                }
                listView1.Items.Add(listViewItem);
            }
         
            listView1.EndUpdate();
        }

        /// <summary>
        /// Selecting the node raises treeView1_AfterSelect, which swaps the list for that source's
        /// grid.
        /// </summary>
        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection listViewItems = this.listView1.SelectedItems;
            if (listViewItems.Count == 0)
                return;

            if (listViewItems[0].Tag.GetType() == typeof(TreeNode))
            {
                this.treeView1.SelectedNode = (TreeNode)listViewItems[0].Tag;
            }
            this.treeView1.Focus();
        }

        /// <summary>
        /// Both views are hidden first, then exactly one is shown. The root is recognised by its
        /// text "[-]".
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode selectedNode = this.treeView1.SelectedNode;
            this.dataGridView1.Hide();
            this.listView1.Hide();
            if (selectedNode.Text != "[-]") // Die unsichtbare Wurzel ...
            {
                // Order matters: set the source, then fill the grid from it, then InitDlg.
                initializeAdapter(this.treeView1.SelectedNode);
                FillGridView(selectedNode);
                InitDlg();
                this.dataGridView1.Show();
            }
            else
            {
                FillListView(selectedNode);
                this.listView1.Show();
            }
        }

        /// <summary>
        /// Reacts only to ReadOnly changes. Read-only columns get gray selection colors; a column
        /// that becomes editable gets a new default style, which also drops any other style set on
        /// it.
        /// </summary>
        private void dataGridView1_ColumnStateChanged(object sender, DataGridViewColumnStateChangedEventArgs e)
        {
            if (e.StateChanged != DataGridViewElementStates.ReadOnly)
                return;
            if (e.Column.ReadOnly == true)
            {
                e.Column.DefaultCellStyle.SelectionBackColor = Color.Gray;
                e.Column.DefaultCellStyle.SelectionForeColor = Color.LightGray;
            }
            else
            {
                e.Column.DefaultCellStyle = new DataGridViewCellStyle();
            }
        }

        /// <summary>
        /// Adds an entry that copies its values from the selected row's entry, or from the last
        /// row's entry when nothing is selected. With an empty grid the key looked up is 0, and the
        /// defaults below stay unless an entry with key 0 exists. Exceptions end the action without
        /// a message.
        /// </summary>
        private void newStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                dataGridView1.SuspendLayout();

                NecessaryViewsConfiguration newEntry = new NecessaryViewsConfiguration()
                {
                    Key = 1,
                    BeamType = -1,
                    DetObjQualifierSet = -1,
                    NOT_BeamType = false,
                    NOT_DetObjQualifierSet = false,
                    OwnerText = "",
                    Rule = 0,
                    ViewType = 2
                };

                NecessaryViewsConfiguration entry = null;
                int keyBasedEntryToCopyValues = 0;
                if (dataGridView1.SelectedRows.Count > 0)
                {
                    keyBasedEntryToCopyValues = (int) dataGridView1.SelectedRows[0].Cells[0].Value;
                }
                else if(dataGridView1.Rows.Count > 0)
                {
                    keyBasedEntryToCopyValues = (int) dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Value;
                }

                entry = m_dataProvider.NVData.FirstOrDefault(x => x.Key == keyBasedEntryToCopyValues);
                if (entry != null)
                {
                    newEntry.ViewType = entry.ViewType;
                    newEntry.BeamType = entry.BeamType;
                    newEntry.DetObjQualifierSet = entry.DetObjQualifierSet;
                    newEntry.Rule = entry.Rule;
                    newEntry.OwnerText = entry.OwnerText;
                    newEntry.NOT_BeamType = entry.NOT_BeamType;
                    newEntry.NOT_DetObjQualifierSet = entry.NOT_DetObjQualifierSet;
                }

                // The provider receives the entry, then the grid is rebuilt from NVData instead of
                // adding a row by hand.
                m_dataProvider.AddNecessaryView(newEntry);

                FillGridView(this.treeView1.SelectedNode);
                dataGridView1.ResumeLayout();

                dataGridView1.ClearSelection();
                if (dataGridView1.Rows.Count - 1 == 0)
                {
                    dataGridView1.CurrentCell = dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[2];
                }
                // Makes the last row current, the place where the rebuilt grid shows the last
                // entry of NVData.
                dataGridView1.CurrentCell = dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[1];
                this.setChanged();
            }
            catch (Exception) { }
        }


        /// <summary>
        /// Removes each selected row's entry from the provider by its key and drops the row from
        /// the grid directly, without rebuilding it.
        /// </summary>
        private void deleteStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                dataGridView1.SuspendLayout();
                foreach (DataGridViewRow row in dataGridView1.SelectedRows)
                {
                    int key = (int)row.Cells[0].Value;
                    m_dataProvider.RemoveNecessaryView(key);
                    dataGridView1.Rows.Remove(row);
                }
                
                dataGridView1.ClearSelection();
                dataGridView1.ResumeLayout();
                this.setChanged();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Moves the current entry one row up by exchanging contents with the row above, not by
        /// moving objects: keys stay in place. Example: keys 5 and 7 at rows 2 and 3 with row 3
        /// current; afterwards key 5 holds the former values of key 7, and row 2 becomes the
        /// selected and current row.
        /// </summary>
        private void upStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }

                // Cell values assigned below would otherwise reach the edit handlers and be
                // written back into entries.
                m_bMovingRows = true;
                int nCurIndex = dataGridView1.CurrentRow.Index;
                // enableToolStripBtns enables Up only when the current row is not the first, so
                // this is at least 0; otherwise the indexing throws and the catch ends the action.
                int nPrevIndex = dataGridView1.CurrentRow.Index - 1;

                int curConfigKey = (int)dataGridView1.CurrentRow.Cells[0].Value;
                int prevConfigKey = (int)dataGridView1.Rows[nPrevIndex].Cells[0].Value;

                NecessaryViewsConfiguration curNecessaryView =
                    m_dataProvider.NVData.FirstOrDefault(x => x.Key == curConfigKey);
                NecessaryViewsConfiguration prevNecessaryView =
                    m_dataProvider.NVData.FirstOrDefault(x => x.Key == prevConfigKey);

                if (curNecessaryView == null || prevNecessaryView == null)
                {
                    return;
                }

                // The provider objects are changed first; FillGridView below rebuilds the rows
                // from them anyway.
                SwapEntries(curNecessaryView, prevNecessaryView);

                dataGridView1.SuspendLayout();
                for( int i=1; i < 8; i++)
                {
                    object objTemp = this.dataGridView1.Rows[nCurIndex].Cells[i].Value;
                    this.dataGridView1.Rows[nCurIndex].Cells[i].Value = this.dataGridView1.Rows[nPrevIndex].Cells[i].Value;
                    this.dataGridView1.Rows[nPrevIndex].Cells[i].Value = objTemp;
                }

                FillGridView(treeView1.SelectedNode);
                dataGridView1.ResumeLayout();

                dataGridView1.ClearSelection();
                dataGridView1.Rows[nPrevIndex].Selected = true;
                if (0 == nPrevIndex)
                {
                    dataGridView1.CurrentCell = dataGridView1.Rows[nPrevIndex].Cells[2];
                }
                dataGridView1.CurrentCell = dataGridView1.Rows[nPrevIndex].Cells[1];
                enableToolStripBtns();
                setChanged();
            }
            catch (Exception) { }
            finally
            {
                // Cleared on every exit, including the early returns and exceptions.
                m_bMovingRows = false;
            }
        }


        /// <summary>
        /// Mirror of upStripButton_Click toward the next row. Down is enabled only when the current
        /// row is not the last, which keeps nNextIndex inside the grid.
        /// </summary>
        private void downStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }

                m_bMovingRows = true;
                int nNextIndex = dataGridView1.CurrentRow.Index + 1;

                int curConfigKey = (int) dataGridView1.CurrentRow.Cells[0].Value;
                int nextConfigKey = (int) dataGridView1.Rows[nNextIndex].Cells[0].Value;

                NecessaryViewsConfiguration curNecessaryView = m_dataProvider.NVData.FirstOrDefault(x => x.Key == curConfigKey);
                NecessaryViewsConfiguration nextNecessaryView = m_dataProvider.NVData.FirstOrDefault(x => x.Key == nextConfigKey);

                if (curNecessaryView == null || nextNecessaryView == null)
                {
                    return;
                }

                dataGridView1.SuspendLayout();
                
                SwapEntries(curNecessaryView, nextNecessaryView);
                
                for (int i = 1; i < 8; i++)
                {
                    object objTemp = this.dataGridView1.CurrentRow.Cells[i].Value;
                    this.dataGridView1.CurrentRow.Cells[i].Value = this.dataGridView1.Rows[nNextIndex].Cells[i].Value;
                    this.dataGridView1.Rows[nNextIndex].Cells[i].Value = objTemp;
                }

                FillGridView(treeView1.SelectedNode);
                dataGridView1.ResumeLayout();

                dataGridView1.ClearSelection();
                dataGridView1.Rows[nNextIndex].Selected = true;
                dataGridView1.CurrentCell = dataGridView1.Rows[nNextIndex].Cells[1];
                enableToolStripBtns();
                setChanged();
            }
            catch (Exception) { }
            finally
            {
                m_bMovingRows = false;
            }
        }

        /// <summary>
        /// Stores the selected node path, splitter position, widths of grid columns 1 to 6 and
        /// window placement; called only from btnOK_Click.
        /// </summary>
        private void SaveUserSettings()
        {
            Properties.Settings.Default.SelectedNodeFullPath = this.treeView1.SelectedNode.FullPath;
            Properties.Settings.Default.SplitterDistance = this.splitContainer1.SplitterDistance;
            Properties.Settings.Default.ViewTypeColumnWidth = this.dataGridView1.Columns[1].Width;
            Properties.Settings.Default.NOT_BeamTypeColumnWidth = this.dataGridView1.Columns[2].Width;
            Properties.Settings.Default.BeamTypeColumnWidth = this.dataGridView1.Columns[3].Width;
            Properties.Settings.Default.NOT_DetObjQualifierSetColumnWidth = this.dataGridView1.Columns[4].Width;
            Properties.Settings.Default.DetObjQualifierSetColumnWidth = this.dataGridView1.Columns[5].Width;
            Properties.Settings.Default.RuleColumnWidth = this.dataGridView1.Columns[6].Width;
            // When maximized only the flag is saved, so the last normal size and location are kept
            // for the next restore.
            if (this.WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.dlgIsMaximized = true;
            }
            else
            {
                Properties.Settings.Default.dlgIsMaximized = false;
                Properties.Settings.Default.dlgSize = this.Size;
                Properties.Settings.Default.dlgLocation = this.DesktopLocation;
            }
            Properties.Settings.Default.Save();
        }
        /// <summary>
        /// Applies what SaveUserSettings stored. SelectNode may change the selected node and so
        /// rebuild the grid before the column widths are applied.
        /// </summary>
        private void RestoreUserSettings()
        {
            SelectNode(Properties.Settings.Default.SelectedNodeFullPath);
            if (Properties.Settings.Default.dlgIsMaximized)
            {
                this.WindowState = FormWindowState.Maximized;
            }
            else
            {
                this.Size = Properties.Settings.Default.dlgSize;
                this.DesktopLocation = Properties.Settings.Default.dlgLocation;

                // Prüfung, ob UserSettings im sichtbaren Monitorbereich liegen
                System.Drawing.Rectangle max = new Rectangle(int.MaxValue, int.MaxValue, int.MinValue, int.MinValue);
                // The seed has Left int.MaxValue and Right int.MinValue + int.MaxValue = -1, so
                // the first union takes the screen's own left and right edges. Example: saved
                // location (3000, 200) with one 1920x1080 screen at (0, 0) is outside and is reset
                // to (0, 0). Only the top-left corner is tested.
                foreach (Screen screen in Screen.AllScreens)
                {
                    max = Rectangle.Union(screen.Bounds, max);
                }
                if (!max.Contains(this.DesktopLocation))
                {
                    this.DesktopLocation = new Point(0, 0);
                }
            }

            this.splitContainer1.SplitterDistance = Properties.Settings.Default.SplitterDistance;
            this.dataGridView1.Columns[1].Width = Properties.Settings.Default.ViewTypeColumnWidth;
            this.dataGridView1.Columns[2].Width = Properties.Settings.Default.NOT_BeamTypeColumnWidth;
            this.dataGridView1.Columns[3].Width = Properties.Settings.Default.BeamTypeColumnWidth;
            this.dataGridView1.Columns[4].Width = Properties.Settings.Default.NOT_DetObjQualifierSetColumnWidth;
            this.dataGridView1.Columns[5].Width = Properties.Settings.Default.DetObjQualifierSetColumnWidth;
            this.dataGridView1.Columns[6].Width = Properties.Settings.Default.RuleColumnWidth;
        }

        /// <summary>
        /// Walks a saved FullPath level by level with Find, which matches node names; names equal
        /// texts here, so the parts of the text path match. Example: "[-]\User" finds the root,
        /// then User, whose FullPath equals the saved path, so User is selected. If a part is
        /// missing, for example after the language changed the User text, the deepest node found so
        /// far, here the root, is selected instead.
        /// </summary>
        private void SelectNode(string strFullPath)
        {
            if (string.IsNullOrEmpty(strFullPath))
                return;
            string[] parts = strFullPath.Split(new string[] { treeView1.PathSeparator }, StringSplitOptions.RemoveEmptyEntries);
            TreeNodeCollection nodes = treeView1.Nodes;
            TreeNode foundNode = null;
            foreach (string part in parts)
            {
                TreeNode[] foundNodes = nodes.Find(part, false);
                if (foundNodes.Length == 0)
                {
                    if (null != foundNode)
                        treeView1.SelectedNode = foundNode;
                    break;
                }
                TreeNode matchingNode = foundNodes[0];
                // Among nodes with the same name, the first one whose path is part of the saved
                // path is used.
                foreach (TreeNode candidate in foundNodes)
                {
                    if (strFullPath.Contains(candidate.FullPath))
                    {
                        matchingNode = candidate;
                        foundNode = matchingNode;
                        break;
                    }
                }
                // A node is selected only when it matches the whole path, so inner levels are just
                // passed through.
                if (matchingNode.FullPath == strFullPath)
                {
                    treeView1.SelectedNode = matchingNode;
                }
                nodes = matchingNode.Nodes;
            }
            return;
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses one ComboBox editing control across cells, so removing before adding
            // keeps a single subscription; removing a handler that was not added does nothing.
            ComboBox combo = e.Control as ComboBox;
            if (combo != null)
            {
                // Remove an existing event-handler, if present
                combo.SelectedIndexChanged -= new EventHandler(ComboBox_SelectedIndexChanged);

                // Add the event handler. 
                combo.SelectedIndexChanged += new EventHandler(ComboBox_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// Writes a combo choice back into the current row's entry. The display string is mapped
        /// back to its id by searching the DBReader dictionary for a value that matches
        /// case-insensitively after an exact ContainsValue check. The entry changes, and Apply is
        /// enabled, only when the id differs, so picking the value already stored changes nothing.
        /// </summary>
        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (  null == this.dataGridView1.CurrentCell || this.m_bMovingRows )
            {
                return;
            }

            int nColIndex = this.dataGridView1.CurrentCell.ColumnIndex;
            // Columns 0, 2 and 4 are the key and the two check box columns, which have no combo.
            if (0 == nColIndex || 2 == nColIndex || 4 == nColIndex)
            {
                return;
            }

            if (((ComboBox) sender).SelectedItem == null)
            {
                return;
            }

            int key = (int)dataGridView1.CurrentRow.Cells[0].Value;
            string strValue = ((ComboBox)sender).SelectedItem.ToString();
            NecessaryViewsConfiguration entry = m_dataProvider.NVData.FirstOrDefault(x => x.Key == key);
            if (entry == null)
            {
                return;
            }

            switch( nColIndex )
            {
                case 1: //ViewType
                    if (DBReader.ViewTypes.ContainsValue(strValue))
                    {
                        foreach (var v in DBReader.ViewTypes)
                        {
                            if (0 == String.Compare(v.Value, strValue, StringComparison.InvariantCultureIgnoreCase))
                            {
                                // ViewType is nullable, so an entry with no value always differs
                                // from the chosen key and gets set.
                                if (entry.ViewType != v.Key)
                                {
                                    entry.ViewType = v.Key;
                                    this.setChanged();
                                }
                                break;
                            }
                        }
                        
                    }
                    break;
                case 3: //BeamType
                    if (DBReader.BeamTypes.ContainsValue(strValue))
                    {
                        foreach (var v in DBReader.BeamTypes)
                        {
                            if (0 == String.Compare(v.Value, strValue, StringComparison.InvariantCultureIgnoreCase))
                            {
                                if (entry.BeamType != v.Key)
                                {
                                    entry.BeamType = v.Key;
                                    this.setChanged();
                                }
                                break;
                            }
                        }
                    }
                    break;
                case 5: //DetObjQualifierSet
                    if (DBReader.DetObjQualifierSet.ContainsValue(strValue))
                    {
                        foreach (var v in DBReader.DetObjQualifierSet)
                        {
                            if (0 == String.Compare(v.Value, strValue, StringComparison.InvariantCultureIgnoreCase))
                            {
                                if (entry.DetObjQualifierSet != v.Key)
                                {
                                    entry.DetObjQualifierSet = v.Key;
                                    this.setChanged();
                                }
                                break;
                            }
                        }
                    }
                    break;
                case 6: //Rule
                    if (DBReader.ViewRules.ContainsValue(strValue))
                    {
                        foreach (var v in DBReader.ViewRules)
                        {
                            if (0 == String.Compare(v.Value, strValue, StringComparison.InvariantCultureIgnoreCase))
                            {
                                if (entry.Rule != v.Key)
                                {
                                    entry.Rule = v.Key;
                                    this.setChanged();
                                }
                                break;
                            }
                        }
                        
                    }
                    break;
                case 7: //OwnerText
                    if (DBReader.OwnerText.ContainsValue(strValue))
                    {
                        foreach (var v in DBReader.OwnerText)
                        {
                            if (0 == String.Compare(v.Value, strValue, StringComparison.InvariantCultureIgnoreCase))
                            {
                                // OwnerText keys are strings and are compared ignoring case, so a
                                // change only in case does not count as an edit.
                                if (0 != String.Compare(entry.OwnerText, v.Key, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    entry.OwnerText = v.Key;
                                    this.setChanged();
                                }
                                break;
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs for every CellContentClick, so it filters by column. It flips the entry's flag
        /// instead of reading the cell, relying on each content click toggling the check box once.
        /// </summary>
        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (null == this.dataGridView1.CurrentCell || this.m_bMovingRows)
            {
                return;
            }

            // Clicks on read-only columns must not change entries.
            if (this.dataGridView1.CurrentCell.OwningColumn.ReadOnly == true)
            {
                return;
            }

            int nColIndex = this.dataGridView1.CurrentCell.ColumnIndex;
            switch (nColIndex)
            {
                case 2: //NOT_BeamType
                case 4: //NOT_DetObjQualifierSet
                    int key = (int)dataGridView1.CurrentRow.Cells[0].Value;
                    NecessaryViewsConfiguration entry = m_dataProvider.NVData.FirstOrDefault(x => x.Key == key);
                    if (entry == null)
                    {
                        return;
                    }
                    switch (dataGridView1.CurrentCell.ColumnIndex)
                    {
                        case 2:// NOT_BeamType
                            entry.NOT_BeamType = !entry.NOT_BeamType;
                            this.setChanged();
                            break;
                        case 4://NOT_DetObjQualifierSet
                            entry.NOT_DetObjQualifierSet = !entry.NOT_DetObjQualifierSet;
                            this.setChanged();
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Delete needs at least one selected row. Up and Down need exactly one selected row that
        /// is also the current row: the first row allows only Down, the last only Up, any other row
        /// both, and a single row neither. Example: three rows with row 2 current allows only Up.
        /// With no current row the buttons keep their previous state.
        /// </summary>
        private void enableToolStripBtns()
        {
            if (dataGridView1.CurrentRow == null)
            {
                return;
            }
            int nCurIndex = dataGridView1.CurrentRow.Index;
            int nSelCount = dataGridView1.SelectedRows.Count;
            int nRowCount = dataGridView1.Rows.Count;

            this.upStripButton.Enabled = false;
            this.downStripButton.Enabled = false;
            this.deleteStripButton.Enabled = false;

            if (nSelCount > 0)
            {
                this.deleteStripButton.Enabled = true;

            }

            if (nSelCount == 1 && dataGridView1.SelectedRows.Contains(dataGridView1.CurrentRow))
            {
                if (0 == nCurIndex)
                {
                    if (nRowCount > 1)
                    {
                        this.downStripButton.Enabled = true;
                    }
                }
                else if (dataGridView1.Rows.Count - 1 == nCurIndex)
                {
                    if (nRowCount > 1)
                    {
                        this.upStripButton.Enabled = true;
                    }
                }
                else
                {
                    this.upStripButton.Enabled = true;
                    this.downStripButton.Enabled = true;
                }
            }
        }

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            enableToolStripBtns();
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            this.CheckBox_CheckedChanged(sender, e);
        }

        /// <summary>
        /// An enabled Apply button marks unsaved edits; btnApply_Click clears it after a successful
        /// save.
        /// </summary>
        private void setChanged()
        {
            this.btnApply.Enabled = true;
        }

        /// <summary>
        /// Both the Help button and the form's help request open online help for the command name
        /// kept in settings.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            Autodesk.RenreDex.DotNetRoots.AstHelp.showOnlineHelp(null, Properties.Settings.Default.CommandName);
        }

        private void NecessaryViewsDlg_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Autodesk.RenreDex.DotNetRoots.AstHelp.showOnlineHelp(null, Properties.Settings.Default.CommandName);
        }

        /// <summary>
        /// Makes the checked child the only checked and bold one, and stores its identifier as the
        /// current data source right away, independent of Apply or OK. InitializeComponent does not
        /// enable check boxes on treeView1, so Checked changes come only from code.
        /// </summary>
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (m_bTreeViewCheck == true)
                return;

            // Set before changing Checked so those assignments return at the guard. It stays set
            // afterwards; setCurrentToolStripMenuItem_Click clears it just before it checks a
            // node.
            m_bTreeViewCheck = true;
            if (e.Node.Text == "[-]")
            {
                // The root can never be the current source.
                e.Node.Checked = false;
                e.Node.NodeFont = m_NormalFont;
            }
            else
            {
                foreach(TreeNode node in this.treeView1.Nodes[0].Nodes)
                {
                    node.Checked = false;
                    node.NodeFont = m_NormalFont;
                            
                }
                e.Node.Checked = true;
                e.Node.NodeFont = m_BoldFont;

                string strEntry = "";
                // Example: an add-in node named A with language id 7 gives "A_7/ADDIN_DETAILS",
                // the same form FillTreeView compares against.
                m_NodeAddInIdentifier.TryGetValue(e.Node.Index, out strEntry);
                m_strDefaultDataSource =  strEntry + "/" + e.Node.Tag.ToString();
                Autodesk.RenreDex.ASSettings.ASSettingsUtils.setNecessaryViewsCurrentDataSource(m_strDefaultDataSource);
            }
        }

        /// <summary>
        /// Only a right click opens the menu; the node is remembered for the menu item, whose check
        /// mark shows whether that node is current.
        /// </summary>
        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                LastRightClickedNode = e.Node;
                this.setCurrentToolStripMenuItem.Checked = e.Node.Checked;
                this.ctxMenuTree.Show(this.treeView1, e.Location);
            }
        }

        /// <summary>
        /// Only an unchecked child reaches treeView1_AfterCheck; clearing the guard first lets that
        /// handler uncheck the others and store the choice.
        /// </summary>
        private void setCurrentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (LastRightClickedNode.Checked == false &&
                LastRightClickedNode.Text != "[-]" )
            {
                m_bTreeViewCheck = false;
                LastRightClickedNode.Checked = true;
            }
        }
    }
}
