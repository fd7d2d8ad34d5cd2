/*
 * Checks that the dialog's tree lists, under its root node, the Advance and User sources and then
 * both add-ins from the copied AddIns.xml, in that order.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AstNecessaryViewsConfig.Tests
{
    public class BuildTests
    {
        [Fact]
        public void TreeShowsAdvanceUserAndBothAddIns()
        {
            DialogHost host = new DialogHost();
            string[] sources = null;
            host.Run(h => sources = h.Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
            Assert.Equal(new[] { "Advance", "User", "Germany", "USA" }, sources);
        }
    }
}
