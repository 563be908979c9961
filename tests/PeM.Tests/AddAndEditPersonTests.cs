/*
 * Drives the People module through a ModuleHarness, adding people by kind and answering the
 * edit-person dialog through the harness's Answer callback. Each test then checks the tree, the
 * selection and the children grid after the command returns.
 */
using System.Linq;
using System.Windows.Forms;
using MyFamily.Shared;
using MyFamily.Shared.Interfaces;
using VELBELIO.People.Collection;
using VELBELIO.Shared.Controls;
using Xunit;

namespace PeM.Tests
{
    /// <summary>People > Add Person and the edit-person dialog, with the dialog answered by the test.</summary>
    public class AddAndEditPersonTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with its own harness.
        /// </summary>
        private readonly ModuleHarness _module = new ModuleHarness();

        [Fact]
        public void AddsAFatherLinkedToTheSelectedPersonWhoBecomesSelected()
        {
            IPerson anna = _module.Add("Unrelated", "Anna Berg");
            IPerson per = _module.Add("Father", "Per Berg");

            Assert.Equal("Anna Berg", anna.ToString());
            // Adding a Father while Anna is selected links Per as her father and gives him Male,
            // though no sex fact was typed.
            Assert.Same(per, anna.Father);
            Assert.Equal(Sex.Male, per.Sex);
            Assert.Equal(per.ID, _module.Tree.CurrentPerson);
        }

        [Fact]
        public void CancelTakesBackThePersonAndEveryEdit()
        {
            IPerson anna = _module.Add("Unrelated", "Anna Berg");
            IPerson olav = _module.Add("Spouse", "Olav Berg");
            // With Cancel, Add's result is still Olav, who was selected before, so no new person
            // became selected.
            Assert.Same(olav, _module.Add("Child", "Kari Berg", DialogResult.Cancel));

            Assert.Equal(new[] { "Anna Berg", "Olav Berg" }, _module.Tree.People.Select(p => p.ToString()).OrderBy(n => n));
            IRelationship couple = anna.GetRelationships(false).Single();
            Assert.Equal(new[] { anna, olav }, new[] { couple.Primary, couple.Secondary });
            Assert.Empty(couple.GetChildren(false));
            Assert.Empty(((DataGridView)_module.MainWorkspace.Controls.Find("dataGridViewChildren", true).Single()).Rows);
        }

        [Fact]
        public void ADateThatDoesNotParseIsRefusedAndAGoodOneIsKept()
        {
            DateParseError? error = null;
            _module.Answer = dialog =>
            {
                // The callback runs while the dialog is open: it finds the Birth row among the
                // facts view's date controls and types into its single hint text box.
                DateTextFactControl birth = ModuleHarness.FactsView(dialog).Controls.OfType<DateTextFactControl>().First(r => r.FactTypeID == FactTypeID.Birth);
                TextBox dateBox = birth.Date.Controls.OfType<HintTextBox>().Single();
                dateBox.Text = "32 Foo 1901";
                // Leaving the box is what triggers parsing; the bad text sets a non-critical parse
                // error and leaves the row without a fact.
                ModuleHarness.Leave(dateBox);
                error = birth.Date.NonCriticalParseError;
                Assert.Null(birth.Fact);
                dateBox.Text = "3 mar 1901";
                ModuleHarness.Leave(dateBox);
                dialog.DialogResult = DialogResult.OK;
            };
            _module.Root.Commands["People_AddUnrelated"].Execute();

            Assert.Equal(DateParseError.Invalid, error);
            // The kept date is normalised: "3 mar 1901" comes back as "3 Mar 1901".
            Assert.Equal("3 Mar 1901", _module.SelectedPerson.Birth.Date.ToString());
        }
    }
}
