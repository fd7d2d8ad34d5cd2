/*
 * Tests that open NecessaryViewsDlg through DialogHost, each on its own fresh copy of the data
 * folder, and check what the user sees and what gets stored. They cover texts, the root list, the
 * entries of each source, editing rights by owner key, the current source, the saved window
 * layout, help and closing. Every Run opens the dialog once, runs its steps on the dialog's thread
 * and rethrows any failure afterwards. A second Run on the same DialogHost reopens the dialog over
 * the files and user settings that the first one left, which is how the tests check what was
 * stored.
 */
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DSCODBCCOMLib;
using Xunit;

namespace AstNecessaryViewsConfig.Tests
{
    public class DataSourceTests
    {
        [Fact]
        public void TextsComeFromTheHostTexts()
        {
            DialogHost host = new DialogHost();
            DataSet texts = host.Load("Texts");
            // Each text in Texts.xml gets a leading '#', so any label read from that file shows
            // the mark. Column 1 is the text column that StubData.Lookup returns. This is saved
            // before Run so the dialog reads the changed file.
            foreach (DataTable table in texts.Tables)
                foreach (DataRow row in table.Rows)
                    row[1] = "#" + row[1];
            host.Save(texts, "Texts");
            host.Run(h =>
            {
                Assert.Equal("#Necessary views", h.Dlg.Text);
                Assert.Equal("#OK", h.Get<Button>("btnOK").Text);
                Assert.Equal("#New", h.Get<ToolStripButton>("newStripButton").ToolTipText);
                Assert.Equal("#Data sources", h.Get<ListView>("listView1").Columns[0].Text);
                // Only the first two nodes are checked, because the add-in nodes take their names
                // from AddIns.xml, which this test leaves unchanged.
                Assert.Equal(new[] { "#Advance", "#User" }, h.Tree.Nodes[0].Nodes.Cast<TreeNode>().Take(2).Select(n => n.Text));
                // Selecting the User source fills the grid, so its column headers exist to be
                // checked.
                h.Tree.SelectedNode = h.Tree.Nodes[0].Nodes[1];
                Assert.Equal("#Beam type", h.Grid.Columns[3].HeaderText);
                // This joins the header of column 5 with that column's cell in the second shown
                // row. Without the prefix that cell reads "User" (see the entries test), so here
                // it must come from Texts.xml as "#User".
                Assert.Equal("#Qualifier set|#User", h.Grid.Columns[5].HeaderText + "|" + h.Column(5).Split('|')[1]);
            });
        }

