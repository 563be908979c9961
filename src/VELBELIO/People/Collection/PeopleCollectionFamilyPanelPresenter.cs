using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.SmartClient.Library;
using VELBELIO.Shared;
using VELBELIO.Shared.Commands;

namespace VELBELIO.People.Collection
{
    /// <summary>
    /// Joins the family panel to the program: it follows the selection, hands the panel's picks
    /// out as PersonSelected / PersonSubSelected, opens the edit-person dialog, and reorders
    /// children, each reorder one undoable command.
    /// </summary>
    public class PeopleCollectionFamilyPanelPresenter : Presenter<IPeopleCollectionFamilyPanel>
    {
        [ServiceDependency]
        public IDataService DataService { get; set; }

        public IPerson SelectedPerson
        {
            get
            {
                return (IPerson)WorkItem.RootWorkItem.State["SelectedPerson"];
            }
        }

        protected override void OnViewSet()
        {
            View.UpdatePerson(new FamilyInfo { FocusPerson = SelectedPerson });
        }

        [EventSubscription("PersonSelected", ThreadOption.UserInterface)]
        public void OnPersonSelected(object sender, EventArgs<Tuple<IPerson, bool>> e)
        {
            View.UpdatePerson(new FamilyInfo { FocusPerson = e.Data.Item1 });
        }

        [EventSubscription("PersonSubSelected", ThreadOption.UserInterface)]
        public void OnPersonSubSelected(object sender, EventArgs<FamilyInfo> e)
        {
            View.SelectedPersonInfo(e.Data);
        }

        [EventSubscription("PersonAdded", ThreadOption.UserInterface)]
        public void OnPersonAdded(object sender, EventArgs<IPerson> e)
        {
            View.UpdatePerson(new FamilyInfo { FocusPerson = e.Data });
        }

        [EventSubscription("PersonDeleted", ThreadOption.UserInterface)]
        public void OnPersonDeleted(object sender, EventArgs<IPerson> e)
        {
            View.PersonDeleted();
        }

        /// <summary>The new preferred spouse's couple comes first: the panel shows it.</summary>
        [EventSubscription("PreferredSpouseChanged", ThreadOption.UserInterface)]
        public void OnPreferredSpouseChanged(object sender, EventArgs<IPerson> e)
        {
            View.UpdatePerson(new FamilyInfo { FocusPerson = e.Data });
        }

        [EventSubscription("GlobalRefresh", ThreadOption.UserInterface)]
        public void OnGlobalRefresh(object sender, System.EventArgs e)
        {
            View.ReloadPeople();
        }

        /// <summary>A name or fact edited in the other layout shows at once.</summary>
        [EventSubscription("FactChanged", ThreadOption.UserInterface)]
        [EventSubscription("PersonNameChanged", ThreadOption.UserInterface)]
        [EventSubscription("PersonFactAdded", ThreadOption.UserInterface)]
        [EventSubscription("PersonFactDeleted", ThreadOption.UserInterface)]
        public void OnFactChanged(object sender, System.EventArgs e)
        {
            View.ReloadPeople();
        }

        /// <summary>Ctrl+Shift+2 enlarges the family panel, or reduces it again.</summary>
        [EventSubscription("PersonPanelDoEnlarge", ThreadOption.UserInterface)]
        public void OnPersonPanelDoEnlarge(object sender, EventArgs<PeopleEnlargedPanels> e)
        {
            if (e.Data == PeopleEnlargedPanels.Panel2)
            {
                ((PeopleCollectionFamilyPanel)View).ToggleEnlarged();
            }
        }

        public void Select(IPerson person)
        {
            Fire("PersonSelected", new EventArgs<Tuple<IPerson, bool>>(Tuple.Create(person, false)));
        }

        public void SubSelect(FamilyInfo info)
        {
            Fire("PersonSubSelected", new EventArgs<FamilyInfo>(info));
        }

        /// <summary>Opens the edit-person dialog on a person or on a couple (its marriage).</summary>
        public void EditFactContainer(IFactContainer container)
        {
            ControlledWorkItem<EditPersonDialogController> dialog = WorkItem.WorkItems.AddNew<ControlledWorkItem<EditPersonDialogController>>();
            dialog.Controller.FactContainer = container;
            dialog.Run();
        }

        /// <summary>Moves the child one place up (-1) or down (1) within the family; nothing past either end.</summary>
        public void MoveChild(IRelationship family, IChild child, int step)
        {
            int index = family.GetChildren(false).IndexOf(child) + step;
            if (index < 0 || index >= family.GetChildren(false).Count)
            {
                return;
            }

            using (new CommandBoundary("Move child"))
            {
                family.MoveChild(child, index);
            }
        }

        /// <summary>
        /// Sorts the children by birth date, of this family or of every family, as the dialog (or,
        /// with "don't ask again", the last choice) says; backs the tree up first when asked.
        /// Returns false when the user cancels.
        /// </summary>
        public bool SortChildren(IRelationship family)
        {
            Settings settings = Settings.Default;
            if (!settings.SortChildrenWithoutPrompt)
            {
                using (SortChildrenByBirthDialog dialog = new SortChildrenByBirthDialog())
                {
                    WorkItem.RootWorkItem.Workspaces["ModalWindows"].Show(dialog);
                    if (dialog.DialogResult != DialogResult.OK)
                    {
                        return false;
                    }

                    settings.SortAllChildren = dialog.SortAll;
                    settings.SortChildrenBackup = dialog.BackupBeforeSorting;
                    settings.SortChildrenWithoutPrompt = dialog.SortChildrenWithoutPrompt;
                }
            }
            if (settings.SortAllChildren && settings.SortChildrenBackup)
            {
                DataService.Backup();
            }

            IEnumerable<IRelationship> families = settings.SortAllChildren
                ? DataService.People.SelectMany(p => p.GetRelationships(false)).Distinct().ToList()
                : new[] { family };
            using (new CommandBoundary("Sort children by birth"))
            {
                foreach (IRelationship each in families)
                {
                    SortByBirth(each);
                }
            }

            return true;
        }

        /// <summary>Children with a birth date in date order, then those without, in their order.</summary>
        private static void SortByBirth(IRelationship family)
        {
            List<IChild> sorted = family.GetChildren(false)
                .OrderBy(c => c.Person.Birth?.Date == null ? 1 : 0)
                .ThenBy(c => c.Person.Birth?.Date, Comparer<IDate>.Create((a, b) => a == null || b == null ? 0 : a.CompareTo(b)))
                .ToList();
            for (int i = 0; i < sorted.Count; i++)
            {
                if (family.GetChildren(false)[i] != sorted[i])
                {
                    family.MoveChild(sorted[i], i);
                }
            }
        }

        private void Fire(string topic, System.EventArgs e)
        {
            WorkItem.EventTopics[topic].Fire(this, e, WorkItem, PublicationScope.Global);
        }
    }
}
