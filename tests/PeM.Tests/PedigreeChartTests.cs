/*
 * Drives the pedigree chart of the People module through the harness. Each test adds people with
 * the People > Add Person commands and takes the chart's view model from the main workspace. It
 * then checks the generation slots, selection, moving the root, the drawn lines and the info
 * popup. Slots turns a generation into strings, so a whole chart can be compared as nested arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.SmartClient.Library;
using MyFamily.Shared.Interfaces;
using PedigreeTreeLibrary.ViewModel;
using PedigreeTreeLibrary.ViewModel.PopupData;
using VELBELIO.People.Collection;
using Xunit;
using Rect = System.Windows.Rect;

namespace PeM.Tests
{
    public class PedigreeChartTests
    {
        /// <summary>
        /// xUnit builds a new instance for each fact, so each test gets its own root WorkItem and
        /// an empty tree.
        /// </summary>
        private readonly ModuleHarness _module = new ModuleHarness();

        private PeopleCollectionPedigreeView Chart
        {
            get
            {
                // Searched for again on each access, depth first through the main workspace,
                // taking the first match.
                return ModuleHarness.Find<PeopleCollectionPedigreeView>(_module.MainWorkspace);
            }
        }

        private static string[] Slots(Generation generation)
        {
            // Gives the name for a filled slot, "+" for an empty slot that CanAdd, and ""
            // otherwise; Olav with no mother gives {"Olav Berg", "+"}.
            return generation.Persons.Select(p => p.VELBELIOPerson?.ToString() ?? (p.CanAdd ? "+" : "")).ToArray();
        }

        [Fact]
        public void ShowsAncestorsInTheirSlotsSelectsMovesRootAndAddsParentsThroughPlus()
        {
            IPerson kari = _module.Add("Unrelated", "Kari Berg");
            // Add returns the newly selected person, so Olav becomes Kari's father and then Per
            // becomes Olav's father.
            _module.Add("Father", "Olav Berg");
            IPerson per = _module.Add("Father", "Per Berg");
            PedigreeTreeViewModel tree = Chart.TreeViewModel;
            Chart.SetPedGenValue(3);

            // The generations hold 1, 2 and 4 slots. The two slots above Kari's empty mother slot
            // are "" because a missing person cannot get parents.
            Assert.Equal(new[] { new[] { "Kari Berg" }, new[] { "Olav Berg", "+" }, new[] { "Per Berg", "+", "", "" } }, tree.Generations.Select(Slots));

            tree.SelectedPerson = tree.Generations[0].Persons[0];
            Assert.Equal("Kari Berg", _module.SelectedPerson.ToString());

            _module.Answer = ModuleHarness.Naming("Anna Berg");
            // The rectangle is left empty. The slot is Kari's empty mother slot, and the edit
            // dialog is answered with the name set just above.
            tree.OnAddPerson(Tuple.Create(new System.Drawing.Rectangle(), tree.Generations[1].Persons[1]));
            Assert.Equal("Anna Berg", kari.Mother.ToString());
            Assert.Equal(new[] { "Olav Berg", "Anna Berg" }, Slots(tree.Generations[1]));

            tree.MoveRootCommand.Execute(tree.Generations[1].Persons[0]);
            // With Olav as root, his own empty mother slot shows "+". Per's parents are both
            // addable, and the slots above the empty mother are "".
            Assert.Equal(new[] { new[] { "Olav Berg" }, new[] { "Per Berg", "+" }, new[] { "+", "+", "", "" } }, tree.Generations.Select(Slots));
            Assert.Equal("Olav Berg", _module.SelectedPerson.ToString());

            // Starts at None so that the assertion fails if the command never runs; the handler
            // reads the state at the moment of execution.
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
            // The max caps the requested depth: asking for 5 with a max of 2 gives two
            // generations.
            Chart.SetPedGenValue(5);
            Assert.Equal(new[] { new[] { "Kari Berg" }, new[] { "+", "+" } }, tree.Generations.Select(Slots));

            Chart.SetMaxGen(1);
            // Lowering the max below the shown depth drops the chart to the root alone.
            Assert.Single(tree.Generations);
        }

        [Fact]
        public void FollowsAttachDeleteAndMerge()
        {
            IPerson olav = _module.Add("Unrelated", "Olav Berg");
            IPerson kari = _module.Add("Unrelated", "Kari Berg");
            IPerson anna = _module.Add("Mother", "Anna Berg");
            PedigreeTreeViewModel tree = Chart.TreeViewModel;
            // Adding Anna left her selected, so Kari is picked again for the attach to apply to
            // her.
            _module.Select(kari);
            _module.Answer = form =>
            {
                ((FindPersonDialog)form).PersonList.SelectedPerson = olav;
                form.DialogResult = DialogResult.OK;
            };
            _module.Root.Commands["People_AttachFather"].Execute();
            Assert.Equal(new[] { "Olav Berg", "Anna Berg" }, Slots(tree.Generations[1]));

            // What Yes to People > Delete Person runs.
            ControlledWorkItem<DeletePersonController> delete = _module.Root.WorkItems.AddNew<ControlledWorkItem<DeletePersonController>>();
            // The controller is run directly, which skips the confirmation the menu asks for.
            delete.Controller.Person = anna;
            delete.Run();
            Assert.Equal(new[] { "Olav Berg", "+" }, Slots(tree.Generations[1]));

            // People > Merge People keeps a second Olav and merges Kari's father into him.
            IPerson kept = _module.Add("Unrelated", "Olav Berg");
            _module.Select(kari);
            // Set after the Kari selection is published, so the chart stays rooted on Kari while
            // the state names the Olav that is kept.
            _module.Root.State["SelectedPerson"] = kept;
            _module.Answer = form =>
            {
                ((FindPersonDialog)form).PersonList.SelectedPerson = olav;
                form.DialogResult = DialogResult.OK;
                // The first dialog picks the Olav to merge away, then sets Answer anew so that the
                // next dialog, the merge itself, is closed with OK.
                _module.Answer = merge => merge.DialogResult = DialogResult.OK;
            };
            _module.Root.Commands["People_MergePeople"].Execute();
            Assert.Equal(new[] { "Kari Berg" }, Slots(tree.Generations[0]));
            // Same object, not just the same name: the father slot now holds the Olav that was
            // kept.
            Assert.Same(kept, tree.Generations[1].Persons[0].VELBELIOPerson);
        }

        [Fact]
        public void DrawsLinesFromAPersonToTheirParentsSlotsAndMovesThemInPlace()
        {
            _module.Add("Unrelated", "Kari Berg");
            PedigreeTreeViewModel tree = Chart.TreeViewModel;
            Chart.SetPedGenValue(2);
            // Kari's box spans x 0 to 100 with its centre at y 50; the parent boxes start at x 140
            // with centres at y 10 and y 90.
            var rects = new Dictionary<Generation, List<Rect>>
            {
                [tree.Generations[0]] = new List<Rect> { new Rect(0, 40, 100, 20) },
                [tree.Generations[1]] = new List<Rect> { new Rect(140, 0, 100, 20), new Rect(140, 80, 100, 20) }
            };

            tree.DrawLines(rects);
            // Each parent's box gets a stub from x 141 back to x 121 at its centre. Verticals at x
            // 121 join the centres 10, 90 and the child's 50, and a last stub runs to the child's
            // right edge at x 100.
            Assert.Equal(new[] { "141,10 121,10", "121,10 121,50", "141,90 121,90", "121,90 121,10", "121,50 100,50" },
                tree.Lines.Select(l => $"{l.X1},{l.Y1} {l.X2},{l.Y2}"));

            rects[tree.Generations[1]][1] = new Rect(140, 100, 100, 20);
            tree.DrawLines(rects);
            // Moving the mother down 20 shifts only her two lines to y 110. There are still five
            // lines, so the list is rebuilt on each call rather than added to.
            Assert.Equal(new[] { "141,10 121,10", "121,10 121,50", "141,110 121,110", "121,110 121,10", "121,50 100,50" },
                tree.Lines.Select(l => $"{l.X1},{l.Y1} {l.X2},{l.Y2}"));
        }

        [Fact]
        public void InfoPopupShowsNameWithBirth()
        {
            IPerson kari = _module.Add("Unrelated", "Kari Berg");
            // A birth with a date but no place.
            kari.Facts.Create(FactTypeID.Birth, null, ModuleHarness.Date("3 Mar 1901"), null);

            IPopupData info = DataBuilder.Create(Chart.TreeViewModel.Generations[0].Persons[0], PopupType.Info);
            Assert.Equal("Kari Berg", info.Header);
            // Only the birth gives a line, since no other fact was added.
            Assert.Equal(new[] { "Birth: 3 Mar 1901" }, info.TextLines);
        }
    }
}
