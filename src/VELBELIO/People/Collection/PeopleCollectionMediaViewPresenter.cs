/*
 * Keeps a media tab in step with the person selected elsewhere in the application. Person
 * selection, sub-selection, global refresh and work item activation all funnel into
 * InitializeMediaList, which records the current person and preferred relationship and draws media
 * only while the work item and its view are active. The selected person is shared with other parts
 * through the root work item's SelectedPerson state entry. The tab view is built lazily for the
 * view to host.
 */
using System;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.SmartClient.Library;
using MyFamily.Shared;
using MyFamily.Shared.Data;
using MyFamily.Shared.Interfaces;
using VELBELIO.Media.Views;
using VELBELIO.Shared;

namespace VELBELIO.People.Collection
{
    public class PeopleCollectionMediaViewPresenter : Presenter<IPeopleCollectionMediaView>
    {
        private MediaTabView mediaView;
        private IDataService dataService;
        private IPerson currentPerson;
        private IRelationship currentRelationship;

        /// <summary>
        /// Created once in the work item under a fixed key, then reconfigured on every read: single
        /// selection, all media, usage entries, empty-list texts, and the toolbar and context menu
        /// options combined as flags.
        /// </summary>
        public MediaTabView TabView
        {
            get
            {
                if (mediaView == null)
                {
                    mediaView = WorkItem.Items.AddNew<MediaTabView>("PeopleCollectionMediaViewPresenter.MediaTabView");
                }

                mediaView.AllowMultipleSelect = false;
                mediaView.GetAllMedia = true;
                mediaView.ShowUsageInsteadOfUnlink = true;
                mediaView.NoMediaTitle = string.Format(GlobalStrings.TabMediaToolTip, GlobalStrings.Person
                                                     , GlobalStrings.TabMediaAll);
                mediaView.NoMediaText = GlobalStrings.AddPersonMediaDirections;
                mediaView.ToolstripMenuOptions = ToolstripOptions.Delete | ToolstripOptions.Sep
                                               | ToolstripOptions.Add | ToolstripOptions.Edit | ToolstripOptions.Sort | ToolstripOptions.Sep
                                               | ToolstripOptions.Camera | ToolstripOptions.Minus | ToolstripOptions.PlusPlus;

                mediaView.ContextMenuOptions = MenuOptions.Unlink | MenuOptions.UsedIn | MenuOptions.Sep |
                                                   MenuOptions.Print | MenuOptions.Rotate | MenuOptions.Texts | MenuOptions.EditMedia |
                                                   MenuOptions.Reformat | MenuOptions.Sep | MenuOptions.ReUse | MenuOptions.Find | MenuOptions.BringIntoView;

                return mediaView;
            }
        }

        /// <summary>
        /// The injected data service is used to reload people by ID.
        /// </summary>
        public PeopleCollectionMediaViewPresenter([ServiceDependency] IDataService service)
        {
            dataService = service;
        }

        /// <summary>
        /// Subscribing on build-up and unsubscribing on teardown stops the work item from calling a
        /// torn-down presenter.
        /// </summary>
        public override void OnBuiltUp(string viewId)
        {
            WorkItem.Activated += WorkItem_Activated;
        }

        public override void OnTearingDown()
        {
            WorkItem.Activated -= WorkItem_Activated;
        }

        #region Handlers

        // display media for currently selected person
        protected override void OnViewSet()
        {
            base.OnViewSet();
            var person = (IPerson)WorkItem.RootWorkItem.State["SelectedPerson"];
            if (person == null)
            {
                return;
            }
            // Re-reads the person by ID from the data service and routes through OnPersonSelected
            // without forcing, so the list is built when the view is first set.
            var p = dataService.People.Get(person.ID);
            OnPersonSelected(this, new EventArgs<Tuple<IPerson, bool>>(new Tuple<IPerson, bool>(p, false)));
        }

        [EventSubscription("PersonSelected", ThreadOption.UserInterface)]
        public void OnPersonSelected(object sender, EventArgs<Tuple<IPerson, bool>> args)
        {
            var person = dataService.People.Get(args.Data.Item1.ID);
            if (person != null)
            {
                // Refreshes only for a different person or when the event's flag forces it;
                // repeating the same selection does nothing.
                if (currentPerson == null || !currentPerson.Equals(person) || args.Data.Item2)
                {
                    currentPerson = person;
                    currentRelationship = currentPerson?.GetPreferredRelationship();
                    InitializeMediaList(person);
                }
            }
        }

        [EventSubscription("PersonSubSelected", ThreadOption.UserInterface)]
        public void OnPersonSubSelected(object sender, EventArgs<MyFamily.Shared.FamilyInfo> args)
        {
            var person = dataService.People.Get(args.Data.FocusPerson.ID);
            if (person != null && args.Data != null)
            {
                // Reloads when either the relationship or the focus person differs from the one
                // shown.
                if (currentRelationship == null || !currentRelationship.Equals(args.Data.Union)
                    || currentPerson == null || !currentPerson.Equals(args.Data.FocusPerson))
                {
                    currentPerson = args.Data.FocusPerson;
                    currentRelationship = args.Data.Union;
                    InitializeMediaList(person);
                }
            }
        }

        [EventSubscription("GlobalRefresh", ThreadOption.UserInterface)]
        public void OnGlobalRefresh(object sender, EventArgs args)
        {
            // refresh the existing person/relationship
            currentPerson = (IPerson)WorkItem.RootWorkItem.State["SelectedPerson"];
            currentRelationship = currentPerson?.GetPreferredRelationship();
            // Unlike the selection handlers, this takes the state value as is, so a null selection
            // clears the current person.
            InitializeMediaList(currentPerson);
        }

        internal void InitializeMediaList(IPerson person)
        {
            currentPerson = person;
            currentRelationship = null;

            if (person != null)
            {
                currentRelationship = person.GetPreferredRelationship();

                // Display needs mediaView, which only TabView assigns; while hidden the person is
                // only recorded, and WorkItem_Activated draws it later.
                if (WorkItem.Status == WorkItemStatus.Active && View.IsViewActive)
                {
                    mediaView.DisplayMedia(person as IMediaContainer, true, true);
                }
                
            }
        }

        private void WorkItem_Activated(object sender, EventArgs args)
        {
            // Shows the state's person once the work item becomes active, covering changes
            // recorded while inactive; a value that is not a person becomes null.
            InitializeMediaList(WorkItem.RootWorkItem.State["SelectedPerson"] as IPerson);
        }
        #endregion Handlers
    }
}
