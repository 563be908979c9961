/*
 * Tests the Family layout's person info panel. It covers the name and relationship labels for the
 * selected person, setting and going to the home person, adding and removing the profile picture,
 * and when the panel takes the enlarge keys. The panel is found once per test instance and read
 * through its named child controls. The closing theory builds its own DataManager, without the
 * harness, to test kinship between people linked only by parent and couple relationships.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using MyFamily.Shared;
using MyFamily.Shared.Interfaces;
using VELBELIO.Data;
using VELBELIO.People.Collection;
using VELBELIO.Shared;
using VELBELIO.Shared.Commands;
using VELBELIO.UI.Common;
using Xunit;

namespace PeM.Tests
{
    public class PersonPanelTests
    {
        private readonly ModuleHarness _module = new ModuleHarness();
        private readonly PeopleCollectionPersonInfoView _panel;

        public PersonPanelTests()
        {
            _panel = Find<PeopleCollectionPersonInfoView>(_module.MainWorkspace);
        }

        private static T Find<T>(Control parent) where T : Control
        {
            return ModuleHarness.Find<T>(parent);
        }

        private string Shown(string label)
        {
            // A missing label name gives null from Controls, so reading Text throws.
            return _panel.Controls[label].Text;
        }

        /// <summary>Anna, her child Kari and Kari's child Per; Per is selected.</summary>
        private IPerson[] AddFamily()
        {
            // The first person added becomes the home person, as a later test asserts. Each
            // further Add attaches the new child to the person selected at that moment, which is
            // the one just added, so per ends up a grandchild.
            IPerson anna = _module.Add("Unrelated", "Anna Berg");
            IPerson kari = _module.Add("Child", "Kari");
            return new[] { anna, kari, _module.Add("Child", "Per") };
        }

        [Fact]
        public void ShowsTheSelectedPersonAndTheirRelationshipToTheHomePerson()
        {
            IPerson[] family = AddFamily();

            Assert.Equal("Per", Shown("nameLabel"));
            // The label puts a newline between the relationship word and the home person's name.
            Assert.Equal("Grandchild of \nAnna Berg", Shown("relationshipLabel"));
            _module.Select(family[0]);
            Assert.Equal("Anna Berg", Shown("nameLabel"));
            Assert.Equal("Home person", Shown("relationshipLabel"));
        }

        [Fact]
        public void SetsAndGoesToTheHomePerson()
        {
            IPerson[] family = AddFamily();
            Assert.Equal(family[0].ID, _module.Tree.HomePerson);

            _module.Select(family[1]);
            // Set-as-home acts on the selected person, kari, so kari's label then reads Home
            // person.
            _module.Root.Commands["People_SetAsHome"].Execute();
            Assert.Equal(family[1].ID, _module.Tree.HomePerson);
            Assert.Equal("Home person", Shown("relationshipLabel"));

            // The answer only sets the filter to Per before confirming. The assertion below shows
            // that the filtered person becomes the new home.
            _module.Answer = form =>
            {
                PersonListControl list = ((FindPersonDialog)form).PersonList;
                list.Filter = "Per";
                form.DialogResult = DialogResult.OK;
            };
            // LinkLabel offers no public way to raise a click, so the protected OnLinkClicked is
            // invoked by reflection.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(_panel.Controls["homePersonLink"], new object[] { new LinkLabelLinkClickedEventArgs(null) });
            Assert.Equal(family[2].ID, _module.Tree.HomePerson);
            // Home is now per while kari stays selected, so the label is written from kari's side.
            Assert.Equal("Parent of \nPer", Shown("relationshipLabel"));

            _module.Root.Commands["People_GoToHome"].Execute();
            Assert.Same(family[2], _module.SelectedPerson);
            Assert.Equal("Home person", Shown("relationshipLabel"));
        }

        [Fact]
        public void AddsAndRemovesTheProfilePicture()
        {
            IPerson per = AddFamily()[2];
            string file = Path.Combine(Path.GetTempPath(), "pem-person-panel.png");
            using (Bitmap picture = new Bitmap(8, 8))
            {
                picture.Save(file);
            }

            // Running the new-media command sets the photo on the person held in the active work
            // item's SelectedMediaContainer state. It then fires PersonProfilePictureChanged with
            // that person's ID, and the panel redraws on that event.
            _module.Root.Commands["MediaNewMedia"].ExecuteAction += (sender, e) =>
            {
                WorkItem active = ((WorkItemActivationService)_module.Root.Services.Get<IWorkItemActivationService>()).ActiveWorkItem;
                IPerson person = (IPerson)active.State["SelectedMediaContainer"];
                person.Photo = new VelbelioMedia(file);
                _module.Root.EventTopics["PersonProfilePictureChanged"].Fire(this, new EventArgs<IList<int>>(new List<int> { person.ID }), _module.Root, PublicationScope.Global);
            };
            PictureBox shown = (PictureBox)_panel.Controls["pictureBox"];
            // Kept so the test can check that removal restores this same placeholder image.
            Image blank = shown.Image;

            _module.Root.Commands["People_AddNewPicture"].Execute();
            Assert.Same(per.Photo.Thumbnail, shown.Image);

            CommandManager.Bookmark beforeRemoval = _module.Tree.CommandManager.GetBookmark();
            _module.Root.Commands["People_RemoveProfilePicture"].Execute();
            Assert.Null(per.Photo);
            Assert.Same(blank, shown.Image);
            _module.Tree.CommandManager.Undo(beforeRemoval, true);
            Assert.NotNull(per.Photo);

            // The undo told nobody; coming back to the Family layout redraws the panel.
            Find<PeopleCollectionView>(_module.MainWorkspace).ShowDetails();
            Find<VELBELIO.People.Details.PeopleDetailsView>(_module.MainWorkspace).ShowCollection();
            Assert.Same(per.Photo.Thumbnail, shown.Image);
        }

        [Fact]
        public void TakesTheEnlargeKeysOnlyWhileTheFamilyLayoutShows()
        {
            Func<bool> handled = () =>
            {
                // Sends Ctrl+Shift+1 through UserKeyInputNotHandled, and Handled reports whether
                // the panel took it.
                var keys = new ProcessCmdKeyEventArgs(Keys.Control | Keys.Shift | Keys.D1);
                _module.Root.EventTopics["UserKeyInputNotHandled"].Fire(this, keys, _module.Root, PublicationScope.Global);
                return keys.Handled;
            };
            Assert.True(handled());
            _module.Root.Commands["People_ViewPerson"].Execute();
            Assert.False(handled());
            _module.Root.Commands["People_ViewFamily"].Execute();
            Assert.True(handled());
        }

        [Theory]
        [InlineData("grandchild", "Anna", "Per")]
        [InlineData("sister", "Kari", "Liv")]
        [InlineData("wife's mother", "Olav", "Anna")]
        [InlineData("daughter's husband", "Anna", "Olav")]
        [InlineData("aunt", "Per", "Liv")]
        [InlineData("nephew or niece", "Liv", "Per")]
        [InlineData("cousin", "Per", "Siri")]
        [InlineData("grandmother", "Per", "Anna")]
        [InlineData("", "Per", "Stranger")]
        public void FindsKinshipThroughParentAndCoupleLinks(string kinship, string from, string to)
        {
            // Anna's daughters Kari (wife of Olav) and Liv; Per is Kari's child, Siri is Liv's child; only Per, Siri and Stranger have no sex.
            DataManager tree = new DataManager();
            var people = new Dictionary<string, IPerson>();
            foreach (string name in new[] { "Anna", "Kari", "Liv", "Olav", "Per", "Siri", "Stranger" })
            {
                // Every person but Per, Siri and Stranger gets a sex fact. The sex-free cases
                // therefore expect neutral words such as nephew or niece and cousin.
                people[name] = tree.People.Create();
                if (name != "Per" && name != "Siri" && name != "Stranger")
                {
                    people[name].Facts.Create(FactTypeID.Sex, new Text(name == "Olav" ? "Male" : "Female"), null, null);
                }
            }
            // The relationship has no first partner, so Kari and Liv share only their mother.
            // Olav's couple link with Kari gives the in-law cases.
            IRelationship annas = tree.CreateRelationship(null, people["Anna"]);
            annas.AddChild(people["Kari"]);
            annas.AddChild(people["Liv"]);
            tree.CreateRelationship(people["Olav"], people["Kari"]).AddChild(people["Per"]);
            tree.CreateRelationship(null, people["Liv"]).AddChild(people["Siri"]);

            // Stranger has no links at all, and the theory expects an empty kinship text for that
            // pair.
            Assert.Equal(kinship, tree.Kinship.CalculateKinship(people[from].ID, people[to].ID).ToString());
        }
    }
}
