/*
 * Tests the person info view's hint badges, using hints that a test puts in through the harness's
 * hint service, and the index of individuals' saved lists and the tree's custom groups. The
 * constructor shows the main workspace in a real form. It also subscribes this object to the hint
 * and hover-panel event topics, so each published event lands in _told as a short string, and
 * tests compare that list in order. The dialog helpers set Answer before executing a command, read
 * what the dialog shows, and close it with Cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.EventBroker;
using MyFamily.Shared.Interfaces;
using VELBELIO.People.Collection;
using VELBELIO.Services.Research;
using VELBELIO.Shared;
using VELBELIO.Shared.Commands;
using VELBELIO.Shared.Services;
using Xunit;

namespace PeM.Tests
{
    public class HintsAndSavedListsTests : IDisposable
    {
        private readonly ModuleHarness _module = new ModuleHarness();
        private readonly List<string> _told = new List<string>();
        /// <summary>
        /// The workspace sits in a shown form because WinForms reports Visible as false for a
        /// control whose parent form is hidden, and the badge asserts read Visible.
        /// </summary>
        private readonly Form _window = new Form();
        private readonly IPerson _anna;

        public HintsAndSavedListsTests()
        {
            _window.Controls.Add(_module.MainWorkspace);
            _window.Show();
            foreach (string topic in new[] { "HintSelected", "PersonInfoCollectionShowHoverPanel", "PersonInfoCollectionHideHoverPanel", "PersonInfoCollectionShowFamilyHoverPanel" })
            {
                // Told is named by string, and the event broker calls it on the publishing thread.
                _module.Root.EventTopics[topic].AddSubscription(this, nameof(Told), _module.Root, ThreadOption.Publisher);
            }

            foreach (string topic in new[] { "FamilySearchHintSelected", "FindmypastHintSelected" })
            {
                // For these two topics, the handler method has the topic's own name.
                _module.Root.EventTopics[topic].AddSubscription(this, topic, _module.Root, ThreadOption.Publisher);
            }

            _anna = _module.Add("Unrelated", "Anna Berg");
        }

        public void Dispose()
        {
            _window.Dispose();
        }

        public void Told(object sender, EventArgs e)
        {
            // Told reads Data by reflection because the topics carry different argument types. A
            // PersonID becomes "hint <id>", other data its ToString, and a null or missing Data
            // becomes "hide".
            object data = e.GetType().GetProperty("Data")?.GetValue(e);
            _told.Add(data is PersonID id ? "hint " + id : data?.ToString() ?? "hide");
        }

        public void FamilySearchHintSelected(object sender, EventArgs<PersonID> e)
        {
            _told.Add("FamilySearch " + e.Data);
        }

        public void FindmypastHintSelected(object sender, EventArgs<PersonID> e)
        {
            _told.Add("Findmypast " + e.Data);
        }

        private LinkLabel Badge(HintProvider provider)
        {
            // Each badge is a LinkLabel, named after the provider plus "HintsBadge", inside the
            // single person info view.
            return (LinkLabel)ModuleHarness.All(_module.MainWorkspace).OfType<PeopleCollectionPersonInfoView>().Single().Controls[provider + "HintsBadge"];
        }

        private static void Raise(Control control, string method, EventArgs e)
        {
            // Calls the control's non-public On... method with the exact argument type, as a hover
            // or click would.
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        [Fact]
        public void HintsShowAsBadgesWhoseHoverAndClickArePublished()
        {
            _module.Hints.SetHint(HintProvider.TreeHints, _anna.ID, new Hint { RecordCount = 3, TreeCount = 2 });
            LinkLabel badge = Badge(HintProvider.TreeHints);
            Assert.True(badge.Visible);
            // The badge shows records plus trees: 3 + 2 = 5.
            Assert.Equal("5", badge.Text);
            // FamilySearch has no hint for Anna, so its badge stays hidden.
            Assert.False(Badge(HintProvider.FamilySearch).Visible);

            Raise(badge, "OnMouseEnter", EventArgs.Empty);
            Raise(badge, "OnMouseLeave", EventArgs.Empty);
            Raise(badge, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
            // The hover publishes name, tree count, record count and provider as "(Anna Berg, 2,
            // 3, TreeHints)". Leaving publishes no data, so it is recorded as "hide". The click
            // publishes Anna's ID.
            Assert.Equal(new[] { "(Anna Berg, 2, 3, TreeHints)", "hide", "hint " + _anna.ID }, _told);
        }

        [Fact]
        public void EachProviderHasItsOwnBadgeAndTopic()
        {
            _module.Hints.SetHint(HintProvider.FamilySearch, _anna.ID, new Hint { RecordCount = 1 });
            _module.Hints.SetHint(HintProvider.Findmypast, _anna.ID, new Hint { TreeCount = 4 });
            Raise(Badge(HintProvider.FamilySearch), "OnMouseEnter", EventArgs.Empty);
            Raise(Badge(HintProvider.FamilySearch), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
            Raise(Badge(HintProvider.Findmypast), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
            // Clicks on the FamilySearch and Findmypast badges go to their own topics. The
            // FamilySearch hover reads 0 trees and 1 record, with an empty provider part.
            Assert.Equal(new[] { "(Anna Berg, 0, 1, )", "FamilySearch " + _anna.ID, "Findmypast " + _anna.ID }, _told);
            // Findmypast's badge counts its 4 trees alone.
            Assert.Equal("4", Badge(HintProvider.Findmypast).Text);
        }

        [Fact]
        public void BadgesFollowTheSelectedPerson()
        {
            _module.Hints.SetHint(HintProvider.TreeHints, _anna.ID, new Hint { RecordCount = 3 });
            _module.Add("Spouse", "Olav Berg");
            // Adding Olav selects him, and he has no hint, so the badge hides; selecting Anna
            // again shows it.
            Assert.False(Badge(HintProvider.TreeHints).Visible);
            _module.Select(_anna);
            Assert.True(Badge(HintProvider.TreeHints).Visible);
        }

        /// <summary>People > Index of Individuals > Saved Lists, with the list chosen in the picker given as its people; returns the rows and the bar's text.</summary>
        private (string[] Rows, string Bar) SavedListRows(IList<int> chosen)
        {
            (string[], string) shown = default;
            _module.Answer = form =>
            {
                // The callback sets FilteredPeople on the index view's private presenter to the
                // chosen IDs and clicks the saved-lists item. It then captures the list box rows
                // and the text of the bar's first control before cancelling.
                PeopleCollectionListView index = (PeopleCollectionListView)form.Controls.Find("PeopleCollectionListView", true).Single();
                ((PeopleCollectionListViewPresenter)typeof(PeopleCollectionListView).GetField("_presenter", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(index)).FilteredPeople = chosen;
                ((ToolStrip)form.Controls.Find("stackStrip", true).Single()).Items["savedLists"].PerformClick();
                shown = (((ListBox)form.Controls.Find("personListBox", true).Single()).Items.Cast<object>().Select(row => row.ToString()).ToArray(),
                    form.Controls.Find("savedListsBar", true).Single().Controls[0].Text);
                form.DialogResult = DialogResult.Cancel;
            };
            _module.Root.Commands["People_PersonIndex"].Execute();
            return shown;
        }

        [Fact]
        public void TheSavedListsTypeShowsOnlyTheChosenListsPeople()
        {
            IPerson olav = _module.Add("Unrelated", "Olav Dahl");
            _module.Add("Unrelated", "Kari Aas");

            (string[] rows, string bar) = SavedListRows(null);
            Assert.Empty(rows);
            Assert.Equal("Saved lists need WPF.", bar);
            // Rows read "Surname, Given", and Berg comes first even though Olav's ID was given
            // first.
            Assert.Equal(new[] { "Berg, Anna", "Dahl, Olav" }, SavedListRows(new List<int> { olav.ID, _anna.ID }).Rows);
        }

        [Fact]
        public void AddedRenamedAndDeletedListsChangeTheTreesGroupsAndUndoRestoresThem()
        {
            IPerson olav = _module.Add("Unrelated", "Olav Dahl");
            // SaveCustomGroup returns the new group's ID; a group saved with a null colour reads
            // None.
            long kept = _module.Tree.SaveCustomGroup(new List<long> { olav.ID }, null, "Dahls");
            CommandManager.Bookmark before = _module.Tree.CommandManager.GetBookmark();

            // Cancel in the people dialog returns null.
            Assert.Null(Ticked(DialogResult.Cancel, "Dahl, Olav"));
            List<int> ticked = Ticked(DialogResult.OK, "Berg, Anna");
            // Both group changes run inside one command boundary, and the undo to the bookmark
            // below takes them back along with the delete.
            using (new CommandBoundary("List saved changes"))
            {
                _module.Tree.SaveCustomGroup(ticked.Select(id => (long)id).ToList(), ColorCodingUtil.GetSingleColorNullableValue(SingleColors.Green), "Bergs");
                _module.Tree.UpdateCustomGroup(kept, ColorCodingUtil.GetSingleColorNullableValue(SingleColors.Blue), "Dahl family");
            }
            // Groups read "name colour count": the renamed Dahls first, the new Bergs second.
            Assert.Equal(new[] { "Dahl family Blue 1", "Bergs Green 1" }, Groups());
            // The new group's ID is one more than kept, and it holds Anna alone.
            Assert.Equal(new long[] { _anna.ID }, _module.Tree.GetPersonsForGroup(kept + 1));
            _module.Tree.DeleteGroup(kept);
            Assert.Equal(new[] { "Bergs Green 1" }, Groups());

            _module.Tree.CommandManager.Undo(before, true);
            // Undo to the bookmark brings back Dahls with no colour and removes Bergs.
            Assert.Equal(new[] { "Dahls None 1" }, Groups());
        }

        /// <summary>Manage Lists > Add: the index's dialog of the tree's people, with these ticked.</summary>
        private List<int> Ticked(DialogResult result, params string[] names)
        {
            List<int> ticked = null;
            _module.Answer = form =>
            {
                PeopleCollectionListView index = (PeopleCollectionListView)form.Controls.Find("PeopleCollectionListView", true).Single();
                // The inner Answer replaces the outer one while the index form is open, so the
                // people dialog that ShowPeopleFilterDialog opens goes to it.
                _module.Answer = dialog =>
                {
                    CheckedListBox people = (CheckedListBox)dialog.Controls["people"];
                    foreach (string name in names)
                    {
                        // Items are matched by their "Surname, Given" text; a name that is not
                        // listed gives index -1.
                        people.SetItemChecked(people.Items.IndexOf(name), true);
                    }

                    dialog.DialogResult = result;
                };
                ticked = index.ShowPeopleFilterDialog(null, out bool cancelled);
                Assert.Equal(result == DialogResult.Cancel, cancelled);
                // The index form is then cancelled so that Execute returns.
                form.DialogResult = DialogResult.Cancel;
            };
            _module.Root.Commands["People_PersonIndex"].Execute();
            return ticked;
        }

        private string[] Groups()
        {
            return _module.Tree.GetGroups(true).Select(g => $"{ColorCodingUtil.GetGroupName(g)} {ColorCodingUtil.GetSingleColor(g.GroupColor)} {g.PersonsCount}").ToArray();
        }

        /// <summary>
        /// Null suggests "My Bookmarks". A taken title gets " (1)". With "Bergs" and "Bergs (1)"
        /// both taken, the title goes to "Bergs (2)". A free title is kept as it is.
        /// </summary>
        [Theory]
        [InlineData(null, new string[0], "My Bookmarks")]
        [InlineData("Bergs", new[] { "Bergs" }, "Bergs (1)")]
        [InlineData("Bergs (1)", new[] { "Bergs", "Bergs (1)" }, "Bergs (2)")]
        [InlineData("Dahls", new[] { "Bergs" }, "Dahls")]
        public void ANewListsTitleIsMadeUnique(string suggested, string[] taken, string title)
        {
            Assert.Equal(title, SavedListsVM.GetSuggestedTitleForNewFilter(suggested, taken));
        }
    }
}
