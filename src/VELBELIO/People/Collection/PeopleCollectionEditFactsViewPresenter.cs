using System;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.SmartClient.Library;
using MyFamily.Shared;
using MyFamily.Shared.Interfaces;

namespace VELBELIO.People.Collection
{
    /// <summary>
    /// Saves the rows of the facts editor into the person: a row without a fact creates one, a row
    /// with a fact changes it, and each change is told through FactChanged, PersonFactAdded and
    /// PersonNameChanged.
    /// </summary>
    public class PeopleCollectionEditFactsViewPresenter : Presenter<IPeopleCollectionEditFactsView>
    {
        [ServiceDependency]
        public IDataService DBManager { get; set; }

        /// <summary>The person whose facts the view shows.</summary>
        public IFactContainer FactContainer { get; set; }

        public bool IsReadOnly()
        {
            return DBManager.IsReadOnly;
        }

        /// <summary>Changes the fact, or creates it with the data when there is none; returns the fact.</summary>
        public IFact ChangeFact(FactTypeID type, IFact fact, FactData data, FactMember member)
        {
            if (fact == null)
            {
                fact = FactContainer.Facts.Create(type, data.Text, data.Date, data.Place);
                Fire("PersonFactAdded", new VELBELIO.Shared.EventArgs<IFact>(fact));
            }
            else
            {
                DBManager.Facts.Change(fact, data, member);
                Fire("FactChanged", new VELBELIO.Shared.EventArgs<IFact>(fact));
            }
            if (type == FactTypeID.Name && FactContainer is IPerson)
            {
                Fire("PersonNameChanged", new VELBELIO.Shared.EventArgs<IPerson>((IPerson)FactContainer));
            }

            return fact;
        }

        /// <summary>A source needs a fact to cite it: the row's fact is made when it has none.</summary>
        public void AddSource(ref IFact fact, FactTypeID type)
        {
            if (fact == null)
            {
                fact = ChangeFact(type, null, new FactData(), FactMember.ALL);
            }
        }

        public void LinkSource(ref IFact fact, FactTypeID type)
        {
            AddSource(ref fact, type);
        }

        /// <summary>Asks, through AutoRINIconClicked, to turn the automatic record number into a fact.</summary>
        public void OnAutoRinIconClicked(IFactContainer factContainer, IFactType factType, string autoRin)
        {
            Fire("AutoRINIconClicked", new VELBELIO.Shared.EventArgs<Tuple<IFactContainer, IFactType, string>>(Tuple.Create(factContainer, factType, autoRin)));
        }

        [EventSubscription("AutoRINFactCreated", ThreadOption.UserInterface)]
        public void OnAutoRINFactCreated(object sender, VELBELIO.Shared.EventArgs<IFact> e)
        {
            View.RefreshFactControl(e.Data, false);
        }

        private void Fire(string topic, EventArgs e)
        {
            WorkItem.EventTopics[topic].Fire(this, e, WorkItem, PublicationScope.Global);
        }
    }
}
