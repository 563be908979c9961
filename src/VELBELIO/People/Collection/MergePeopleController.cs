using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.SmartClient.Library;
using VELBELIO.Data;
using VELBELIO.Shared;
using VELBELIO.Shared.Commands;

namespace VELBELIO.People.Collection
{
    /// <summary>
    /// People > Merge People: the selected person (Destination) takes in a second person (the
    /// source) picked in the find-person dialog, which refuses the destination itself. The merge
    /// dialog shows both people's facts; OK moves the source's facts as chosen, their relationships
    /// and media onto the destination and removes the source, as one undoable change, publishing
    /// PersonDeleted for the source and GlobalRefresh. Cancel changes nothing.
    /// </summary>
    public class MergePeopleController : WorkItemController
    {
        public IPerson Destination { get; set; }

        public override void Run()
        {
            IPerson source = PickSource();
            if (source != null)
            {
                MergePeopleDialog dialog = WorkItem.Items.AddNew<MergePeopleDialog>();
                dialog.ShowPeople(Destination, source);
                WorkItem.Workspaces["ModalWindows"].Show(dialog);
                if (dialog.DialogResult == DialogResult.OK)
                {
                    Merge(source, dialog.Actions);
                }
            }
            WorkItem.Terminate();
        }

        /// <summary>The find-person dialog; OK on the destination itself is refused, and the dialog stays open.</summary>
        private IPerson PickSource()
        {
            FindPersonDialog dialog = WorkItem.Items.AddNew<FindPersonDialog>();
            dialog.PersonList.People = PersonListControl.Sort(WorkItem.Services.Get<IDataService>(true).People, PersonSortOrder.FamilyName);
            dialog.FormClosing += (sender, e) =>
            {
                if (dialog.DialogResult == DialogResult.OK && dialog.PersonList.SelectedPerson == Destination)
                {
                    MessageBox.Show(dialog, GlobalStrings.MergeWithSelf, GlobalStrings.MergePeople);
                    e.Cancel = true;
                }
            };
            WorkItem.Workspaces["ModalWindows"].Show(dialog);
            IPerson source = dialog.DialogResult == DialogResult.OK ? dialog.PersonList.SelectedPerson : null;
            return source == Destination ? null : source;
        }

        /// <summary>
        /// Each fact of the source goes to the destination: Replace takes the place of the
        /// destination's fact of its type, Primary becomes the preferred one beside it, Alternate
        /// (and a fact of a type the destination lacks) is added after it.
        /// </summary>
        private void Merge(IPerson source, IDictionary<IFact, MergeAction> actions)
        {
            IDataService data = WorkItem.Services.Get<IDataService>(true);
            VelbelioFactManager facts = (VelbelioFactManager)data.Facts;
            Dictionary<IFact, IFact> kept = source.Facts.ToDictionary(f => f, f => Destination.Facts.GetPreferred(f.Type.ID));
            using (new CommandBoundary("Merge people"))
            {
                foreach (IFact fact in kept.Keys)
                {
                    MergeAction action;
                    if (!actions.TryGetValue(fact, out action) || kept[fact] == null)
                    {
                        action = MergeAction.Alternate;
                    }

                    facts.Move(fact, Destination);
                    if (action != MergeAction.Alternate)
                    {
                        facts.SetPreferred(fact);
                    }

                    if (action == MergeAction.Replace)
                    {
                        facts.Delete(kept[fact]);
                    }
                }
                ICollection<IMedia> media = ((IMediaContainer)source).Media;
                MoveAll(media, ((IMediaContainer)Destination).Media, m => media.Remove(m));
                INoteCollection notes = ((INoteContainer)source).Notes;
                MoveAll(notes, ((INoteContainer)Destination).Notes, notes.Delete);
                ICollection<IWebLink> links = ((IWebLinkContainer)source).WebLinks;
                MoveAll(links, ((IWebLinkContainer)Destination).WebLinks, l => links.Remove(l));
                if (Destination.Photo == null && source.Photo != null)
                {
                    Destination.Photo = source.Photo;
                }

                if (data.HomePerson == source.ID)
                {
                    data.SetHomePerson(Destination.ID);
                }

                data.People.MoveRelationships(source, Destination);
                data.People.Delete(source);
            }
            data.CurrentPerson = Destination.ID;
            WorkItem.RootWorkItem.State["SelectedPerson"] = Destination;
            Fire("PersonDeleted", new EventArgs<IPerson>(source));
            Fire("GlobalRefresh", System.EventArgs.Empty);
            Fire("PersonSelected", new EventArgs<Tuple<IPerson, bool>>(Tuple.Create(Destination, false)));
        }

        /// <summary>Moves the items of one of the source's collections to the destination's, each once.</summary>
        private static void MoveAll<T>(ICollection<T> from, ICollection<T> to, Action<T> remove)
        {
            foreach (T item in from.ToList())
            {
                remove(item);
                if (!to.Contains(item))
                {
                    to.Add(item);
                }
            }
        }

        private void Fire(string topic, System.EventArgs e)
        {
            WorkItem.EventTopics[topic].Fire(this, e, WorkItem, PublicationScope.Global);
        }
    }
}
