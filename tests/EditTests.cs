/*
 * Drives the views dialog through a DialogHost and checks the results. Inside Run each test
 * presses toolbar buttons, edits grid cells and clicks Apply, OK or Cancel, then asserts on the
 * visible key and view columns. After Run returns it reads the stored entries back from the host,
 * so every test checks both what the grid showed and what was persisted. SelectRow and Choose are
 * shared helpers, and FilterTests also calls Choose.
 */
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.RenreDex.AstNecessaryViewsConfig;
using Xunit;

namespace AstNecessaryViewsConfig.Tests
{
    public class EditTests
    {
        /// <summary>
        /// Clears the old selection so that only the given row is selected. Setting CurrentCell
        /// also makes that row the current row, which the Up and Down assertions read.
        /// </summary>
        static void SelectRow(DialogHost h, int row)
        {
            h.Grid.ClearSelection();
            h.Grid.CurrentCell = h.Grid.Rows[row].Cells[0];
            h.Grid.Rows[row].Selected = true;
        }

        /// <summary>
        /// BeginEdit(true) creates the editing control, and the cast assumes the column is a combo
        /// box column. The item is picked by its text, and EndEdit commits the value to the grid.
        /// </summary>
        internal static void Choose(DialogHost h, int row, int col, string item)
        {
            h.Grid.CurrentCell = h.Grid.Rows[row].Cells[col];
            h.Grid.BeginEdit(true);
            ComboBox combo = (ComboBox)h.Grid.EditingControl;
            combo.SelectedIndex = combo.Items.IndexOf(item);
            h.Grid.EndEdit();
        }

        [Fact]
        public void NewCopiesTheSelectedEntryWithTheNextKey()
        {
            DialogHost host = new DialogHost();
            host.Run(h =>
            {
                h.Select("User");
                SelectRow(h, 0);
                h.Tool("newStripButton");
                // Copying row 0 gives the new entry key 3, one past the existing keys 1 and 2, and
                // the same view as row 0.
                Assert.Equal("1|2|3", h.Column(0));
                Assert.Equal("Front view|Top view|Front view", h.Column(1));
                Assert.True(h.Get<Button>("btnApply").Enabled);
                h.Click("btnApply");
                // Apply turns itself off after a successful save, so its state shows whether there
                // are unsaved changes.
                Assert.False(h.Get<Button>("btnApply").Enabled);
            });
            Assert.Equal("1:1 2:2 3:1", host.Entries("User"));
        }

        [Fact]
        public void DeleteRemovesTheSelectedEntries()
        {
            DialogHost host = new DialogHost();
            host.Run(h =>
            {
                h.Select("User");
                h.Tool("newStripButton");
                SelectRow(h, 0);
                // This adds row 2 to the selection without clearing it, so rows 0 and 2 are
                // deleted in one press and only key 2 is left.
                h.Grid.Rows[2].Selected = true;
                h.Tool("deleteStripButton");
                Assert.Equal("2", h.Column(0));
                h.Click("btnApply");
            });
            Assert.Equal("2:2", host.Entries("User"));
        }

