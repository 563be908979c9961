/*
 * Tests People > Index of Individuals. Index answers the FindPersonDialog by pressing a list
 * button and reading the rows. It picks a person only when it is given an answer, and otherwise
 * cancels. Selection, history and bookmarks are then checked through that dialog and the database.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.EventBroker;
using MyFamily.Shared;
using MyFamily.Shared.Interfaces;
using VELBELIO.People.Collection;
using VELBELIO.Shared;
using Xunit;

namespace PeM.Tests
{
    public class PersonIndexTests
    {
        private readonly ModuleHarness _module = new ModuleHarness();

        /// <summary>People > Index of Individuals; list (the Index, Bookmarks or History button) gives the rows; answer then picks in the dialog.</summary>
        private string[] Index(PersonListDisplayType list = PersonListDisplayType.Index, Action<PersonListControl> answer = null)
        {
            // Stays null if the dialog is never shown.
            string[] rows = null;
            _module.Answer = form =>
            {
                ((ToolStrip)form.Controls.Find("stackStrip", true).Single()).Items[(int)list].PerformClick();
                // Rows are read before any filter is set by answer.
                rows = ((ListBox)form.Controls.Find("personListBox", true).Single()).Items.Cast<object>().Select(row => row.ToString()).ToArray();
                answer?.Invoke(((FindPersonDialog)form).PersonList);
                // Cancel when nothing is picked, so listing leaves the selection as it was.
                form.DialogResult = answer == null ? DialogResult.Cancel : DialogResult.OK;
            };
            _module.Root.Commands["People_PersonIndex"].Execute();
            return rows;
        }

        private void Select(IPerson person)
        {
            _module.Select(person);
        }

        [Fact]
        public void TheIndexListsEveryoneByNameAndPickingSelects()
        {
            IPerson olav = _module.Add("Unrelated", "Olav Berg");
            olav.Facts.Create(FactTypeID.Birth, null, ModuleHarness.Date("1901"), new Place("Oslo"));
            _module.Add("Unrelated", "Kari Dahl");
            _module.Add("Unrelated", "Per Aas");

            // The filter "da" leaves Kari Dahl, and OK picks her; the rows were read before
            // filtering, so all three are there.
            string[] rows = Index(answer: list => list.Filter = "da");

            // Surname first, with birth year and place after three spaces when known.
            Assert.Equal(new[] { "Aas, Per", "Berg, Olav   b. 1901, Oslo", "Dahl, Kari" }, rows);
            Assert.Equal("Kari Dahl", _module.SelectedPerson.ToString());
            Assert.Equal(_module.SelectedPerson.ID, _module.Tree.CurrentPerson);
        }

        [Fact]
        public void HistoryListsTheSelectedPeopleNewestFirst()
        {
            IPerson anna = _module.Add("Unrelated", "Anna Berg");
            IPerson per = _module.Add("Unrelated", "Per Aas");
            Select(per);
            Select(anna);
            // Per is picked through the index, and Anna is selected again after him.
            Index(answer: list => list.Filter = "aas");
            Select(anna);

            // Four selections leave two rows, newest first, each person once.
            Assert.Equal(new[] { "Berg, Anna", "Aas, Per" }, Index(PersonListDisplayType.History));
        }

        [Fact]
        public void BookmarksAreAddedAndRemovedOnce()
        {
            IPerson anna = _module.Add("Unrelated", "Anna Berg");
            _module.Add("Unrelated", "Per Aas");
            _module.Add("Unrelated", "Kari Dahl");
            Select(anna);
            _module.Root.Commands["People_AddBookmark"].Execute();
            // A second add for the same person adds no second bookmark.
            _module.Root.Commands["People_AddBookmark"].Execute();
            Select(_module.Tree.People.Single(p => p.ToString() == "Kari Dahl"));
            _module.Root.Commands["People_AddBookmark"].Execute();
            Assert.Equal(new[] { "Berg, Anna", "Dahl, Kari" }, Index(PersonListDisplayType.Bookmark));

            _module.Root.Commands["People_DeleteBookmark"].Execute();
            // The second delete finds Kari gone and leaves Anna's bookmark.
            _module.Root.Commands["People_DeleteBookmark"].Execute();
            Assert.Equal(new[] { anna.ID }, _module.Database.Bookmarks);
            Assert.Equal(new[] { "Berg, Anna" }, Index(PersonListDisplayType.Bookmark));
        }

        [Fact]
        public void SortsBySurnameThenGivenNamesWithMissingNamesLast()
        {
            _module.Add("Unrelated", "Olav Berg");
            _module.Add("Unrelated", "Kari");
            _module.Add("Unrelated", "anna berg");
            _module.Add("Unrelated", "");
            _module.Add("Unrelated", "Per Aas");

            // Surnames compare without case, so "berg, anna" comes before "Berg, Olav". Kari, with
            // no surname, comes after all surnames, and the empty name shows last as "(no name)".
            Assert.Equal(new[] { "Aas, Per", "berg, anna", "Berg, Olav", "Kari", "(no name)" }, Index());
        }
    }
}
