/*
 * Tests the Relationships view and pane, the spouse-order dialog and attaching and detaching
 * relatives, all through a module harness that builds Anna Berg with two spouses and a child. Each
 * test drives commands and controls the way the user would, then checks the people in the tree,
 * the labels and grid cells on screen, and whether undo to a bookmark restores the earlier state.
 * The constructor subscribes the test to three event topics. The commands object that tests call
 * directly is taken from the sender of those events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.EventBroker;
using MyFamily.Shared.Interfaces;
using VELBELIO.People;
using VELBELIO.People.Collection;
using VELBELIO.People.Details;
using VELBELIO.Shared;
using VELBELIO.Shared.Commands;
using Xunit;

namespace PeM.Tests
{
    /// <summary>The Relationships view and pane, People > Sort Relationships and People > Attach/Detach Person.</summary>
    public class RelationshipsTests
    {
        private readonly ModuleHarness _module = new ModuleHarness();
        private readonly List<string> _told = new List<string>();
        /// <summary>
        /// Anna is the person the other three are related to: Olav and Nils as spouses, Kari as a
        /// child.
        /// </summary>
        private readonly IPerson _anna, _olav, _nils, _kari;
        private RelationshipCommands _commands;

        public RelationshipsTests()
        {
            // Anna is re-selected after each add so that the next spouse or child is added to her.
            // Olav, as her first spouse, becomes the preferred one.
            _anna = _module.Add("Unrelated", "Anna Berg");
            _olav = _module.Add("Spouse", "Olav Berg");
            Select(_anna);
            _nils = _module.Add("Spouse", "Nils Dahl");
            Select(_anna);
            _kari = _module.Add("Child", "Kari Berg");
            Select(_anna);
            foreach (string topic in new[] { "Relationship_Updated", "RelationshipNatureChanged", "PreferredSpouseChanged" })
            {
                _module.Root.EventTopics[topic].AddSubscription(this, nameof(Told), _module.Root, ThreadOption.Publisher);
            }
        }

        /// <summary>
        /// Records "nature or spouse" for events that carry an EventArgs&lt;IPerson&gt; and
        /// "updated" for any other event, in the order they arrive. It keeps the last sender that
        /// is a RelationshipCommands, so _commands stays null until one of the three topics has
        /// been published.
        /// </summary>
        public void Told(object sender, EventArgs e)
        {
            _told.Add(e is EventArgs<IPerson> ? "nature or spouse" : "updated");
            _commands = sender as RelationshipCommands ?? _commands;
        }

        private void Select(IPerson person)
        {
            _module.Select(person);
        }

        /// <summary>
        /// Single throws if no control in the workspace, or more than one, has this name and type,
        /// which makes a missing or duplicated control fail the test.
        /// </summary>
        private T Get<T>(string name) where T : Control
        {
            return All(_module.MainWorkspace).OfType<T>().Single(c => c.Name == name);
        }

        private DataGridView Relatives
        {
            get
            {
                return All(_module.MainWorkspace).OfType<PeopleDetailsRelationshipView>().Single().Controls.OfType<DataGridView>().Single();
            }
        }

        private static IEnumerable<Control> All(Control parent)
        {
            return ModuleHarness.All(parent);
        }

        private void ShowRelationships()
        {
            _module.Root.Commands["People_ViewPerson"].Execute();
            _module.Root.Commands["People_ViewPerson_Relationships"].Execute();
        }

        private void Pick(IPerson relative)
        {
            // The row is found by its Tag, which holds the person; Single fails if the relative is
            // not listed.
            Relatives.CurrentCell = Relatives.Rows.Cast<DataGridViewRow>().Single(r => r.Tag == relative).Cells[0];
        }

        private static void Choose(ComboBox combo, string text)
        {
            // IndexOf returns -1 for text that is not in the list, and that clears the selection
            // instead of throwing.
            combo.SelectedIndex = combo.Items.IndexOf(text);
        }

        private IPerson[] FamilyPanelCouple()
        {
            // The label texts are matched against each person's ToString, so this assumes display
            // names are unique in the tree.
            return new[] { "labelSpouse1Name", "labelSpouse2Name" }.Select(n => Get<Label>(n).Text).Select(n => _module.Tree.People.Single(p => p.ToString() == n)).ToArray();
        }

        [Fact]
        public void TheViewListsTheRelativesAndThePaneChangesTheChildsNatureAsOneUndoableChange()
        {
            ShowRelationships();
            // Olav is listed first and marked preferred because he was the first spouse added;
            // Nils follows, then the child.
            Assert.Equal(new[] { "Olav Berg|Spouse (preferred)", "Nils Dahl|Spouse", "Kari Berg|Child" },
                Relatives.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "|" + r.Cells[1].Value));

            // Undo rolls back every change made after this bookmark.
            CommandManager.Bookmark bookmark = _module.Tree.CommandManager.GetBookmark();
            Pick(_kari);
            Assert.Equal("Kari Berg", Get<Label>("txtName").Text);
            Assert.Equal("Child of Anna Berg", Get<Label>("txtRelation").Text);
            Choose(Get<ComboBox>("comboRelationChild"), "Adopted");

            IChild link = _anna.GetChildren().Single();
            Assert.Equal(RelationshipNature.Adopted, link.RelationshipWithFather.Nature);
            // Changing the nature publishes the nature event first and the general update second.
            Assert.Equal(new[] { "nature or spouse", "updated" }, _told);
            // Row 2 is Kari's, and its relationship text now includes the nature.
            Assert.Equal("Child (adopted)", Relatives.Rows[2].Cells[1].Value);

            _module.Tree.CommandManager.Undo(bookmark, true);
            Assert.Equal(RelationshipNature.Biological, link.RelationshipWithFather.Nature);
        }

        [Fact]
        public void ThePaneNamesASisterOfThePerson()
        {
            IPerson per = _module.Add("Child", "Per Berg");
            // Giving Kari a female sex fact makes the pane call her a sister rather than a
            // sibling.
            _kari.Facts.Create(FactTypeID.Sex, new MyFamily.Shared.Text("Female"), null, null);
            Select(per);
            ShowRelationships();
            Pick(_kari);
            Assert.Equal("Sister of Per Berg", Get<Label>("txtRelation").Text);
        }

        [Fact]
        public void APreferredSpouseComesFirstInTheFamilyPanelAndUndoPutsItBack()
        {
            ShowRelationships();
            CommandManager.Bookmark bookmark = _module.Tree.CommandManager.GetBookmark();
            Pick(_nils);
            CheckBox preferred = Get<CheckBox>("chkPreferredSpouse");
            Assert.False(preferred.Checked);
            ModuleHarness.Click(preferred);

            // Ticking the box makes Nils the preferred spouse, which moves him to the first row
            // and into the family panel beside Anna.
            Assert.Same(_nils, _anna.Spouse);
            Assert.Equal(new[] { _anna, _nils }, FamilyPanelCouple());
            Assert.Equal("Spouse (preferred)", Relatives.Rows[0].Cells[1].Value);
            _module.Tree.CommandManager.Undo(bookmark, true);
            Assert.Same(_olav, _anna.Spouse);
        }

        [Fact]
        public void SortRelationshipsStoresTheOrderOnOkOnlyAndUndoRestoresIt()
        {
            // The answer runs when the dialog is shown. It selects index 1, which is Nils, and
            // moves him by step. The dialog ends with OK only for a negative step, so sort(1)
            // cancels and sort(-1) moves Nils above Olav and confirms it.
            Action<int> sort = step => _module.Answer = form =>
            {
                form.Controls.OfType<ListBox>().Single().SelectedIndex = 1;
                ((SetSpouseOrderDialog)form).MoveSelected(step);
                form.DialogResult = step < 0 ? DialogResult.OK : DialogResult.Cancel;
            };
            sort(1);
            _module.Root.Commands["People_SetSpouseOrder"].Execute();
            // Nothing changed, because the dialog was cancelled.
            Assert.Same(_olav, _anna.Spouse);

            CommandManager.Bookmark bookmark = _module.Tree.CommandManager.GetBookmark();
            sort(-1);
            _module.Root.Commands["People_SetSpouseOrder"].Execute();
            Assert.Equal(new[] { _nils, _olav }, _anna.GetRelationships(false).Select(r => r.Secondary));
            Assert.Equal(new[] { _anna, _nils }, FamilyPanelCouple());

            _module.Tree.CommandManager.Undo(bookmark, true);
            Assert.Equal(new[] { _olav, _nils }, _anna.GetRelationships(false).Select(r => r.Secondary));
        }

        [Fact]
        public void AttachesAMotherButNotThePersonThemselvesAndDetachesAChildWhoStaysInTheTree()
        {
            IPerson eva = _module.Add("Unrelated", "Eva Lund");
            Select(_anna);
            // The find dialog answers with Eva, so Eva becomes Anna's mother.
            _module.Answer = form =>
            {
                ((FindPersonDialog)form).PersonList.SelectedPerson = eva;
                form.DialogResult = DialogResult.OK;
            };
            _module.Root.Commands["People_AttachMother"].Execute();
            Assert.Same(eva, _anna.Mother);
            // With Anna selected, the family panel shows her parents, so Eva's name appears in the
            // second spouse label.
            Assert.Equal("Eva Lund", Get<Label>("labelSpouse2Name").Text);
            // Attaching Anna to herself is refused (before its message box): nothing changes.
            Assert.Null(_commands.Link(_anna, _anna, (data, selected, person) => data.CreateRelationship(selected, person)));
            Assert.Equal(2, _anna.GetRelationships(false).Count);

            Select(_anna);
            CommandManager.Bookmark bookmark = _module.Tree.CommandManager.GetBookmark();
            DataGridView children = All(_module.MainWorkspace).OfType<PeopleCollectionFamilyPanel>().Single().Controls.Find("dataGridViewChildren", true).OfType<DataGridView>().Single();
            // Selecting the first child row picks Kari as the child to detach.
            children.Rows[0].Selected = true;
            // The Yes/No question is a message box: the test takes the path after Yes.
            IRelationship family = _commands.FamilyOf(_kari);
            _commands.Detach(_kari, family);
            Assert.Empty(_anna.GetChildren());
            Assert.Empty(_kari.GetParents());
            // Detaching removes only the parent link; Kari remains a person in the tree.
            Assert.Contains(_kari, _module.Tree.People);

            _module.Tree.CommandManager.Undo(bookmark, true);
            Assert.Same(_kari, _anna.GetChildren().Single().Person);
        }
    }
}
