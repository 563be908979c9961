using System;
using System.Linq;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.SmartClient.Library;
using VELBELIO.Shared;
using VELBELIO.Shared.Commands;

namespace VELBELIO.People.Collection
{
    /// <summary>
    /// Deletes Person once the user has said Yes: the person, their facts and their links leave the
    /// tree as one undoable change, and PersonDeleted is published. The current person moves to a
    /// relative (mother, father, spouse, children), or else the home person, or nobody when the tree
    /// is empty; a deleted home person hands that role to them. Both layouts then show that person.
    /// </summary>
    public class DeletePersonController : WorkItemController
    {
        public IPerson Person { get; set; }

        public override void Run()
        {
            IDataService data = WorkItem.Services.Get<IDataService>(true);
            bool home = data.HomePerson == Person.ID;
            IPerson next = new[] { Person.Father, Person.Mother }.OrderByDescending(p => p?.Sex == Sex.Female)
                .Concat(new[] { Person.Spouse })
                .Concat(Person.GetRelationships(false).SelectMany(r => new[] { r.Primary, r.Secondary }))
                .Concat(Person.GetChildren().Select(c => c.Person))
                .Concat(Person.GetParents().SelectMany(r => new[] { r.Primary, r.Secondary }))
                .FirstOrDefault(p => p != null && p != Person);
            using (new CommandBoundary("Delete person"))
            {
                data.People.Delete(Person);
                next = next ?? data.People.Get(data.HomePerson);
                if (home && next != null)
                {
                    data.SetHomePerson(next.ID);
                }
            }
            data.CurrentPerson = next?.ID ?? PersonID.None;
            WorkItem.RootWorkItem.State["SelectedPerson"] = next;
            Fire("PersonDeleted", new EventArgs<IPerson>(Person));
            if (home)
            {
                Fire("HomePersonChanged", new EventArgs<IPerson>(next));
            }

            if (next != null)
            {
                Fire("PersonSelected", new EventArgs<Tuple<IPerson, bool>>(Tuple.Create(next, false)));
            }

            WorkItem.Terminate();
        }

        private void Fire(string topic, System.EventArgs e)
        {
            WorkItem.EventTopics[topic].Fire(this, e, WorkItem, PublicationScope.Global);
        }
    }
}
