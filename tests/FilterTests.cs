/*
 * Checks the filter controls above the grid by reading which keys column 0 shows. These are the
 * qualifier-set list, the filter text applied by Enter or by its button, the type and view lists,
 * and the clear button. The local Choose sets a filter list's SelectedItem directly, while
 * EditTests.Choose edits grid cells.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AstNecessaryViewsConfig.Tests
{
    public class FilterTests
    {
        static void Choose(DialogHost h, string list, string item) => h.Get<ComboBox>(list).SelectedItem = item;

        [Fact]
        public void ChoosingAQualifierSetShowsOnlyItsEntries()
        {
            new DialogHost().Run(h =>
            {
                h.Select("Advance");
                ComboBox sets = h.Get<ComboBox>("cbDetObjQualifierSet");
                // The Advance set list starts with All, followed by its set names.
                Assert.Equal(new[] { "All", "Standard parts", "Plates", "User" }, sets.Items.Cast<string>());
                Assert.Equal("All", sets.Text);
                Choose(h, "cbDetObjQualifierSet", "Standard parts");
                Assert.Equal("1|3", h.Column(0));
            });
        }

        [Fact]
        public void QuotesBracketsAndStarsInTheFilterAreText()
        {
            DialogHost host = new DialogHost();
            DataSet advance = host.Load("Advance");
            // Renames the first set to a name containing a quote, brackets and a star. Choosing it
            // must still show the same entries 1|3 as Standard parts did.
            advance.Tables["DetObjQualifierSets"].Rows[0][1] = "Standard [C'5*1]";
            host.Save(advance, "Advance");
            host.Run(h =>
            {
                h.Select("Advance");
                Choose(h, "cbDetObjQualifierSet", "Standard [C'5*1]");
                Assert.Equal("1|3", h.Column(0));
                TextBox text = h.Get<TextBox>("textBoxFilter");
                text.Text = "*rlin";
                // A key-up of Enter in the text box applies the filter, just as btnApplyFilter
                // does further down.
                h.Raise(text, "OnKeyUp", new KeyEventArgs(Keys.Enter));
                Assert.Equal("3", h.Column(0));
                text.Text = "p'[u*n";
                h.Click("btnApplyFilter");
                // Text with a quote, a bracket and a star matches nothing and leaves the grid
                // empty.
                Assert.Equal("", h.Column(0));
            });
        }

        [Fact]
        public void ListsTextAllClearAndNewWorkTogether()
        {
            new DialogHost().Run(h =>
            {
                h.Select("Advance");
                TextBox text = h.Get<TextBox>("textBoxFilter");
                Choose(h, "cbDetObjQualifierSet", "Standard parts");
                text.Text = "purlin";
                h.Raise(text, "OnKeyUp", new KeyEventArgs(Keys.Enter));
                Assert.Equal("3", h.Column(0));
                Choose(h, "cbDetObjQualifierSet", "All");
                text.Text = "";
                h.Click("btnApplyFilter");
                // Setting both lists back to All with empty text shows all three entries again.
                Assert.Equal("1|2|3", h.Column(0));
                Choose(h, "cbBeamType", "Beam");
                text.Text = "Side view";
                h.Click("btnClearFilter");
                // Clear resets the type list to All, empties the text and shows every entry.
                Assert.Equal("All|", h.Get<ComboBox>("cbBeamType").Text + "|" + text.Text);
                Assert.Equal("1|2|3", h.Column(0));

                h.Select("User");
                Choose(h, "cbViewType", "Top view");
                Assert.Equal("2", h.Column(0));
                h.Grid.Rows[1].Selected = true;
                // With only key 2 visible under the Top view filter, New copies it as key 3, which
                // stays visible.
                h.Tool("newStripButton");
                Assert.Equal("2|3", h.Column(0));
                EditTests.Choose(h, 2, 1, "Side view");
                // The new entry's view was changed to Side view without saving, and the view
                // filter already uses the new value.
                Choose(h, "cbViewType", "Side view");
                Assert.Equal("3", h.Column(0));
                Choose(h, "cbViewType", "Top view");
                Assert.Equal("2", h.Column(0));
                h.Select("Germany");
                // Changing the source resets the view filter to All and fills the set list from
                // Germany's sets.
                Assert.Equal("All", h.Get<ComboBox>("cbViewType").Text);
                Assert.Equal(new[] { "All", "Germany sets", "User" }, h.Get<ComboBox>("cbDetObjQualifierSet").Items.Cast<string>());
                Assert.Equal("1|2", h.Column(0));
            });
        }
    }
}