        [Fact]
        public void UpAndDownSwapValuesKeepKeysAndMoveTheSelection()
        {
            DialogHost host = new DialogHost();
            host.Run(h =>
            {
                h.Select("User");
                SelectRow(h, 1);
                Assert.True(h.Get<ToolStripButton>("upStripButton").Enabled);
                Assert.False(h.Get<ToolStripButton>("downStripButton").Enabled);
                h.Tool("upStripButton");
                // Keys stay in order 1|2 while the view values swap, and the current row follows
                // the moved entry up to index 0.
                Assert.Equal("1|2", h.Column(0));
                Assert.Equal("Top view|Front view", h.Column(1));
                Assert.Equal(0, h.Grid.CurrentRow.Index);
                Assert.False(h.Get<ToolStripButton>("upStripButton").Enabled);
                Assert.True(h.Get<ToolStripButton>("downStripButton").Enabled);
                h.Click("btnApply");
            });
            Assert.Equal("1:2 2:1", host.Entries("User"));
            host.Run(h =>
            {
                h.Select("User");
                SelectRow(h, 0);
                h.Tool("downStripButton");
                // The handler is called through reflection because Down is disabled on the last
                // row, so a click would not run it.
                Assert.Equal(1, h.Grid.CurrentRow.Index);
                // Down that fails on the last row still lets later edits count
                typeof(NecessaryViewsDlg).GetMethod("downStripButton_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(h.Dlg, new object[] { null, System.EventArgs.Empty });
                // The stored entries are 1:1 2:2 after the earlier Down, and this edit must still
                // be saved, which gives 2:3.
                Choose(h, 1, 1, "Side view");
                h.Click("btnOK");
            });
            Assert.Equal("1:1 2:3", host.Entries("User"));
        }

        [Fact]
        public void EditingCellsChangesTheEntry()
        {
            DialogHost host = new DialogHost();
            host.Run(h =>
            {
                h.Select("User");
                Choose(h, 0, 1, "Side view");
                Choose(h, 0, 3, "Column");
                Choose(h, 0, 5, "User");
                Choose(h, 0, 6, "If needed");
                Choose(h, 0, 7, "Advance");
                Assert.True(h.Get<Button>("btnApply").Enabled);
                // Column 4 is changed by raising the grid's content click on it instead of through
                // an editing control. The saved row checked below covers it.
                h.Grid.CurrentCell = h.Grid.Rows[0].Cells[4];
                h.Raise(h.Grid, "OnCellContentClick", new DataGridViewCellEventArgs(4, 0));
                h.Click("btnApply");
            });
            // Reads the stored data directly and compares every value of the first
            // NecessaryViewsConfiguration row.
            DataRow row = host.Load("User").Tables["NecessaryViewsConfiguration"].Rows[0];
            Assert.Equal(new object[] { 1, 3, 1, -1, 2, false, true, "ADV" }, row.ItemArray);
        }

        [Fact]
        public void OkSavesCancelDoesNot()
        {
            DialogHost host = new DialogHost();
            host.Run(h =>
            {
                h.Select("User");
                h.Tool("newStripButton");
                h.Click("btnCancel");
            });
            // Cancel discards the new entry, so storage still holds only keys 1 and 2.
            Assert.Equal("1:1 2:2", host.Entries("User"));
            host.Run(h =>
            {
                h.Select("User");
                h.Tool("newStripButton");
                h.Click("btnOK");
            });
            Assert.Equal("1:1 2:2 3:2", host.Entries("User"));
        }

        [Fact]
        public void AFailedSaveIsReportedAndTheDialogKeepsTheChanges()
        {
            DialogHost host = new DialogHost();
            string user = System.IO.Path.Combine(host.Data, "User.xml");
            host.Run(h =>
            {
                h.Select("User");
                h.Tool("newStripButton");
                // Moving User.xml away makes the save fail. Answer returns the caption of the
                // message shown during the click, which is expected to be the dialog title.
                System.IO.File.Move(user, user + ".bak");
                Assert.Equal(h.Dlg.Text, h.Answer(() => h.Click("btnApply")));
                Assert.True(h.Get<Button>("btnApply").Enabled);
                Assert.Equal(h.Dlg.Text, h.Answer(() => h.Click("btnOK")));
                // A failed OK leaves DialogResult at None, so the dialog stays open with its
                // changes. Once the file is back, the second OK saves them.
                Assert.Equal(DialogResult.None, h.Dlg.DialogResult);
                System.IO.File.Move(user + ".bak", user);
                h.Click("btnOK");
            });
            Assert.Equal("1:1 2:2 3:2", host.Entries("User"));
        }

        [Theory]
        [InlineData("DSC", false)]
        [InlineData("USR", true)]
        public void WithEditAllAdvanceAndAnAddInSaveToTheirOwnDatabases(string ownerKey, bool readBeforeEditAll)
        {
            DialogHost host = new DialogHost(ownerKey);
            host.Run(h =>
            {
                // For USR the test first opens Advance and USA, then turns on edit-all by
                // reflection on the field and on the provider's SetEditAll.
                if (readBeforeEditAll)
                {
                    h.Select("Advance");
                    h.Select("USA");
                    // Edit-all switched on as the constructor does it for DSC
                    typeof(NecessaryViewsDlg).GetField("m_bAdvanceEdit", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(h.Dlg, true);
                    object provider = h.Get<object>("m_dataProvider");
                    provider.GetType().GetMethod("SetEditAll").Invoke(provider, new object[] { true });
                }
                h.Select("Advance");
                SelectRow(h, 2);
                h.Tool("deleteStripButton");
                h.Select("USA");
                h.Tool("newStripButton");
                // Switching to User before Apply means the save must cover the other sources
                // edited earlier, not only the one on screen.
                h.Select("User");
                h.Click("btnApply");
            });
            Assert.Equal("1:1 2:2", host.Entries("Advance"));
            Assert.Equal("1:1 2:3 3:3", host.Entries("USA"));
            // Germany was never touched and must keep its entries.
            Assert.Equal("1:1 2:3", host.Entries("Germany"));
        }

        [Fact]
        public void DeletingAnUnsavedEntryAndNewOnAnEmptySource()
        {
            DialogHost host = new DialogHost();
            DataSet user = host.Load("User");
            // Empties the User table in storage so the dialog starts with no entries.
            user.Tables["NecessaryViewsConfiguration"].Clear();
            host.Save(user, "User");
            host.Run(h =>
            {
                h.Select("User");
                h.Tool("newStripButton");
                h.Tool("newStripButton");
                // On an empty source, the first New gets key 1 and the second gets key 2.
                Assert.Equal("1|2", h.Column(0));
                SelectRow(h, 1);
                h.Tool("deleteStripButton");
                h.Click("btnApply");
            });
            // Row 1 holds key 2, which was never saved, so after deleting it only key 1 reaches
            // storage.
            Assert.Equal("1:2", host.Entries("User"));
        }
    }
}
