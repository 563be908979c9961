/*
 * Tests the family panel found in the module's main workspace, using its buttons, grid and labels
 * looked up by field name. The constructor adds Anna with a birth date and her spouse Olav. Each
 * test then adds children, moves the selection with the panel's buttons, and checks the labels,
 * the children grid and the module's selection. The reordering test also rolls the tree back to a
 * bookmark and reloads the panel to read the undone order.
 */
using System.Linq;
using System.Windows.Forms;
using MyFamily.Shared.Interfaces;
using VELBELIO.People.Collection;
using VELBELIO.Shared.Commands;
using VELBELIO.Shared.Controls;
using Xunit;

namespace PeM.Tests
{
    /// <summary>The family panel of the Family layout, used through its own controls.</summary>
    public class FamilyPanelTests
    {
        private readonly ModuleHarness _module = new ModuleHarness();
        private readonly PeopleCollectionFamilyPanel _panel;
        private readonly IPerson _anna;
        private readonly IPerson _olav;

        public FamilyPanelTests()
        {
            // The panel is found among all controls under the main workspace, and there must be
            // exactly one.
            _panel = ModuleHarness.All(_module.MainWorkspace).OfType<PeopleCollectionFamilyPanel>().Single();
            _anna = Add("Unrelated", "Anna Berg", "3 Mar 1901");
            _olav = Add("Spouse", "Olav Berg", null);
        }

        [Fact]
        public void ShowsTheCoupleAndFollowsTheSelectionThroughParentsAndChildren()
        {
            IPerson kari = Add("Child", "Kari Berg", null);
            // Kari, just added, is selected and shown in the panel's first spouse slot.
            Assert.Equal("Kari Berg", Get<Label>("labelSpouse1Name").Text);

            // The paternal-parents button moves the selection to Anna, and the panel then shows
            // Anna with her birth date and Olav.
            Click("buttonPaternalParents");
            Assert.Same(_anna, _module.SelectedPerson);
            Assert.Equal(new[] { "Anna Berg", "3 Mar 1901", "Olav Berg" },
                new[] { "labelSpouse1Name", "labelSpouse1BirthDate", "labelSpouse2Name" }.Select(n => Get<Label>(n).Text));

            Grid.Rows[0].Selected = true;
            // Selecting a row in the children grid selects that child in the module, while the
            // panel keeps showing the couple.
            Assert.Same(kari, _module.SelectedPerson);
            Assert.Equal("Anna Berg", Get<Label>("labelSpouse1Name").Text);
        }

        [Fact]
        public void TheChildrenGridPicksNobodyWhileThePersonLayoutIsInFront()
        {
            Add("Child", "Kari Berg", null);
            Click("buttonPaternalParents");
            _module.Root.Commands["People_ViewPerson"].Execute();

            // With the Person layout in front, selecting a grid row leaves the selection on Anna.
            Grid.Rows[0].Selected = true;
            Assert.Same(_anna, _module.SelectedPerson);
        }

        [Fact]
        public void EditMarriageChangesTheCouplesMarriageFact()
        {
            _module.Answer = dialog =>
            {
                // The marriage dialog has a single date control; its box is filled and left so the
                // date is parsed before OK.
                TextBox date = ModuleHarness.FactsView(dialog).Controls.OfType<DateTextFactControl>().Single().Date.Controls.OfType<HintTextBox>().Single();
                date.Text = "1 Jun 1925";
                ModuleHarness.Leave(date);
                dialog.DialogResult = DialogResult.OK;
            };
            Get<ToolStripButton>("buttonEditMarriage2").PerformClick();

            // The date must land on Anna's preferred relationship and show in the panel's marriage
            // label.
            Assert.Equal("1 Jun 1925", _anna.GetPreferredRelationship().Facts.GetPreferred(FactTypeID.Marriage).Date.ToString());
            Assert.Equal("1 Jun 1925", Get<Label>("labelMarriageInfo2").Text);
        }

