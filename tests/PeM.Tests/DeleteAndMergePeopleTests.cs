/*
 * Tests deleting and merging people, each test starting from Anna, her spouse Olav and their child
 * Kari built in the constructor. Delete skips the Yes/No question by running the delete work item
 * directly. Merge sets the destination as the selected person and chains two dialog answers: first
 * the pick in the find-person dialog, then the merge grid. A bookmark taken before each change
 * lets Undo check that everything comes back.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.SmartClient.Library;
using MyFamily.Shared;
using MyFamily.Shared.Interfaces;
using VELBELIO.Data;
using MergeAction = VELBELIO.People.MergeAction;
using VELBELIO.People.Collection;
using VELBELIO.Shared.Commands;
using Xunit;

namespace PeM.Tests
{
    /// <summary>People > Delete Person (after its Yes/No question, which a test cannot answer) and People > Merge People.</summary>
    public class DeleteAndMergePeopleTests
    {
        private readonly ModuleHarness _module = new ModuleHarness();
        private readonly IPerson _anna;
        private readonly IPerson _olav;
        private readonly IPerson _kari;

        public DeleteAndMergePeopleTests()
        {
            _anna = _module.Add("Unrelated", "Anna Berg");
            // Anna gets a year-only birth, which the merge theory combines with a full date, and
            // an explicit Female sex fact.
            _anna.Facts.Create(FactTypeID.Birth, null, ModuleHarness.Date("1901"), null);
            _anna.Facts.Create(FactTypeID.Sex, new Text("Female"), null, null);
            _olav = _module.Add("Spouse", "Olav Berg");
            _kari = _module.Add("Child", "Kari Berg");
        }

        [Fact]
        public void DeletePersonRemovesThemAndTheirLinksAndSelectsTheirMother()
        {
            // The bookmark marks the command history before the delete, so Undo can roll back to
            // it.
            CommandManager.Bookmark bookmark = _module.Tree.CommandManager.GetBookmark();
            Delete(_kari);

            Assert.Null(_module.Tree.People.Get(_kari.ID));
            Assert.Empty(_anna.GetChildren());
            // With Kari gone, the selection moves to her mother Anna, both in the module and as
            // the tree's current person.
            Assert.Same(_anna, _module.SelectedPerson);
            Assert.Equal(_anna.ID, _module.Tree.CurrentPerson);
            Assert.Equal(0, ((DataGridView)_module.MainWorkspace.Controls.Find("dataGridViewChildren", true).Single()).Rows.Count);

            _module.Tree.CommandManager.Undo(bookmark, true);
            // Undo brings back the same Kari object, both in the tree and as Anna's child.
            Assert.Same(_kari, _anna.GetChildren().Single().Person);
            Assert.Same(_kari, _module.Tree.People.Get(_kari.ID));
        }

        [Fact]
        public void DeletingTheHomePersonMakesTheNextPersonHomeAndTheLastLeavesNobody()
        {
            // Anna, the first person added, is the home person.
            Assert.Equal(_anna.ID, _module.Tree.HomePerson);
            Delete(_anna);
            // Deleting the home person moves both the selection and home to Olav, the next person.
            Assert.Same(_olav, _module.SelectedPerson);
            Assert.Equal(_olav.ID, _module.Tree.HomePerson);

            Delete(_olav);
            Delete(_kari);
            // Once the last person is deleted, nobody is selected and the current person is
            // PersonID.None.
            Assert.Null(_module.SelectedPerson);
            Assert.Equal(PersonID.None, _module.Tree.CurrentPerson);
        }

        /// <summary>
        /// Each row gives the action chosen for Birth and Anna's birth dates afterwards, in fact
        /// order. Replace keeps only the source's "3 Mar 1901". Primary puts it before Anna's
        /// "1901". Alternate adds it after.
        /// </summary>
        [Theory]
        [InlineData(MergeAction.Replace, "3 Mar 1901")]
        [InlineData(MergeAction.Primary, "3 Mar 1901,1901")]
        [InlineData(MergeAction.Alternate, "1901,3 Mar 1901")]
        public void MergePeopleMovesTheChosenFactsLinksNotesAndMediaAndUndoRestoresBoth(MergeAction action, string births)
        {
            // The source has Anna's name and carries a full birth date, a death, a picture, a note
            // and a web link, and all of these must reach Anna.
            IPerson other = _module.Add("Unrelated", "Anna Berg");
            other.Facts.Create(FactTypeID.Birth, null, ModuleHarness.Date("3 Mar 1901"), null);
            other.Facts.Create(FactTypeID.Death, null, ModuleHarness.Date("1975"), null);
            VelbelioMedia picture = new VelbelioMedia("anna.png");
            ((IMediaContainer)other).Media.Add(picture);
            INote note = new VelbelioNote(other, "Born on the farm");
            ((INoteContainer)other).Notes.Add(note);
            IWebLink link = new VelbelioWebLink("Archive", "http://localhost/archive");
            ((IWebLinkContainer)other).WebLinks.Add(link);
            CommandManager.Bookmark bookmark = _module.Tree.CommandManager.GetBookmark();

            Merge(_anna, other, form =>
            {
                DataGridView grid = (DataGridView)form.Controls.Find("gridFacts", true).Single();
                // Column 0 holds the fact type's name and column 3 the merge action, set as the
                // enum member's name.
                grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "Birth").Cells[3].Value = action.ToString();
                form.DialogResult = DialogResult.OK;
            });

            Assert.Null(_module.Tree.People.Get(other.ID));
            Assert.Equal(births, string.Join(",", _anna.Facts.Where(f => f.Type.ID == FactTypeID.Birth).Select(f => f.ToString("d"))));
            // The death exists only on the source, so it moves whatever the Birth action is; the
            // spouse and child links stay with Anna.
            Assert.Equal("1975", _anna.Death.ToString("d"));
            Assert.Same(_olav, _anna.Spouse);
            Assert.Same(_kari, _anna.GetChildren().Single().Person);
            Assert.Same(picture, ((IMediaContainer)_anna).Media.Single());
            Assert.Same(note, ((INoteContainer)_anna).Notes.Single());
            Assert.Same(link, ((IWebLinkContainer)_anna).WebLinks.Single());
            Assert.Same(_anna, _module.SelectedPerson);

            _module.Tree.CommandManager.Undo(bookmark, true);
            Assert.Same(other, _module.Tree.People.Get(other.ID));
            // After undo, Anna is back to her year-only birth, and the source has its own birth,
            // media, note and link again.
            Assert.Equal("1901", string.Join(",", _anna.Facts.Where(f => f.Type.ID == FactTypeID.Birth).Select(f => f.ToString("d"))));
            Assert.Equal("3 Mar 1901", other.Birth.ToString("d"));
            Assert.Same(picture, ((IMediaContainer)other).Media.Single());
            Assert.Empty(((IMediaContainer)_anna).Media);
            Assert.Same(note, ((INoteContainer)other).Notes.Single());
            Assert.Same(link, ((IWebLinkContainer)other).WebLinks.Single());
        }

        [Fact]
        public void MergingAPersonWithThemselvesIsRefusedAndCancelChangesNothing()
        {
            // The person just added is the selected one, so picking them again in the find dialog
            // asks to merge a person with themselves. Only the find dialog appears, which keeps
            // shown at 1.
            IPerson other = _module.Add("Unrelated", "Anna Berg");
            int shown = 0;
            _module.Answer = form =>
            {
                shown++;
                ((FindPersonDialog)form).PersonList.SelectedPerson = other;
                form.DialogResult = DialogResult.OK;
            };
            _module.Root.Commands["People_MergePeople"].Execute();
            Assert.Equal(1, shown);

            // Cancel in the merge dialog leaves both people named Anna Berg in the tree.
            Merge(_anna, other, form => form.DialogResult = DialogResult.Cancel);
            Assert.Same(other, _module.Tree.People.Get(other.ID));
            Assert.Equal(2, _module.Tree.People.Count(p => p.ToString() == "Anna Berg"));
        }

        /// <summary>What Yes to People > Delete Person runs.</summary>
        private void Delete(IPerson person)
        {
            // AddNew on the root's work items builds the controller-backed work item; the person
            // must be set on the controller before Run.
            ControlledWorkItem<DeletePersonController> delete = _module.Root.WorkItems.AddNew<ControlledWorkItem<DeletePersonController>>();
            delete.Controller.Person = person;
            delete.Run();
        }

        /// <summary>People > Merge People with destination selected: picks source in the find-person dialog, then answers the merge dialog.</summary>
        private void Merge(IPerson destination, IPerson source, System.Action<Form> answer)
        {
            // The merge command takes its destination from the root's SelectedPerson state.
            _module.Root.State["SelectedPerson"] = destination;
            _module.Answer = form =>
            {
                ((FindPersonDialog)form).PersonList.SelectedPerson = source;
                form.DialogResult = DialogResult.OK;
                // Replacing Answer inside the first callback sends the next dialog, the merge
                // dialog, to the caller's answer.
                _module.Answer = answer;
            };
            _module.Root.Commands["People_MergePeople"].Execute();
        }
    }
}
