using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.WinForms;
using MyFamily.Shared.Interfaces;
using VELBELIO.Data.NextDB;
using VELBELIO.People;
using VELBELIO.People.Collection;
using VELBELIO.People.Details;
using VELBELIO.People.Properties;
using VELBELIO.Shared;
using Xunit;

namespace PeM.Tests
{
  public class PeopleWorkspaceTests
  {
    private readonly MenuStrip _mainMenu = new MenuStrip();
    private readonly DeckWorkspace _mainWorkspace = new DeckWorkspace();
    private readonly VelbelioDatabaseNext _database = new VelbelioDatabaseNext();

    /// <summary>Joins the module to a root WorkItem as the host does, and loads it.</summary>
    private TabControl StartModule()
    {
      var root = new WorkItem();
      root.Services.Add<IWorkItemActivationService>(new WorkItemActivationService());
      root.Services.Add<IDataService>(new DataManager());
      root.Services.Add<IVelbelioDatabaseNext>(_database);
      root.Items.Add(_mainMenu, "MainMenu");
      root.Workspaces.Add(_mainWorkspace, "MainWorkspace");
      root.Items.AddNew<Module>().Load();
      return (TabControl)_mainWorkspace.Controls[0];
    }

    [Fact]
    public void OpensFamilyLayoutWithPeopleMenuAndSwitchesToPersonAndBack()
    {
      TabControl layouts = StartModule();

      var peopleMenu = (ToolStripMenuItem)_mainMenu.Items.Cast<ToolStripItem>().Single();
      Assert.Equal("&People", peopleMenu.Text);
      Assert.DoesNotContain(peopleMenu.DropDownItems.OfType<ToolStripMenuItem>(), item => string.IsNullOrEmpty(item.Text));
      Assert.Equal(new[] { Resources.CollectionTabLabel, Resources.DetailsTabLabel }, layouts.TabPages.Cast<TabPage>().Select(page => page.Text));
      Assert.Equal(0, layouts.SelectedIndex);

      ((PeopleCollectionView)layouts.TabPages[0].Controls[0]).ShowDetails();
      Assert.Equal(1, layouts.SelectedIndex);
      Assert.Equal("1", _database.LastUsedPeopleSubWorkspace);

      ((PeopleDetailsView)layouts.TabPages[1].Controls[0]).ShowCollection();
      Assert.Equal(0, layouts.SelectedIndex);
      Assert.Equal("0", _database.LastUsedPeopleSubWorkspace);
    }

    [Fact]
    public void OpensInThePersonLayoutUsedLast()
    {
      _database.LastUsedPeopleSubWorkspace = "1";

      Assert.Equal(1, StartModule().SelectedIndex);
    }
  }
}
