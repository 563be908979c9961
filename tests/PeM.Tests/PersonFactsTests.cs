/*
 * Tests the Person layout on Anna, who has a birth in Oslo. The constructor subscribes Told to
 * three fact topics, then runs People_ViewPerson and finds the details view. Each published fact
 * adds its type ID to _told, so tests can check how many changes were announced. Grid, Pane and
 * Row search the controls again on each use. The edits go through simulated focus loss, the
 * ProcessCmdKey key handler, context menu items and CommandManager bookmarks for undo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using MyFamily.Shared;
using MyFamily.Shared.Interfaces;
using VELBELIO.People.Details;
using VELBELIO.Shared.Commands;
using VELBELIO.Shared.Controls;
using VELBELIO.UI.Common;
using Xunit;

namespace PeM.Tests
{
    /// <summary>The Person layout: the facts grid, F4 and the edit-fact pane, on a person added through People > Add Person.</summary>
    public class PersonFactsTests
    {
        /// <summary>
        /// A new harness for each test, as xUnit builds a new instance for each fact.
        /// </summary>
        private readonly ModuleHarness _module = new ModuleHarness();
        /// <summary>
        /// Fact type IDs in the order they were published, one for each fired event.
        /// </summary>
        private readonly List<string> _told = new List<string>();
        private readonly IPerson _anna;
        private readonly Control _layout;

        public PersonFactsTests()
        {
            _anna = _module.Add("Unrelated", "Anna Berg");
            _anna.Facts.Create(FactTypeID.Birth, null, ModuleHarness.Date("3 Mar 1901"), new Place("Oslo"));
            foreach (string topic in new[] { "FactChanged", "PersonFactAdded", "PersonFactDeleted" })
            {
                // ThreadOption.Publisher runs Told on the firing thread, so _told is already
                // filled when the call that caused the change returns.
                _module.Root.EventTopics[topic].AddSubscription(this, nameof(Told), _module.Root, ThreadOption.Publisher);
            }

            _module.Root.Commands["People_ViewPerson"].Execute();
            // Taken once; the tests that switch layouts later still use this same details view.
            _layout = All(_module.MainWorkspace).OfType<PeopleDetailsView>().Single();
        }

        public void Told(object sender, EventArgs e)
        {
            // Expects each of the three topics to carry EventArgs<IFact>; any other args type
            // throws here.
            _told.Add(((VELBELIO.Shared.EventArgs<IFact>)e).Data.Type.ID.ToString());
        }

        private DataGridView Grid
        {
            get
            {
                // The event grid view holds a single DataGridView.
                return All(_layout).OfType<PeopleDetailsEventGridView>().Single().Controls.OfType<DataGridView>().Single();
            }
        }

        private Control Pane
        {
            get
            {
                return All(_layout).OfType<PeopleDetailsEditFactView>().Single();
            }
        }

        private string[] Row(int index)
        {
            // The first four cells as text: type, date, place and a description, which is the name
            // on the Name row. Empty cells give null, which compares equal to "" here only where
            // the grid stores "".
            return Grid.Rows[index].Cells.Cast<DataGridViewCell>().Take(4).Select(c => c.Value?.ToString()).ToArray();
        }

        private void SelectRow(string type)
        {
            // Picks the first row whose type cell matches; with no match, First throws.
            Grid.CurrentCell = Grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == type).Cells[0];
        }

        private void PressF4(IFactType type)
        {
            // Set before the key press so that the add-fact dialog it opens gets the type and OK.
            _module.Answer = form =>
            {
                ((AddFactDialog)form).FactType = type;
                form.DialogResult = DialogResult.OK;
            };
            // Goes through the layout's ProcessCmdKey, as the real key press would.
            ModuleHarness.Press(_layout, Keys.F4);
        }

        private void Menu(string name)
        {
            // Uses the first panel in the pane that has a context menu, finds the item by name
            // without recursing, and clicks it.
            Pane.Controls.OfType<Panel>().Select(p => p.ContextMenuStrip).First(m => m != null).Items.Find(name, false).Single().PerformClick();
        }

        private static IEnumerable<Control> All(Control parent)
        {
            return ModuleHarness.All(parent);
        }

        [Fact]
        public void TheGridListsEveryFactOfTheSelectedPersonAndShowsTheFirstInThePane()
        {
            // Row order: name, then birth, then reference number.
            Assert.Equal(new[] { "Name", "", "", "Anna Berg" }, Row(0));
            Assert.Equal(new[] { "Birth", "3 Mar 1901", "Oslo", "" }, Row(1));
            Assert.Equal("Reference number", Row(2)[0]);
            Assert.Equal("Anna Berg", All(Pane).OfType<PersonNameWithIconControl>().Single().PersonNameString);
        }

        [Fact]
        public void APartnerPickedInTheFamilyLayoutShowsInTheGridAndThePane()
        {
            _module.Add("Spouse", "Olav Berg");
            _module.Root.Commands["People_ViewFamily"].Execute();
            // Add left the spouse Olav selected. Anna is published as the focus person in the
            // Family layout, and the Person layout is expected to follow her.
            _module.Root.EventTopics["PersonSubSelected"].Fire(this, new VELBELIO.Shared.EventArgs<FamilyInfo>(new FamilyInfo { FocusPerson = _anna }), _module.Root, PublicationScope.Global);
            _module.Root.Commands["People_ViewPerson"].Execute();

            Assert.Equal(new[] { "Name", "", "", "Anna Berg" }, Row(0));
            Assert.Equal("Anna Berg", All(Pane).OfType<PersonNameWithIconControl>().Single().PersonNameString);
        }

        [Fact]
        public void F4AddsAFactOfThePickedTypeAsOneUndoableChange()
        {
            // Undo(bookmark, true) rolls back every change made after this point.
            CommandManager.Bookmark bookmark = _module.Tree.CommandManager.GetBookmark();
            PressF4(_module.Tree.FactTypes.Get(FactTypeID.Residence));

            IFact residence = _anna.Facts.GetPreferred(FactTypeID.Residence);
            Assert.NotNull(residence);
            // One fact added gives exactly one published event.
            Assert.Equal(new[] { "Residence" }, _told);
            // The new fact's row becomes current; each row's Tag holds its fact.
            Assert.Same(residence, Grid.CurrentRow.Tag);
            Assert.Single(All(Pane).OfType<EventFactControl>());

            _module.Tree.CommandManager.Undo(bookmark, true);
            Assert.Null(_anna.Facts.GetPreferred(FactTypeID.Residence));
        }

        [Fact]
        public void ChangingThePlaceInThePaneChangesTheTreeAndUndoRestoresIt()
        {
            CommandManager.Bookmark bookmark = _module.Tree.CommandManager.GetBookmark();
            SelectRow("Birth");
            PlaceAuthorityTextBox place = All(Pane).OfType<PlaceAuthorityTextBox>().Single();
            place.textBox.Text = "Bergen";
            // Typing alone changes nothing; losing focus commits the place.
            ModuleHarness.Leave(place.textBox);

            Assert.Equal("Bergen", _anna.Birth.Place.Name);
            Assert.Equal(new[] { "Birth" }, _told);
            Assert.Equal("Bergen", Row(1)[2]);
            Control panel = All(_module.MainWorkspace).OfType<VELBELIO.People.Collection.PeopleCollectionFamilyPanel>().Single();
            // The family panel in the collection layout shows the new place too; its label is a
            // private designer field.
            Assert.Equal("Bergen", ModuleHarness.Field<Label>(panel, "labelSpouse1BirthPlace").Text);
            _module.Tree.CommandManager.Undo(bookmark, true);
            Assert.Equal("Oslo", _anna.Birth.Place.Name);
        }

        [Fact]
        public void TheSourcesTabCitesANewSourceForTheFact()
        {
            SelectRow("Birth");
            All(Pane).OfType<VELBELIO.Sources.Views.SourcesTabView>().Single().AddSource("Census 1910");

            Assert.Equal("Census 1910", ((ICitationContainer)_anna.Birth).Citations.Single().ToString());
            Assert.Equal(new[] { "Birth" }, _told);
            // The fifth column holds the count of sources cited for the fact.
            Assert.Equal("1", Grid.Rows[1].Cells[4].Value.ToString());
            Assert.Equal("Sources (1)", All(Pane).OfType<TabButtonWithCount>().First().Text);
        }

        [Fact]
        public void AnImprobableDateIsSavedWithAWarningAndAnUnreadableOneChangesNothing()
        {
            SelectRow("Birth");
            DateWithIconControl date = All(Pane).OfType<DateWithIconControl>().Single();
            HintTextBox box = date.Controls.OfType<HintTextBox>().Single();

            // A far future date is parsed, so it is stored, only with a warning.
            box.Text = "3 Mar 2999";
            ModuleHarness.Leave(box);
            Assert.Equal("3 Mar 2999", _anna.Birth.Date.ToString());
            Assert.NotNull(date.Warning);

            // February 31 does not parse. The date keeps its old value, the error is Invalid, and
            // _told gains no entry.
            box.Text = "31 Feb 1901";
            ModuleHarness.Leave(box);
            Assert.Equal("3 Mar 2999", _anna.Birth.Date.ToString());
            Assert.Equal(DateParseError.Invalid, date.NonCriticalParseError);
            Assert.Equal(new[] { "Birth" }, _told);
        }

        [Fact]
        public void ANameWithDigitsIsSavedAndKeepsItsWarning()
        {
            PersonNameWithIconControl name = All(Pane).OfType<PersonNameWithIconControl>().Single();
            // Digits in a name are allowed and are saved when focus leaves.
            name.FastFillBox.Text = "Anna2 Berg";
            ModuleHarness.Leave(name.FastFillBox);

            Assert.Equal("Anna2 Berg", Row(0)[3]);
            Assert.NotNull(All(Pane).OfType<PersonNameWithIconControl>().Single().Warning);
        }

        [Fact]
        public void PreferredPrivateAndDeleteEachChangeTheFact()
        {
            IFact first = _anna.Facts.Create(FactTypeID.Residence, new Text("Oslo"), null, null);
            IFact second = _anna.Facts.Create(FactTypeID.Residence, new Text("Bergen"), null, null);
            _module.Root.Commands["People_ViewPerson_Facts"].Execute();
            // Selects the row of the second residence by its Tag.
            Grid.CurrentCell = Grid.Rows.Cast<DataGridViewRow>().Single(r => r.Tag == second).Cells[0];

            Menu("menuFactPreferred");
            Assert.Same(second, _anna.Facts.GetPreferred(FactTypeID.Residence));
            Menu("menuFactPrivate");
            Assert.True(second.IsPrivate);
            // Delete is sent through the grid's OnKeyDown, as a key press in the grid.
            typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Grid, new object[] { new KeyEventArgs(Keys.Delete) });
            Assert.Equal(new[] { first }, _anna.Facts.Where(f => f.Type.ID == FactTypeID.Residence));
            // Preferred, private and delete each publish one Residence event.
            Assert.Equal(new[] { "Residence", "Residence", "Residence" }, _told);
            Assert.Same(first, Grid.CurrentRow.Tag);
            // After the delete, both the current row and the pane move to the remaining residence.
            Assert.Same(first, ((PeopleDetailsEditFactView)Pane).Presenter.Fact);
        }

        [Fact]
        public void MergeDuplicateFactsKeepsTheDuplicatesSources()
        {
            IFact kept = _anna.Facts.Create(FactTypeID.Residence, new Text("Oslo"), null, null);
            IFact duplicate = _anna.Facts.Create(FactTypeID.Residence, new Text("Oslo"), null, null);
            ((VELBELIO.Data.VelbelioFactManager)_module.Tree.Facts).AddCitation(duplicate, new VELBELIO.Data.VelbelioMasterSource("Census 1910"));
            _module.Root.Commands["People_ViewPerson_Facts"].Execute();
            Grid.CurrentCell = Grid.Rows.Cast<DataGridViewRow>().Single(r => r.Tag == kept).Cells[0];

            // The current row is the one kept, so the merge keeps it and removes the duplicate.
            Menu("mergeDuplicateFactsToolStripMenuItem");
            Assert.Equal(new[] { kept }, _anna.Facts.Where(f => f.Type.ID == FactTypeID.Residence));
            // The kept fact takes over the duplicate's citation.
            Assert.Equal("Census 1910", ((ICitationContainer)kept).Citations.Single().ToString());
            Assert.Equal("Sources (1)", All(Pane).OfType<TabButtonWithCount>().First().Text);
        }
    }
}
