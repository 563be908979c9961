/*
 * Drives the People module through a ModuleHarness to test the notes, media and web-link panels.
 * Each test checks that a change reaches the person's data and shows both in the Family layout's
 * nav panels and in the Person layout's bottom tabs. Most tests also check that the change rolls
 * back through the tree's CommandManager bookmarks. The constructor finds the nav view and the
 * bottom details view once, and tests then reach their child controls by name. Helpers click named
 * tool-strip buttons, type into a notes editor and read the nav note titles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using MyFamily.Shared.Interfaces;
using VELBELIO.Data;
using VELBELIO.Media.Views;
using VELBELIO.People.Collection;
using VELBELIO.People.Details;
using VELBELIO.Shared;
using VELBELIO.Shared.Commands;
using VELBELIO.UI.Common;
using Xunit;

namespace PeM.Tests
{
    public class PersonNotesMediaLinksTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets a fresh harness and
        /// no data carries over between tests.
        /// </summary>
        private readonly ModuleHarness _module = new ModuleHarness();
        /// <summary>
        /// Looked up once; tests that switch layouts keep using these same instances afterwards.
        /// </summary>
        private readonly PeopleCollectionEditNavView _nav;
        private readonly PeopleDetailsBottomView _bottom;

        public PersonNotesMediaLinksTests()
        {
            _nav = Find<PeopleCollectionEditNavView>(_module.MainWorkspace);
            _bottom = Find<PeopleDetailsBottomView>(_module.MainWorkspace);
        }

        private static T Find<T>(Control parent) where T : Control
        {
            return ModuleHarness.Find<T>(parent);
        }

        /// <summary>
        /// The cast to ToolStripButton makes a missing name or a different item kind throw instead
        /// of doing nothing.
        /// </summary>
        private static void Click(ToolStrip strip, string name)
        {
            ((ToolStripButton)strip.Items[name]).PerformClick();
        }

        /// <summary>
        /// Leave is raised after the text is set, and the tests expect the editor to store the note
        /// at that point. Returning the editor lets a Find and a Type chain in one expression.
        /// </summary>
        private static NotesEditor Type(NotesEditor editor, string text)
        {
            editor.Controls["noteText"].Text = text;
            ModuleHarness.Leave(editor.Controls["noteText"]);
            return editor;
        }

        private Control[] NavNotes()
        {
            // Note controls are matched by their runtime type name, and any other children of the
            // notes panel are skipped.
            return Find<PeopleCollectionNotesView>(_nav).Controls["notesPanel"].Controls.Cast<Control>().Where(c => c.GetType().Name == "NoteControl").ToArray();
        }

        private string[] NavNoteTitles()
        {
            return NavNotes().Select(n => n.Controls["lblTitle"].Text).ToArray();
        }

        [Fact]
        public void NotesWrittenInThePersonLayoutShowInTheFamilyLayoutAndOpenThere()
        {
            IPerson anna = _module.Add("Unrelated", "Anna Berg");
            _module.Root.Commands["People_ViewPerson"].Execute();
            NotesEditor editor = Find<NotesEditor>(_bottom);
            // The first note is written under the editor's starting type. The Research button then
            // switches type, so the next Type writes a separate note, which gives the
            // General-then-Research order asserted below.
            Type(editor, "Born on the farm");
            Click((ToolStrip)editor.Controls["notesTools"], "ResearchButton");
            Type(editor, "Check the parish book");

            Assert.Equal(new[] { NoteType.General, NoteType.Research }, ((INoteContainer)anna).Notes.Select(n => n.Type).ToArray());
            _module.Root.Commands["People_ViewFamily"].Execute();
            Click((ToolStrip)_nav.Controls["navButtons"], "NotesButton");
            Assert.Equal(new[] { "General note", "Research note" }, NavNoteTitles());

            Control general = NavNotes().First();
            // Calls the private double-click handler by reflection with null sender and args. The
            // assertions that follow check that this switches the bottom view to its Notes tab and
            // loads that note into the editor found earlier.
            general.GetType().GetMethod("RTB_MouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(general, new object[] { null, null });
            Assert.True(((ToolStripButton)((ToolStrip)_bottom.Controls["bottomTabs"]).Items["NotesTab"]).Checked);
            Assert.Contains("Born on the farm", editor.Controls["noteText"].Text);

            Type(editor, "Born on the farm at Berg");
            Assert.Contains("at Berg", ((INoteContainer)anna).Notes.First().Text);
            // Only the research note is left in the nav list afterwards, so the nav view follows a
            // deletion without being reopened.
            editor.DeleteNote();
            Assert.Equal(new[] { "Research note" }, NavNoteTitles());
        }

        [Fact]
        public void TheNotesTabFollowsAPersonAddedOrPickedInTheIndexWhileThePersonLayoutShows()
        {
            IPerson anna = _module.Add("Unrelated", "Anna Berg");
            _module.Root.Commands["People_ViewPerson"].Execute();
            // Adding a person while the Person layout shows makes that person the selected one, so
            // the next Type writes to olav and not anna.
            IPerson olav = _module.Add("Unrelated", "Olav Berg");
            NotesEditor editor = Type(Find<NotesEditor>(_bottom), "Fisherman");
            // The harness hands the opened dialog to Answer. Picking anna and confirming makes her
            // selected again before the second Type.
            _module.Answer = form =>
            {
                ((FindPersonDialog)form).PersonList.SelectedPerson = anna;
                form.DialogResult = DialogResult.OK;
            };
            _module.Root.Commands["People_PersonIndex"].Execute();
            Type(editor, "Born on the farm");

            Assert.Contains("Fisherman", ((INoteContainer)olav).Notes.Single().Text);
            Assert.Contains("Born on the farm", ((INoteContainer)anna).Notes.Single().Text);
            _module.Root.Commands["People_ViewFamily"].Execute();
            _module.Root.Commands["People_ViewPerson"].Execute();
            // Switching away and back reloads the editor from anna, the person picked last.
            Assert.Equal("Born on the farm", editor.Controls["noteText"].Text.Trim());
        }

        [Fact]
        public void EachNoteChangeIsOneUndoableStepAndEachTypeKeepsItsOwnNote()
        {
            IPerson anna = _module.Add("Unrelated", "Anna Berg");
            _module.Root.Commands["People_ViewPerson"].Execute();
            NotesEditor editor = Find<NotesEditor>(_bottom);
            INoteCollection notes = ((INoteContainer)anna).Notes;
            // Taken before any note exists; undoing to it must remove every step that follows.
            CommandManager.Bookmark empty = _module.Tree.CommandManager.GetBookmark();
            Type(editor, "First");
            CommandManager.Bookmark written = _module.Tree.CommandManager.GetBookmark();
            Type(editor, "Second");
            // The person has no research note, so switching to Research leaves no active note.
            // Switching back to General shows the general note again, so DeleteNote removes that
            // note.
            Click((ToolStrip)editor.Controls["notesTools"], "ResearchButton");
            Assert.Null(editor.ActiveNote);
            Click((ToolStrip)editor.Controls["notesTools"], "GeneralButton");
            editor.DeleteNote();
            Assert.Empty(notes);

            _module.Tree.CommandManager.Undo(written, true);
            // Note text is kept as RTF, so it is loaded into a RichTextBox to compare plain text.
            // Undoing to written brings back First, which proves Second and the deletion were
            // separate steps on the same note.
            Assert.Equal("First", new RichTextBox { Rtf = notes.Single().Text }.Text.Trim());
            _module.Tree.CommandManager.Undo(empty, true);
            Assert.Empty(notes);
        }

        [Fact]
        public void LinksAPictureAndShowsItInBothMediaPanels()
        {
            IPerson anna = _module.Add("Unrelated", "Anna Berg");
            IMedia picture = new VelbelioMedia("farm.png");
            // Running the find-media command puts the picture into the active work item's
            // SelectedMedia state, where the test expects LinkExisting to pick it up.
            _module.Root.Commands["MediaFindMedia"].ExecuteAction += (sender, e) =>
                ((WorkItemActivationService)_module.Root.Services.Get<IWorkItemActivationService>()).ActiveWorkItem.State["SelectedMedia"] = new List<IMedia> { picture };
            Click((ToolStrip)_nav.Controls["navButtons"], "MediaButton");
            MediaTabView family = Find<MediaTabView>(_nav);
            CommandManager.Bookmark before = _module.Tree.CommandManager.GetBookmark();

            family.LinkExisting();
            // Each thumbnail is a PictureBox whose Tag holds its media, so Single both checks the
            // count and yields the linked picture.
            Assert.Same(picture, family.Controls["thumbnails"].Controls.Cast<PictureBox>().Single().Tag);
            _module.Root.Commands["People_ViewPerson"].Execute();
            ((ToolStrip)_bottom.Controls["bottomTabs"]).Items["MediaTab"].PerformClick();
            Assert.Same(picture, Find<MediaTabView>(_bottom).Controls["thumbnails"].Controls.Cast<PictureBox>().Single().Tag);

            // One undo back to the bookmark removes the link from the person's own data, not only
            // from the panels.
            _module.Tree.CommandManager.Undo(before, true);
            Assert.Empty(((IMediaContainer)anna).Media);
        }

        [Fact]
        public void AddsEditsAndDeletesAWebLinkEachOneUndoableStep()
        {
            IPerson anna = _module.Add("Unrelated", "Anna Berg");
            Click((ToolStrip)_nav.Controls["navButtons"], "WebLinksButton");
            WebLinksTabView links = Find<WebLinksTabView>(_nav);
            ListView list = (ListView)links.Controls["webLinksList"];
            // Builds a dialog answer that fills the title and address boxes and confirms, so
            // AddLink and EditLink run without a user.
            Func<string, string, Action<Form>> answer = (title, address) => form =>
            {
                form.Controls["titleBox"].Text = title;
                form.Controls["addressBox"].Text = address;
                form.DialogResult = DialogResult.OK;
            };

            _module.Answer = answer("Archive", "https://archive.example/anna");
            links.AddLink();
            // A ListViewItem's first subitem is its own text, so each row reads as title then
            // address.
            Assert.Equal(new[] { "Archive", "https://archive.example/anna" }, list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            CommandManager.Bookmark added = _module.Tree.CommandManager.GetBookmark();
            // EditLink and DeleteLink act on the selected row, so a row is selected first.
            list.Items[0].Selected = true;
            _module.Answer = answer("Parish archive", "https://archive.example/berg");
            links.EditLink();
            Assert.Equal("Parish archive", ((IWebLinkContainer)anna).WebLinks.Single().Title);

            _module.Root.Commands["People_ViewPerson"].Execute();
            ((ToolStrip)_bottom.Controls["bottomTabs"]).Items["WebLinksTab"].PerformClick();
            ListView personList = (ListView)Find<WebLinksTabView>(_bottom).Controls["webLinksList"];
            Assert.Equal("Parish archive", personList.Items[0].Text);
            personList.Items[0].Selected = true;
            Find<WebLinksTabView>(_bottom).DeleteLink();
            Assert.Empty(((IWebLinkContainer)anna).WebLinks);

            // Undoing to the bookmark taken right after the add reverts both the edit and the
            // delete, and the link returns with its first address.
            _module.Tree.CommandManager.Undo(added, true);
            Assert.Equal("https://archive.example/anna", ((IWebLinkContainer)anna).WebLinks.Single().Address);
        }

        [Fact]
        public void CtrlShift3EnlargesAndReducesTheNavPanels()
        {
            IPerson anna = _module.Add("Unrelated", "Anna Berg");
            // The note is added straight to the data inside its own CommandBoundary, without the
            // editor.
            using (new CommandBoundary("Add note"))
            {
                ((INoteContainer)anna).Notes.Add(new VelbelioNote(anna, "Born on the farm", NoteType.General));
            }

            Click((ToolStrip)_nav.Controls["navButtons"], "NotesButton");
            Func<bool> enlarged = () => Find<PeopleCollectionMediaView>(_nav).Enlarged;

            // Firing the enlarge topic with Panel4 enlarges the media, web-links and notes views
            // together. Firing it a second time toggles them back.
            _module.Root.EventTopics["PersonPanelDoEnlarge"].Fire(this, new EventArgs<PeopleEnlargedPanels>(PeopleEnlargedPanels.Panel4), _module.Root, PublicationScope.Global);
            Assert.True(enlarged() && Find<PeopleCollectionWebLinksView>(_nav).Enlarged && Find<PeopleCollectionNotesView>(_nav).Enlarged);
            // The notes list still shows the note while the panels are enlarged.
            Assert.Equal(new[] { "General note" }, NavNoteTitles());
            _module.Root.EventTopics["PersonPanelDoEnlarge"].Fire(this, new EventArgs<PeopleEnlargedPanels>(PeopleEnlargedPanels.Panel4), _module.Root, PublicationScope.Global);
            Assert.False(enlarged() || Find<PeopleCollectionNotesView>(_nav).Enlarged);
        }
    }
}
