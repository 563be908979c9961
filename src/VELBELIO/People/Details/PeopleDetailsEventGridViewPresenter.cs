using System;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.SmartClient.Library;
using VELBELIO.Shared.Commands;

namespace VELBELIO.People.Details
{
    /// <summary>
    /// Keeps the fact grid on the selected person's facts, tells the fact the user picks
    /// (PersonFactSelected, AutoRINSelected), and adds or deletes a fact as one undoable change.
    /// </summary>
    public class PeopleDetailsEventGridViewPresenter : Presenter<IPeopleDetailsEventGridView>
    {
        [ServiceDependency]
        public IDataService DBManager { get; set; }

        public IPerson Person
        {
            get
            {
                return WorkItem.RootWorkItem.State["SelectedPerson"] as IPerson;
            }
        }

        public void SelectFact(IFact fact)
        {
            Fire("PersonFactSelected", new VELBELIO.Shared.EventArgs<IFact>(fact));
        }

        public void SelectAutoRIN()
        {
            Fire("AutoRINSelected", new VELBELIO.Shared.EventArgs<IFactContainer>(Person));
        }

        /// <summary>Asks for a type; the person gets a new, empty fact of it.</summary>
        public void AddFact()
        {
            IFact fact = AddFactDialog.AddFact(WorkItem, DBManager, Person);
            if (fact != null)
            {
                Fire("PersonFactAdded", new VELBELIO.Shared.EventArgs<IFact>(fact));
            }
        }

        public void DeleteFact(IFact fact)
        {
            using (new CommandBoundary("Delete fact"))
            {
                DBManager.Facts.Delete(fact);
            }

            Fire("PersonFactDeleted", new VELBELIO.Shared.EventArgs<IFact>(fact));
        }

        [EventSubscription("PersonSelected", ThreadOption.UserInterface)]
        public void OnPersonSelected(object sender, VELBELIO.Shared.EventArgs<Tuple<IPerson, bool>> e)
        {
            View.PersonSelected();
        }

        [EventSubscription("PersonSubSelected", ThreadOption.UserInterface)]
        public void OnPersonSubSelected(object sender, VELBELIO.Shared.EventArgs<FamilyInfo> e)
        {
            View.PersonSelected();
        }

        [EventSubscription("PersonAdded", ThreadOption.UserInterface)]
        public void OnPersonChanged(object sender, VELBELIO.Shared.EventArgs<IPerson> e)
        {
            View.PersonSelected();
        }

        /// <summary>A new name is shown in its row; the pane keeps the name's box (and its warning).</summary>
        [EventSubscription("PersonNameChanged", ThreadOption.UserInterface)]
        public void OnPersonNameChanged(object sender, VELBELIO.Shared.EventArgs<IPerson> e)
        {
            View.RefreshEventList();
        }

        [EventSubscription("FactChanged", ThreadOption.UserInterface)]
        [EventSubscription("PersonFactDeleted", ThreadOption.UserInterface)]
        public void OnFactChanged(object sender, VELBELIO.Shared.EventArgs<IFact> e)
        {
            View.RefreshEventList();
        }

        [EventSubscription("PersonFactAdded", ThreadOption.UserInterface)]
        public void OnFactAdded(object sender, VELBELIO.Shared.EventArgs<IFact> e)
        {
            View.RefreshEventList();
            View.SelectFact(e.Data);
        }

        /// <summary>F4 adds a fact here only while the grid is in front; the timeline takes it otherwise.</summary>
        [EventSubscription("PersonAddFact", ThreadOption.UserInterface)]
        public void OnPersonAddFact(object sender, EventArgs e)
        {
            if (WorkItem.Status == WorkItemStatus.Active)
            {
                View.PersonAddFact();
            }
        }

        private void Fire(string topic, EventArgs e)
        {
            WorkItem.EventTopics[topic].Fire(this, e, WorkItem, PublicationScope.Global);
        }
    }
}
