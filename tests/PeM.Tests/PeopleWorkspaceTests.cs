/*
 * Starts the module and checks the tab control of People layouts: a single People menu, the Family
 * and Person tabs, and switching between them. Each switch is stored in the database as the index
 * of the tab.
 */
using System.Linq;
using System.Windows.Forms;
using VELBELIO.Data.NextDB;
using VELBELIO.People.Collection;
using VELBELIO.People.Details;
using VELBELIO.People.Properties;
using Xunit;

namespace PeM.Tests
{
    public class PeopleWorkspaceTests
    {
        private MenuStrip _mainMenu;
        private VelbelioDatabaseNext _database;

        /// <summary>
        /// The layout is put on the database before the module loads; the first control in the main
        /// workspace is taken as the tab control.
        /// </summary>
        private TabControl StartModule(string lastUsedLayout = null)
        {
            ModuleHarness module = new ModuleHarness(lastUsedLayout);
            _mainMenu = module.MainMenu;
            _database = module.Database;
            return (TabControl)module.MainWorkspace.Controls[0];
        }

        [Fact]
        public void OpensFamilyLayoutWithPeopleMenuAndSwitchesToPersonAndBack()
        {
            TabControl layouts = StartModule();

            var peopleMenu = (ToolStripMenuItem)_mainMenu.Items.Cast<ToolStripItem>().Single();
            Assert.Equal("&People", peopleMenu.Text);
            // Only menu items are checked for text; separators are not ToolStripMenuItem and are
            // skipped.
            Assert.DoesNotContain(peopleMenu.DropDownItems.OfType<ToolStripMenuItem>(), item => string.IsNullOrEmpty(item.Text));
            Assert.Equal(new[] { Resources.CollectionTabLabel, Resources.DetailsTabLabel }, layouts.TabPages.Cast<TabPage>().Select(page => page.Text));
            Assert.Equal(0, layouts.SelectedIndex);

            ((PeopleCollectionView)layouts.TabPages[0].Controls[0]).ShowDetails();
            Assert.Equal(1, layouts.SelectedIndex);
            // The tab index is saved as a string.
            Assert.Equal("1", _database.LastUsedPeopleSubWorkspace);

            ((PeopleDetailsView)layouts.TabPages[1].Controls[0]).ShowCollection();
            Assert.Equal(0, layouts.SelectedIndex);
            Assert.Equal("0", _database.LastUsedPeopleSubWorkspace);
        }

        [Fact]
        public void OpensInThePersonLayoutUsedLast()
        {
            // A saved "1" opens the Person tab at start.
            Assert.Equal(1, StartModule("1").SelectedIndex);
        }
    }
}
