using System;
using System.Linq;
using System.Windows.Forms;
using MyFamily.Shared.Interfaces;
using PedigreeTreeLibrary.ViewModel;
using PedigreeTreeLibrary.ViewModel.PopupData;
using VELBELIO.People.Collection;
using Xunit;

namespace PeM.Tests
{
  public class PedigreeChartTests
  {
    private readonly ModuleHarness _module = new ModuleHarness();

    private PeopleCollectionPedigreeView Chart => ModuleHarness.Find<PeopleCollectionPedigreeView>(_module.MainWorkspace);

    private static string[] Slots(Generation generation) =>
      generation.Persons.Select(p => p.VELBELIOPerson?.ToString() ?? (p.CanAdd ? "+" : "")).ToArray();

    [Fact]
    public void ShowsAncestorsInTheirSlotsSelectsMovesRootAndAddsParentsThroughPlus()
    {
      IPerson kari = _module.Add("Unrelated", "Kari Berg");
      _module.Add("Father", "Olav Berg");
      IPerson per = _module.Add("Father", "Per Berg");
      PedigreeTreeViewModel tree = Chart.TreeViewModel;
      Chart.SetPedGenValue(3);

      Assert.Equal(new[] { new[] { "Kari Berg" }, new[] { "Olav Berg", "+" }, new[] { "Per Berg", "+", "", "" } }, tree.Generations.Select(Slots));

      tree.SelectedPerson = tree.Generations[0].Persons[0];
      Assert.Equal("Kari Berg", _module.SelectedPerson.ToString());

      _module.Answer = ModuleHarness.Naming("Anna Berg");
      tree.OnAddPerson(Tuple.Create(new System.Drawing.Rectangle(), tree.Generations[1].Persons[1]));
      Assert.Equal("Anna Berg", kari.Mother.ToString());
      Assert.Equal(new[] { "Olav Berg", "Anna Berg" }, Slots(tree.Generations[1]));

      tree.MoveRootCommand.Execute(tree.Generations[1].Persons[0]);
      Assert.Equal(new[] { new[] { "Olav Berg" }, new[] { "Per Berg", "+" }, new[] { "+", "+", "", "" } }, tree.Generations.Select(Slots));
      Assert.Equal("Olav Berg", _module.SelectedPerson.ToString());

      PersonID stickyNotesOf = PersonID.None;
      _module.Root.Commands["TreeSharing_StickyNotes"].ExecuteAction += (sender, e) => stickyNotesOf = (PersonID)_module.Root.State["StickyNotesViewSelectedPersonID"];
      tree.NavigateToStickyNotesView(per.ID);
      Assert.Equal(per.ID, stickyNotesOf);
    }

    [Fact]
    public void ShowsNoMoreGenerationsThanTheLimitAndOnlyTheRootsPlusWithoutParents()
    {
      _module.Add("Unrelated", "Kari Berg");
      PedigreeTreeViewModel tree = Chart.TreeViewModel;

      Chart.SetMaxGen(2);
      Chart.SetPedGenValue(5);
      Assert.Equal(new[] { new[] { "Kari Berg" }, new[] { "+", "+" } }, tree.Generations.Select(Slots));

      Chart.SetMaxGen(1);
      Assert.Single(tree.Generations);
    }

    [Fact]
    public void InfoPopupShowsNameWithBirth()
    {
      IPerson kari = _module.Add("Unrelated", "Kari Berg");
      kari.Facts.Create(FactTypeID.Birth, null, ModuleHarness.Date("3 Mar 1901"), null);

      IPopupData info = DataBuilder.Create(Chart.TreeViewModel.Generations[0].Persons[0], PopupType.Info);
      Assert.Equal("Kari Berg", info.Header);
      Assert.Equal(new[] { "Birth: 3 Mar 1901" }, info.TextLines);
    }
  }
}
