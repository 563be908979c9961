/*
 * Tests the Person layout's timeline grid, which mixes the person's own facts, family members'
 * events and historic events, and the pane each kind of row opens. The constructor adds one person
 * and switches to the Person layout. Timeline then selects a person and runs the timeline command.
 * Rows are told apart by their Tag as IFact, FamilyInfo or HistoricalFact. A pane counts as shown
 * when it is the front child of its parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.EventBroker;
using MyFamily.Shared;
using MyFamily.Shared.Interfaces;
using VELBELIO.People.Details;
using VELBELIO.Shared;
using Xunit;

namespace PeM.Tests
{
    /// <summary>The Person layout's timeline: the person's, the family's and the historic events, with their panes.</summary>
    public class PersonTimelineTests
    {
        private readonly ModuleHarness _module = new ModuleHarness();
        private readonly IPerson _anna;
        private readonly Control _layout;

        public PersonTimelineTests()
        {
            _anna = _module.Add("Unrelated", "Anna Berg");
            _module.Root.Commands["People_ViewPerson"].Execute();
            // Searches the whole control tree and expects exactly one details view.
            _layout = All(_module.MainWorkspace).OfType<PeopleDetailsView>().Single();
        }

        private DataGridView Grid
        {
            get
            {
                // Not cached, so each read finds the grid the layout holds at that moment.
                return All(_layout).OfType<PeopleDetailsTimelineView>().Single().Controls.OfType<DataGridView>().Single();
            }
        }

        private List<string[]> Rows()
        {
            // Null cells become null strings, and string.Join prints those as empty. This is why
            // some expected rows contain double spaces.
            return Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value?.ToString()).ToArray()).ToList();
        }

        private void Pick(string description)
        {
            // Matches on the third column, the description, and the first matching row wins.
            // Pick("") therefore reaches the row whose description cell holds an empty string.
            Grid.CurrentCell = Grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[2].Value == description).Cells[0];
        }

        /// <summary>The pane of this kind, in front of the right-bottom workspace.</summary>
        private Control Shown<T>() where T : Control
        {
            // Controls[0] is the front of a WinForms parent's z-order. Single fails if no pane of
            // this type is in front, or if several are.
            return All(_layout).OfType<T>().Single(c => c.Parent.Controls[0] == c);
        }

        private static IDate Parse(string text)
        {
            return ModuleHarness.Date(text);
        }

        private static IEnumerable<Control> All(Control parent)
        {
            return ModuleHarness.All(parent);
        }

        private void Timeline(IPerson person)
        {
            _module.Select(person);
            _module.Root.Commands["People_ViewPerson_Timeline"].Execute();
        }

        private List<T> Tags<T>()
        {
            // OfType skips rows whose Tag is null or of another kind.
            return Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Tag).OfType<T>().ToList();
        }

        [Fact]
        public void TheTimelineHoldsTheFamilysAndTheHistoricEventsOfThePersonsYearsInDateOrder()
        {
            _anna.Facts.Create(FactTypeID.Birth, null, Parse("3 Mar 1901"), new Place("Oslo"));
            _anna.Facts.Create(FactTypeID.Death, null, Parse("1975"), null);
            IPerson olav = _module.Add("Spouse", "Olav Berg");
            olav.GetPreferredRelationship().Facts.Create(FactTypeID.Marriage, null, Parse("12 Jun 1925"), new Place("Bergen"));
            IPerson kari = _module.Add("Child", "Kari Berg");
            kari.Facts.Create(FactTypeID.Sex, new Text("Female"), null, null);
            kari.Facts.Create(FactTypeID.Birth, null, Parse("5 May 1930"), new Place("Oslo"));
            Timeline(_anna);

            List<string[]> rows = Rows();
            // Only birth, marriage and death rows are compared. In the own-birth row the
            // description is empty, and in the death row both the description and the place are
            // empty.
            Assert.Equal(new[] { "3 Mar 1901 Birth  Oslo", "12 Jun 1925 Marriage Olav Berg (spouse) Bergen", "5 May 1930 Birth Kari Berg (daughter) Oslo", "1975 Death  " },
                rows.Where(r => r[1] == "Birth" || r[1] == "Marriage" || r[1] == "Death").Select(r => string.Join(" ", r)));
            Assert.Contains(new[] { "15 Apr 1912", "Disaster", "The Titanic sinks", "North Atlantic Ocean" }, rows);
            // Dates are parsed back from the first column, so the order check compares dates
            // rather than strings.
            List<IDate> dates = rows.Select(r => Parse(r[0])).ToList();
            Assert.Equal(dates.OrderBy(d => d), dates);

            Pick("Kari Berg (daughter)");
            Control family = Shown<PeopleDetailsEditFamilyMemberFactView>();
            Assert.Equal(new[] { "Kari Berg", "5 May 1930", "Oslo" }, new[] { "txtName", "txtBirthDate", "txtBirthPlace" }.Select(n => All(family).Single(c => c.Name == n).Text));
            Assert.StartsWith("Daughter of", All(family).Single(c => c.Name == "txtRelation").Text);

            Pick("The Titanic sinks");
            Control historic = Shown<PeopleDetailsEditHistoricFactView>();
            Assert.Equal(new[] { "Disaster", "The Titanic sinks", "15 Apr 1912", "North Atlantic Ocean" },
                new[] { "txtCategory", "txtTitle", "txtDate", "txtPlace" }.Select(n => All(historic).Single(c => c.Name == n).Text));

            Pick("");
            Assert.Equal(_anna.Birth, ((PeopleDetailsEditFactView)Shown<PeopleDetailsEditFactView>()).Presenter.Fact);

            // The counter shows that F4 opens the add-fact dialog exactly once.
            int dialogs = 0;
            _module.Answer = form =>
            {
                dialogs++;
                ((AddFactDialog)form).FactType = _module.Tree.FactTypes.Get(FactTypeID.Residence);
                form.DialogResult = DialogResult.OK;
            };
            ModuleHarness.Press(_layout, Keys.F4);
            Assert.Equal(1, dialogs);
            Assert.Equal(FactTypeID.Residence, ((PeopleDetailsEditFactView)Shown<PeopleDetailsEditFactView>()).Presenter.Fact.Type.ID);
        }

        [Fact]
        public void TheFamilyMemberPaneNamesAChildOfNoKnownSexAChild()
        {
            _anna.Facts.Create(FactTypeID.Birth, null, Parse("1901"), null);
            _module.Add("Child", "Per Berg").Facts.Create(FactTypeID.Birth, null, Parse("1930"), null);
            Timeline(_anna);

            Pick("Per Berg (child)");
            Assert.Equal("Child of\nAnna Berg", All(Shown<PeopleDetailsEditFamilyMemberFactView>()).Single(c => c.Name == "txtRelation").Text);
        }

        [Fact]
        public void ARowTheHiddenTimelinePicksSelectsNoFact()
        {
            _anna.Facts.Create(FactTypeID.Birth, null, Parse("3 Mar 1901"), null);
            Timeline(_anna);
            _module.Root.Commands["People_ViewPerson_Facts"].Execute();

            // The Facts view is showing by now. The assertion counts name controls across all fact
            // edit panes and expects just one after the hidden grid's row is picked.
            Grid.CurrentCell = Grid.Rows.Cast<DataGridViewRow>().First(r => r.Tag is IFact).Cells[0];
            Assert.Single(All(_layout).OfType<PeopleDetailsEditFactView>().SelectMany(All).OfType<VELBELIO.UI.Common.PersonNameWithIconControl>());
        }

        [Fact]
        public void FamilyEventsOutsideTheLifetimeAreLeftOut()
        {
            _anna.Facts.Create(FactTypeID.Birth, null, Parse("1901"), null);
            _anna.Facts.Create(FactTypeID.Death, null, Parse("1975"), null);
            _module.Add("Father", "Per Berg").Facts.Create(FactTypeID.Death, null, Parse("1950"), null);
            _module.Add("Mother", "Eva Berg").Facts.Create(FactTypeID.Death, null, Parse("1899"), null);
            Timeline(_anna);

            // Only the father, who dies within the lifetime, appears. The mother died in 1899,
            // before the 1901 birth.
            Assert.Equal(new[] { "Per Berg" }, Tags<FamilyInfo>().Select(f => f.FocusPerson.ToString()));
            // Every historic row must fall between the birth year and the death year.
            Assert.All(Tags<HistoricalFact>(), h => Assert.InRange(((Date)h.Date).Year, 1901, 1975));
        }

        [Theory]
        [InlineData("1901", null, "The September 11 attacks", "The Indian Ocean tsunami")]
        [InlineData(null, "1975", null, "Queen Victoria dies")]
        public void TheHistoricEventsSpanTheBirthThroughTheDeathOrAHundredYears(string birth, string death, string last, string left)
        {
            // Parse receives null for whichever end is missing.
            _anna.Facts.Create(FactTypeID.Birth, null, Parse(birth), null);
            _anna.Facts.Create(FactTypeID.Death, null, Parse(death), null);
            Timeline(_anna);

            List<string> titles = Tags<HistoricalFact>().Select(h => h.Title).ToList();
            Assert.Equal(last, titles.LastOrDefault());
            Assert.DoesNotContain(left, titles);
            // Two facts are created in each case, one of them without a date, and both still
            // appear as IFact rows.
            Assert.Equal(2, Tags<IFact>().Count);
        }
    }
}
