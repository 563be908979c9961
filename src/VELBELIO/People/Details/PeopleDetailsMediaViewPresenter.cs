/*
 * Loads a person's media into one MediaTabView when a person is selected, a family member is
 * sub-selected, a global refresh is broadcast or the work item is activated. Every path ends in
 * InitializeMediaList. It stores the person but pushes it to the tab view only while the work item
 * is active and the view is the active bottom tab. Selection events fetch the person from the data
 * service by ID, while refresh and activation read the "SelectedPerson" entry of the root work
 * item's state. OnBuiltUp attaches the activation handler, and OnTearingDown removes it.
 */
using System;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.UIElements;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.SmartClient.Library;
using TaldaTor.Shared;
using VELBELIO.Media.Views;
using TaldaTor.Shared.Interfaces;
using TaldaTor.Shared.Data;
using VELBELIO.Media.Controllers;
using VELBELIO.Shared;

namespace VELBELIO.People.Details
{
    // Presents information on media for a person
    // it reacts to the events "PersonSelected", "PersonSubSelected" and "GlobalRefresh"
    
    public class PeopleDetailsMediaViewPresenter : Presenter<IPeopleDetailsMediaView>
    {
        #region Private Fields

        /// <summary>
        /// Filled lazily by the MediaTabView getter; InitializeMediaList reads this field directly,
        /// relying on the view's Presenter setter having called the getter.
        /// </summary>
        private MediaTabView mediaTabView;

        /// <summary>
        /// Set on every InitializeMediaList call, even when nothing is displayed.
        /// </summary>
        private IPerson currentPerson;

        #endregion

        #region Properties

        [ServiceDependency]
        public IDataService DataService { get; set; }

        public MediaTabView MediaTabView
        {
            get
            {
                // Created once under a fixed item key; later gets return the same instance.
                if (this.mediaTabView == null)
                {
                    this.mediaTabView =
                        this.WorkItem.Items.AddNew<MediaTabView>("PeopleDetailsMediaViewPresenter.MediaTabView");
                }
                // Titles and menu flags are reapplied on every get, not only on creation.
                this.mediaTabView.NoMediaTitle = string.Format(
                    GlobalStrings.TabMediaToolTip, GlobalStrings.Person, GlobalStrings.TabMediaAll);
                this.mediaTabView.NoMediaText = GlobalStrings.AddPersonMediaDirections;

                this.mediaTabView.ToolstripMenuOptions = ToolstripOptions.EditMediaFile
                                                         | ToolstripOptions.RotateMediaFile
                                                         | ToolstripOptions.ImportMediaMenu
                                                         | ToolstripOptions.UnlinkMedia
                                                         | ToolstripOptions.LinkExistingMedia
                                                         | ToolstripOptions.EditFileDetails
                                                         | ToolstripOptions.NoClearFind;
                this.mediaTabView.ContextMenuOptions = MenuOptions.EditMediaFile
                                                       | MenuOptions.RotateMediaFile
                                                       | MenuOptions.UnlinkMedia
                                                       | MenuOptions.LinkExistingMedia
                                                       | MenuOptions.EditFileDetails
                                                       | MenuOptions.ImportMedia
                                                       | MenuOptions.PubPrivSubAndFamily
                                                       | MenuOptions.CaseSensitiveSearch;
                return this.mediaTabView;
            }
        }

        #endregion

        #region Overridden methods

        public override void OnBuiltUp(string viewId)
        {
            this.WorkItem.Activated += this.WorkItem_Activated;
        }

        public override void OnTearingDown()
        {
            this.WorkItem.Activated -= this.WorkItem_Activated;
        }

        #endregion

        #region Event Handlers

        [EventSubscription("PersonSelected", ThreadOption.UserInterface)]
        public void OnPersonSelected(object sender, EventArgs<Tuple<IPerson, bool>> args)
        {
            // The event's person supplies only the ID; the displayed object is the data service's
            // copy, and a null lookup result displays nothing.
            this.InitializeMediaList(this.DataService.People.Get((int)args.Data.Item1.ID));
        }

        [EventSubscription("PersonSubSelected", ThreadOption.UserInterface)]
        public void OnPersonSubSelected(object sender, EventArgs<FamilyInfo> args)
        {
            this.InitializeMediaList(this.DataService.People.Get(args.Data.FocusPerson.ID));
        }

        [EventSubscription("GlobalRefresh", ThreadOption.UserInterface)]
        public void OnGlobalRefresh(object sender, EventArgs args)
        {
            // A refresh raised by PrivatizeMediaController or MediaViewerDialogController keeps
            // the current media selection; any other sender, including null, clears it.
            var clearSelection = !(sender is PrivatizeMediaController) && !(sender is MediaViewerDialogController);

            // A missing state entry, or one that is not an IPerson, becomes null, so nothing is
            // shown.
            this.InitializeMediaList(
                this.WorkItem.RootWorkItem.State["SelectedPerson"] as IPerson, clearSelection);
        }

        #endregion

        /// <summary>
        /// Shows the media of the person when the view is active.
        /// </summary>
        /// <param name="person">The person.</param>
        internal void InitializeMediaList(IPerson person, bool clearSelection = false)
        {
            this.currentPerson = person;
            // When inactive, the person is only remembered; WorkItem_Activated later reloads from
            // the shared state.
            if (this.WorkItem.Status == WorkItemStatus.Active && this.View.IsViewActive)
            {
                if (person != null)
                {
                    // The person is passed as an IMediaContainer, and the last argument is always
                    // false from this call.
                    this.mediaTabView.DisplayMedia(person as IMediaContainer, clearSelection, false);
                }
            }
        }

        #region Event Handlers

        void WorkItem_Activated(object sender, EventArgs args)
        {
            // Activation always clears the selection, unlike a refresh from the two media
            // controllers.
            this.InitializeMediaList(this.WorkItem.RootWorkItem.State["SelectedPerson"] as IPerson, true);
        }

        #endregion
    }
}
