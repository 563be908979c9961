/*
 * Tracks the selected person and fact from event-broker notifications on the UI thread, and asks
 * the view to show that fact's sources. Person events only store the person. A later fact
 * selection displays the fact with that stored person. A fact change instead displays the changed
 * fact with its own owner. Until a person event arrives, the stored person is null.
 */
using System;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.SmartClient.Library;
using TaldaTor.Shared;
using TaldaTor.Shared.Interfaces;
using VELBELIO.People.Details;
using VELBELIO.Shared;

namespace VELBELIO.People.Details
{
    // Presents information on fact sources for a person
    // it reacts to the events "FactChanged", "PersonFactSelected", "PersonSelected" and "PersonSubSelected"
    
    public class PeopleDetailsFactSourcesViewPresenter : Presenter<IPeopleDetailsFactSourcesView>
    {
        IPerson _person;
        IFact _fact;
        public IFact Fact
        {
            get { return _fact; }
            set { _fact = value; }
        }
        public IPerson Person
        {
            get { return _person; }
            set { _person = value; }
        }

        [EventSubscription("FactChanged", ThreadOption.UserInterface)]
        public void HandleFactChanged(object sender, EventArgs<IFact> e)
        {
            IFact fact = e.Data;
            IPerson person = null;
            // Only facts that implement IOwned and whose owner is an IPerson are shown; the stored
            // _person is neither read nor replaced here.
            if (fact != null && fact is IOwned)
            {
                person = (fact as IOwned).Owner as IPerson;
                if (person != null)
                {
                    this.View.DisplayFactSources(fact, person, true);
                }
            }
        }

        [EventSubscription("PersonFactSelected", ThreadOption.UserInterface)]
        public void OnPersonFactSelected(object sender, EventArgs<IFact> e)
        {
            // Sets the field through the property, then displays with whatever person the last
            // PersonSelected or PersonSubSelected stored.
            Fact = e.Data;
            this.View.DisplayFactSources(_fact, _person, true);
        }

        [EventSubscription("PersonSelected", ThreadOption.UserInterface)]
        public void OnPersonSelected(object sender, EventArgs<Tuple<IPerson, bool>> e)
        {
            IDataService ds = this.WorkItem.Services.Get<IDataService>(); ;
            // The event's person supplies only its ID, cast to int; the stored instance is the one
            // the data service returns.
            int iPersonID = (int)e.Data.Item1.ID;
            _person = ds.People.Get(iPersonID);
        }

        [EventSubscription("PersonSubSelected", ThreadOption.UserInterface)]
        public void OnPersonSubSelected(object sender, EventArgs<FamilyInfo> e)
        {
            IDataService ds = this.WorkItem.Services.Get<IDataService>(); ;
            // Acts as an existence check: the event's own FocusPerson is stored, not the looked-up
            // object, and nothing changes when the lookup returns null.
            if (ds.People.Get(e.Data.FocusPerson.ID) != null)
            {
                _person = e.Data.FocusPerson;
            }
        }

        internal VELBELIO.Sources.Views.SourcesTabView CreateSourcesView()
        {
            // Each call adds a new SourcesTabView to the work item's items.
            return this.WorkItem.Items.AddNew<VELBELIO.Sources.Views.SourcesTabView>();
        }
    }
}
