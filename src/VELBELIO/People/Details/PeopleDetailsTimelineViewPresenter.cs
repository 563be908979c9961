using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.SmartClient.Library;
using VELBELIO.Shared;

namespace VELBELIO.People.Details
{
    /// <summary>
    /// Builds the selected person's timeline and tells the row the user picks: the person's own
    /// fact (PersonFactSelected), a close relative's fact (FamilyMemberFactSelected) or a historic
    /// event (HistoricFactSelected).
    /// </summary>
    public class PeopleDetailsTimelineViewPresenter : Presenter<IPeopleDetailsTimelineView>
    {
        /// <summary>The span of a life with no death date.</summary>
        public const int YearsWithoutDeath = 100;

        [ServiceDependency]
        public IDataService DBManager { get; set; }

        [ServiceDependency]
        public IFactServiceAgent FactService { get; set; }

        public IPerson Person
        {
            get
            {
                return WorkItem.RootWorkItem.State["SelectedPerson"] as IPerson;
            }
        }

        /// <summary>The timeline is in front (its work item is the active one).</summary>
        public bool IsActive
        {
            get
            {
                return WorkItem.Status == WorkItemStatus.Active;
            }
        }

        /// <summary>
        /// The rows of the person's timeline, in date order: the person's dated kinds of fact (an IFact;
        /// those with no date yet come last), and for the years from the birth through the death (or
        /// <see cref="YearsWithoutDeath"/> years on) the parents' and spouses' deaths, the marriages
        /// and the children's births (a FamilyInfo with the relative and the fact) and the historic
        /// events (a HistoricalFact). With no birth date there is no span: only the person's own facts.
        /// </summary>
        public IList<object> GetTimeline(IPerson person)
        {
            var rows = new List<Tuple<IDate, object>>();
            if (person == null)
            {
                return new List<object>();
            }

            foreach (IFact fact in person.Facts.GetAll().Where(f => (f.Type.Info & FactTypeBehaviors.Date) != 0))
            {
                rows.Add(Tuple.Create(fact.Date, (object)fact));
            }

            Date birth = person.Birth?.Date as Date, death = person.Death?.Date as Date;
            if (birth != null)
            {
                int from = birth.Year, to = death?.Year ?? birth.Year + YearsWithoutDeath;
                Action<IPerson, IFact, IRelationship> family = (relative, fact, union) =>
                {
                    Date date = fact?.Date as Date;
                    if (relative != null && date != null && date.Year >= from && date.Year <= to)
                    {
                        rows.Add(Tuple.Create(fact.Date, (object)new FamilyInfo { FocusPerson = relative, Fact = fact, Union = union }));
                    }
                };
                foreach (IRelationship parents in person.GetParents())
                {
                    family(parents.Primary, parents.Primary?.Death, parents);
                    family(parents.Secondary, parents.Secondary?.Death, parents);
                }
                foreach (IRelationship couple in person.GetRelationships(false))
                {
                    IPerson spouse = couple.Primary?.ID == person.ID ? couple.Secondary : couple.Primary;
                    family(spouse, couple.Facts.GetPreferred(FactTypeID.Marriage), couple);
                    family(spouse, spouse?.Death, couple);
                    foreach (IChild child in person.GetChildren(couple))
                    {
                        family(child.Person, child.Person.Birth, couple);
                    }
                }
                foreach (HistoricalFact historic in FactService.GetHistoricalFacts(from, to))
                {
                    rows.Add(Tuple.Create(historic.Date, (object)historic));
                }
            }
            return rows.OrderBy(r => r.Item1 == null).ThenBy(r => r.Item1).Select(r => r.Item2).ToList();
        }

        /// <summary>How the relative is related to the person ("daughter", "husband").</summary>
        public string Kinship(IPerson person, IPerson relative)
        {
            return (DBManager as DataManager)?.Kinship.CalculateKinship(person.ID, relative.ID).ToString() ?? "";
        }

        /// <summary>Tells the row picked, on the topic its kind takes.</summary>
        public void Select(object row)
        {
            if (row is IFact fact)
            {
                Fire("PersonFactSelected", new EventArgs<IFact>(fact));
            }
            else if (row is FamilyInfo info)
            {
                Fire("FamilyMemberFactSelected", new EventArgs<FamilyInfo>(info));
            }
            else if (row is HistoricalFact historic)
            {
                Fire("HistoricFactSelected", new EventArgs<HistoricalFact>(historic));
            }
        }

        /// <summary>F4: asks for a type; the person gets a new, empty fact of it.</summary>
        public void AddFact()
        {
            IFact fact = AddFactDialog.AddFact(WorkItem, DBManager, Person);
            if (fact != null)
            {
                Fire("PersonFactAdded", new EventArgs<IFact>(fact));
            }
        }

        [EventSubscription("PersonSelected", ThreadOption.UserInterface)]
        public void OnPersonSelected(object sender, EventArgs<Tuple<IPerson, bool>> e)
        {
            View.PersonSelected(Person);
        }

        [EventSubscription("PersonAdded", ThreadOption.UserInterface)]
        [EventSubscription("PersonNameChanged", ThreadOption.UserInterface)]
        public void OnPersonChanged(object sender, EventArgs<IPerson> e)
        {
            View.PersonSelected(Person);
        }

        [EventSubscription("FactChanged", ThreadOption.UserInterface)]
        [EventSubscription("PersonFactDeleted", ThreadOption.UserInterface)]
        public void OnFactChanged(object sender, EventArgs<IFact> e)
        {
            View.RefreshTimeline();
        }

        /// <summary>A new fact is picked; in front, its pane shows it.</summary>
        [EventSubscription("PersonFactAdded", ThreadOption.UserInterface)]
        public void OnFactAdded(object sender, EventArgs<IFact> e)
        {
            View.RefreshTimeline();
            View.SelectFact(e.Data);
            if (IsActive)
            {
                Select(e.Data);
            }
        }

        /// <summary>F4 adds a fact here only while the timeline is in front; the facts grid takes it otherwise.</summary>
        [EventSubscription("PersonAddFact", ThreadOption.UserInterface)]
        public void OnPersonAddFact(object sender, EventArgs e)
        {
            if (IsActive)
            {
                View.PersonAddFact();
            }
        }

        [EventSubscription("ProgramSettingsChanged", ThreadOption.UserInterface)]
        public void OnProgramSettingsChanged(object sender, EventArgs<VELBELIO.UI.Common.ProgramSettingsInfoChanged.SettingsChanged> e)
        {
            View.PreferencesChanged(e.Data);
        }

        private void Fire(string topic, EventArgs e)
        {
            WorkItem.EventTopics[topic].Fire(this, e, WorkItem, PublicationScope.Global);
        }
    }
}