        [Fact]
        public void RootListsTheSourcesAndDoubleClickSelectsOne()
        {
            DialogHost host = new DialogHost();
            host.Run(h =>
            {
                // The expected images are 1 for Advance, 0 for User, and 2 and 3 for the two
                // add-ins, all taken from one four-image list.
                Assert.Equal(new[] { 1, 0, 2, 3 }, h.Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.ImageIndex));
                Assert.Equal(4, h.Get<ImageList>("treeImageList").Images.Count);
                ListView list = h.Get<ListView>("listView1");
                Assert.True(list.Visible);
                Assert.Same(h.Get<ImageList>("treeImageList"), list.SmallImageList);
                Assert.Equal(new[] { "Advance", "User", "Germany", "USA" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                list.Items[2].Selected = true;
                // OnDoubleClick is protected, so Raise calls it by reflection in place of a real
                // double-click on the selected third item.
                h.Raise(list, "OnDoubleClick", System.EventArgs.Empty);
                Assert.Same(h.Node("Germany"), h.Tree.SelectedNode);
                // Picking a source in the list is expected to move the tree to that node and show
                // the grid in place of the list.
                Assert.True(h.Grid.Visible);
            });
        }

        [Fact]
        public void SelectingASourceShowsItsEntries()
        {
            DialogHost host = new DialogHost();
            host.Run(h =>
            {
                h.Select("User");
                // Column joins the visible rows with '|', so "1|2" means two shown entries whose
                // keys are 1 and 2.
                Assert.Equal("1|2", h.Column(0));
                Assert.Equal("Front view|Top view", h.Column(1));
                Assert.Equal("False|False", h.Column(2));
                Assert.Equal("Beam|Purlin", h.Column(3));
                Assert.Equal("My parts|User", h.Column(5));
                Assert.Equal("Always|If needed", h.Column(6));
                Assert.Equal("User|User", h.Column(7));
                Assert.False(h.Grid.ReadOnly);
                Assert.True(h.Get<ToolStrip>("toolStrip1").Enabled);
                h.Select("Germany");
                // Both Germany entries show the qualifier set read from the Germany add-in's own
                // database.
                Assert.Equal("Germany sets|Germany sets", h.Column(5));
                // The host's add-in array fails: USA shows no entries rather than Germany's
                ((System.Collections.IList)typeof(CAddInArray).GetField("m_addIns", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(h.Get<CAddInArray>("AddInArr"))).Clear();
                h.Select("USA");
                // With the add-in list emptied, USA is expected to show no rows at all, and Column
                // over zero visible rows joins to "".
                Assert.Equal("", h.Column(0));
            });
        }

        [Theory]
        [InlineData("USR", false)]
        [InlineData("DSC", true)]
        public void AdvanceAndAddInsAreEditableOnlyForDsc(string ownerKey, bool editable)
        {
            // The owner key is written to the ODBC_OwnerKey setting of the copied data before the
            // dialog opens. With USR, the Advance and add-in grids are expected to be read-only
            // with the toolbar off; with DSC, both are editable.
            DialogHost host = new DialogHost(ownerKey);
            host.Run(h =>
            {
                foreach (string source in new[] { "Advance", "USA" })
                {
                    h.Select(source);
                    Assert.Equal(!editable, h.Grid.ReadOnly);
                    Assert.Equal(editable, h.Get<ToolStrip>("toolStrip1").Enabled);
                    h.Grid.CurrentCell = h.Grid.Rows[0].Cells[2];
                    // This clicks the cell in column 2 of the first row, the column whose values
                    // read "False" in the entries test. Apply is expected to turn on only when the
                    // grid can be edited.
                    h.Raise(h.Grid, "OnCellContentClick", new DataGridViewCellEventArgs(2, 0));
                    Assert.Equal(editable, h.Get<Button>("btnApply").Enabled);
                }
            });
        }

        [Fact]
        public void SetCurrentMarksTheSourceAndTheNextDialogStartsWithIt()
        {
            DialogHost host = new DialogHost();
            host.Run(h =>
            {
                TreeNode user = h.Node("User");
                // A right-click on User, followed by the context menu's set-current item, is
                // expected to check User, make it bold and uncheck Advance.
                h.Raise(h.Tree, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(user, MouseButtons.Right, 1, 5, 5));
                h.Get<ToolStripMenuItem>("setCurrentToolStripMenuItem").PerformClick();
                Assert.True(user.Checked);
                Assert.True(user.NodeFont.Bold);
                Assert.False(h.Node("Advance").Checked);
            });
            // The second Run reads the same Settings.xml, so only User, the second node, may come
            // up checked.
            host.Run(h => Assert.Equal(new[] { false, true, false, false }, h.Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Checked)));
        }

        [Fact]
        public void WithNoStoredCurrentSourceAdvanceBecomesCurrent()
        {
            DialogHost host = new DialogHost();
            host.Run(h =>
            {
                Assert.True(h.Node("Advance").Checked);
                Assert.True(h.Node("Advance").NodeFont.Bold);
            });
            // The dialog is expected to store a current source when none was stored. Rows.Find
            // works here because the table's primary key is read along with the schema.
            Assert.StartsWith("0/", (string)host.Load("Settings").Tables[0].Rows.Find("NecessaryViewsCurrentDataSource")[1]);
        }

        [Fact]
        public void OkStoresTheUserSettingsAndTheNextDialogRestoresThem()
        {
            DialogHost host = new DialogHost();
            host.Run(h =>
            {
                h.Select("User");
                h.Dlg.Size = new Size(800, 500);
                h.Get<SplitContainer>("splitContainer1").SplitterDistance = 250;
                h.Grid.Columns[1].Width = 150;
                h.Dlg.DesktopLocation = new Point(40, 30);
                // OK is what should save the size, splitter, column width and location into the
                // user settings.
                h.Click("btnOK");
            });
            // Reload drops the values held in Settings.Default and reads the saved ones again, so
            // the second Run proves they were really written.
            DialogHost.Settings.Reload();
            host.Run(h =>
            {
                Assert.Same(h.Node("User"), h.Tree.SelectedNode);
                Assert.Equal(250, h.Get<SplitContainer>("splitContainer1").SplitterDistance);
                Assert.Equal(150, h.Grid.Columns[1].Width);
                Assert.Equal(new Size(800, 500), h.Dlg.Size);
                Assert.Equal(new Point(40, 30), h.Dlg.DesktopLocation);
            });
        }

        [Fact]
        public void AnOffScreenLocationAndAMissingNodeFallBack()
        {
            DialogHost host = new DialogHost();
            // These values are set after the constructor's Settings.Reset, which would otherwise
            // wipe them. The location is far off any screen, and the path names a France node that
            // the tree does not have.
            DialogHost.Settings["dlgLocation"] = new Point(20000, 20000);
            DialogHost.Settings["SelectedNodeFullPath"] = "[-]\\France";
            host.Run(h =>
            {
                Assert.Equal(new Point(0, 0), h.Dlg.DesktopLocation);
                // The expected fallbacks are location (0, 0) and the tree's root node.
                Assert.Same(h.Tree.Nodes[0], h.Tree.SelectedNode);
            });
        }

        [Fact]
        public void HelpButtonAndF1AskForTheCommandsHelp()
        {
            DialogHost host = new DialogHost();
            string output = host.Run(h =>
            {
                h.Click("btnHelp");
                h.Raise(h.Dlg, "OnHelpRequested", new HelpEventArgs(Point.Empty));
            });
            // The Help button and F1 should each print one line. Trim removes the '\r' that
            // WriteLine leaves before each '\n', and the topic equals the default CommandName
            // setting.
            Assert.Equal(2, output.Split('\n').Count(l => l.Trim() == "Help: AstNecessaryViewsConfig"));
        }

        [Fact]
        public void ClosingTheDialogResetsTheHostsTables()
        {
            // Cancel closes the dialog, and closing is expected to print the table reset line from
            // OdbcTableClass.
            Assert.Contains("Host: necessary-views tables reset", new DialogHost().Run(h => h.Click("btnCancel")));
        }
    }
}