        [Fact]
        public void MoveUpAndSortByBirthReorderTheChildrenAndUndoRestoresThem()
        {
            // Each child is added and the selection then goes back to the parents, so all three
            // are the couple's children, in the order Per, Kari, Lise.
            foreach (string[] child in new[] { new[] { "Per", "1930" }, new[] { "Kari", "1926" }, new[] { "Lise", "1928" } })
            {
                Add("Child", child[0], child[1]);
                Click("buttonPaternalParents");
            }
            CommandManager commands = _module.Tree.CommandManager;
            CommandManager.Bookmark before = commands.GetBookmark();

            Grid.Rows[0].Selected = true;
            Get<ToolStripButton>("buttonChildOrderMoveUp2").PerformClick();
            // Moving up the first row leaves the order unchanged.
            Assert.Equal(new[] { "Per", "Kari", "Lise" }, Children);
            Grid.Rows[1].Selected = true;
            Get<ToolStripButton>("buttonChildOrderMoveUp2").PerformClick();
            // Moving up the second row puts Kari above Per.
            Assert.Equal(new[] { "Kari", "Per", "Lise" }, Children);

            _module.Answer = dialog => dialog.DialogResult = DialogResult.OK;
            // Sorting asks in a dialog, which is answered OK, then orders by birth year: Kari
            // 1926, Lise 1928, Per 1930.
            Get<ToolStripButton>("buttonChildOrderSort2").PerformClick();
            Assert.Equal(new[] { "Kari", "Lise", "Per" }, Children);

            commands.Undo(before, true);
            // ReloadPeople rebuilds the grid from the tree before the undone order is read.
            _panel.ReloadPeople();
            Assert.Equal(new[] { "Per", "Kari", "Lise" }, Children);
        }

        [Fact]
        public void BlendedFamiliesMarkHisHersAndOursChildren()
        {
            // Kari is added, then a second spouse Nils and a child Lars, each time going back to
            // the parents first.
            Add("Child", "Kari", null);
            Click("buttonPaternalParents");
            Add("Spouse", "Nils Dahl", null);
            Add("Child", "Lars", null);
            Click("buttonPaternalParents");
            // The spouses count reads "1", and the first entry of that menu brings Olav back as
            // the second spouse.
            Assert.Equal("1", Get<Label>("labelSpouse1SpousesCount").Text);
            Click("buttonSpouse1Spouses");
            Get<ContextMenuStrip>("contextMenuStripSpouse1Spouses").Items[0].PerformClick();
            Assert.Equal("Olav Berg", Get<Label>("labelSpouse2Name").Text);

            Get<ToolStripButton>("buttonBlendedFamilies2").PerformClick();

            // Each row pairs the child's name with the blended column's tooltip: Kari is marked
            // Ours and Lars His.
            Assert.Equal(new[] { "Kari Ours", "Lars His" },
                Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ChildrenColumn"].Value + " " + r.Cells["BlendedColumn"].ToolTipText));
        }

        private DataGridView Grid
        {
            get
            {
                return Get<DataGridView>("dataGridViewChildren");
            }
        }

        private string[] Children
        {
            get
            {
                // Reads the name column of each row, in grid order.
                return Grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["ChildrenColumn"].Value).ToArray();
            }
        }

        private void Click(string button)
        {
            ModuleHarness.Click(Get<Button>(button));
        }

        private T Get<T>(string field)
        {
            // Reads the panel's control with this field name through the harness.
            return ModuleHarness.Field<T>(_panel, field);
        }

        /// <summary>People > Add Person > kind, with the birth date given.</summary>
        private IPerson Add(string kind, string name, string birth)
        {
            IPerson person = _module.Add(kind, name);
            // A null birth adds no birth fact.
            if (birth != null)
            {
                person.Facts.Create(FactTypeID.Birth, null, ModuleHarness.Date(birth), null);
            }

            return person;
        }
    }
}
