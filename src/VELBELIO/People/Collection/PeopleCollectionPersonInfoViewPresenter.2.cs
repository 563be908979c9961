using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.SmartClient.Library;
using MyFamily.Shared;
using MyFamily.Shared.Interfaces;
using MyFamily.Shared.Data;
using VELBELIO.Data;
using VELBELIO.Data.Commands.Person;
using VELBELIO.People.PersonHints;
using VELBELIO.Services.Research;
using VELBELIO.Shared;
using VELBELIO.UI.Common;
using InstallerLib;
using Microsoft.Practices.CompositeUI.UIElements;
using VELBELIO.Connectivity;

namespace VELBELIO.People.Collection
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class PeopleCollectionPersonInfoViewPresenter : Presenter<IPeopleCollectionPersonInfoView>
    {
        private IDataService _dbManager;
        private object _commonAncestor;

        #region View Event Publications

        [EventPublication(EventTopicNames.HomePersonChanged, PublicationScope.Global)]
        public event EventHandler<EventArgs<IPerson>> HomePersonChanged;

        [EventPublication(EventTopicNames.PersonInfoCollectionShowHoverPanel, PublicationScope.Global)]
        public event EventHandler<EventArgs<Tuple<IPerson, int, int>>> PersonInfoCollectionShowHoverPanel;

        [EventPublication(EventTopicNames.PersonInfoCollectionHideHoverPanel, PublicationScope.Global)]
        public event EventHandler<EventArgs> PersonInfoCollectionHideHoverPanel;

        [EventPublication(EventTopicNames.PersonInfoCollectionShowFamilyHoverPanel, PublicationScope.Global)]
        public event EventHandler<EventArgs<Tuple<IPerson, int, int>>> PersonInfoCollectionShowFamilyHoverPanel;

        [EventPublication(EventTopicNames.PersonInfoCollectionHideFamilyHoverPanel, PublicationScope.Global)]
        public event EventHandler<EventArgs> PersonInfoCollectionHideFamilyHoverPanel;

        [EventPublication(EventTopicNames.HintSelected, PublicationScope.Global)]
        public event EventHandler<EventArgs<PersonID>> HintSelected;

        [EventPublication(EventTopicNames.FamilySearchHintSelected, PublicationScope.Global)]
        public event EventHandler<EventArgs<PersonID>> FamilySearchHintSelected;

        #endregion

        /// <summary>Returns the common relative found when the relationship to the home person was last calculated.</summary>
        public object CommonAncestor
        {
            get { return _commonAncestor; }
        }
        
        /// <summary>
        ///   Constructor for PeopleCollectionPersonInfoViewPresenter
        /// </summary>
        public PeopleCollectionPersonInfoViewPresenter([ServiceDependency] IDataService dataManager)
        {
            _dbManager = dataManager;
        }
        /// <summary>
        /// Called when view gets set.
        /// </summary>
        protected override void OnViewSet()
        {
            base.OnViewSet();
        }
        private void WorkItem_Activated(object sender, EventArgs e)
        {
            if (SelectedPerson != null)
                View.PersonSelected(SelectedPerson);
            else
            {
                // Reached only when SelectedPerson is null, so this passes whatever root state
                // holds, possibly null, to the view.
                IPerson person = (IPerson)WorkItem.RootWorkItem.State[Statics.SelectedPerson];
                View.PersonSelected(person);                
            }
        }

        /// <summary>
        /// Falls back to the data service's current person when root state holds no selected
        /// person.
        /// </summary>
        public IPerson SelectedPerson
        {
            get
            {
                // ID.Get gives PersonID.None for an empty state entry, which triggers the fallback
                // below.
                PersonID id = ID.Get<PersonID>(WorkItem.RootWorkItem.State[Statics.SelectedPerson]);
                if (id == PersonID.None)
                    id = _dbManager.CurrentPerson;
                return _dbManager.People.Get(id);
            }
        }

        public IPerson HomePerson
        {
            get
            {
                return _dbManager.People.Get(_dbManager.HomePerson);
            }
        }
        #region Event Subscriptions

        /// <summary>
        /// Drops the data service while no database is open. Handlers that use _dbManager will
        /// throw until VelbelioDatabaseOpened sets it again.
        /// </summary>
        [EventSubscription(EventTopicNames.VelbelioDatabaseClosed, ThreadOption.UserInterface)]
        public void OnVelbelioDatabaseClosed(object sender, EventArgs<string> e)
        {
            _dbManager = null;
        }

        [EventSubscription(EventTopicNames.VelbelioDatabaseOpened, ThreadOption.UserInterface)]
        public void OnVelbelioDatabaseOpened(object sender, EventArgs<string> e)
        {
            // The data service is fetched again because the reference was cleared on close.
            _dbManager = WorkItem.Services.Get<IDataService>(true);
        }


        [EventSubscription(EventTopicNames.PersonSubSelected, ThreadOption.UserInterface)]
        public void OnPersonSubSelected(object sender, EventArgs<FamilyInfo> e)
        {
            var person = _dbManager.People.Get(e.Data.FocusPerson.ID);
            if (person != null && WorkItemStatus.Active == WorkItem.Status)
            {
                View.PersonSelected(e.Data.FocusPerson);
            }
        }
        [EventSubscription(EventTopicNames.SyncOnlineChanged, ThreadOption.UserInterface)]
        public void SyncOnlineChanged(object sender, VELBELIO.Shared.EventArgs<VelbelioSyncState> arguments)
        {
            if (Settings.Default.SyncValidateSate == SyncValidateState.SignedOut)
            {
                View.HideAncestryHints();
            }
        }

        [EventSubscription(EventTopicNames.PersonDeleted, ThreadOption.UserInterface)]
        public void OnPersonDeleted(object sender, EventArgs e)
        {
            // The service is looked up fresh instead of using _dbManager, and the panel falls back
            // to the data service's current person once the shown person may be gone.
            IPerson person = WorkItem.Services.Get<IDataService>(true).People.Get(WorkItem.Services.Get<IDataService>(true).CurrentPerson);
            View.PersonSelected(person);
        }

        [EventSubscription(EventTopicNames.GlobalRefresh, ThreadOption.UserInterface)]
        public void OnGlobalRefresh(object sender, EventArgs e)
        {
            IPerson person = (IPerson)WorkItem.RootWorkItem.State[Statics.SelectedPerson];
            View.PersonSelected(person);

        }

        [EventSubscription(EventTopicNames.PersonSelected, ThreadOption.UserInterface)]
        public void OnPersonSelected(object sender, EventArgs<Tuple<IPerson, Boolean>> e)
        {
            if (WorkItemStatus.Active == WorkItem.Status)
            {
                View.PersonSelected(SelectedPerson);
            }
        }

        [EventSubscription(EventTopicNames.HomePersonChanged, ThreadOption.UserInterface)]
        public void HandleHomePersonChanged(object sender, EventArgs<IPerson> e)
        {
            if (WorkItemStatus.Active == WorkItem.Status)
            {
                View.PersonSelected(SelectedPerson);
            }
        }

        [EventSubscription(EventTopicNames.PersonAdded, ThreadOption.UserInterface)]
        public void OnPersonAdded(object sender, EventArgs<IPerson> e)
        {
            IPerson person = e.Data;
            if (WorkItemStatus.Active == WorkItem.Status)
            {
                // A newly added person becomes the global selection so other subscribers reading
                // root state agree with this panel.
                WorkItem.RootWorkItem.State[Statics.SelectedPerson] = person;
                View.PersonSelected(person);
            }
        }

        [EventSubscription(EventTopicNames.PersonFactAdded, ThreadOption.UserInterface)]
        public void OnPersonFactAdded(object sender, EventArgs<IFact> e)
        {
            if (WorkItemStatus.Active == WorkItem.Status)
            {
                if (e.Data.Type.ID.IsBioFact())
                {
                    View.RefreshPersonBioArea();
                }
            }
        }
        [EventSubscription(EventTopicNames.PersonNameChanged, ThreadOption.UserInterface)]
        public void OnPersonNameChanged(object sender, System.EventArgs eventArgs)
        {
            if (WorkItemStatus.Active == WorkItem.Status)
            {
                View.RefreshPersonBioArea();
            }
        }
        [EventSubscription(EventTopicNames.PreferredPersonFactChanged, ThreadOption.UserInterface)]
        public void OnPreferredPersonFactChanged(object sender, EventArgs<Tuple<IPerson, FactTypeID>> e)
        {
            // Turns a preferred-fact change into a plain fact change for that fact, so the same
            // bio-refresh rules apply.
            if(e.Data.Item1 != null)
            {
                IFact pFact = e.Data.Item1.Facts.GetPreferred(e.Data.Item2);
                if(pFact != null)
                {
                    OnPersonFactChanged(sender, new EventArgs<IFact>(pFact));
                }
            }
        }

        [EventSubscription(EventTopicNames.FactChanged, ThreadOption.UserInterface)]
        public void OnPersonFactChanged(object sender, EventArgs<IFact> e)
        {
            if (WorkItemStatus.Active == WorkItem.Status)
            {
                IPerson selectedPerson = (IPerson)WorkItem.RootWorkItem.State[Statics.SelectedPerson];
                IPerson person = selectedPerson != null ? _dbManager.People.Get(selectedPerson.ID) : null;
                // Only facts owned by a person are considered; facts with other owners never
                // refresh the panel.
                if (selectedPerson != null && e.Data is IOwned && (e.Data as IOwned).Owner is IPerson)
                {
                    if (((e.Data as IOwned).Owner as IPerson).ID.Equals(selectedPerson.ID) &&  e.Data.Type.ID.IsBioFact())
                    {
                        View.RefreshPersonBioArea();
                    }
                }
            }
        }

        [EventSubscription(EventTopicNames.PersonFactDeleted, ThreadOption.UserInterface)]
        public void OnPersonFactDeleted(object sender, EventArgs<Tuple<FactData, IFactContainer>> e)
        {
            if (WorkItemStatus.Active == WorkItem.Status)
            {
                IPerson selectedPerson = (IPerson)WorkItem.RootWorkItem.State[Statics.SelectedPerson];
                IPerson person = selectedPerson != null ? _dbManager.People.Get(selectedPerson.ID) : null;
                // Only biography facts with a known container matter. A deleted fact on a
                // relationship refreshes the panel when the selected person is either partner.
                if (selectedPerson != null && e.Data.Item1.Type.ID.IsBioFact() && e.Data.Item2 != null)
                {
                    var fc = e.Data.Item2;
                    if (fc is IPerson && person != null)
                    {
                        if (person.ID.Equals((fc as IPerson).ID))
                        {
                            View.RefreshPersonBioArea();
                            return;
                        }
                    }
                    else if (fc is IRelationship && person != null)
                    {
                        bool noMatch = false;
                        var rel = (IRelationship)(fc as IRelationship);
                        // Primary and Secondary can each be null, so both are checked before their
                        // IDs are compared.
                        if ((fc as IRelationship).Primary != null)
                        {
                            if (person.ID.Equals((fc as IRelationship).Primary.ID))
                            {
                                noMatch = true;
                                View.RefreshPersonBioArea();
                            }
                        }

                        if (rel.Secondary != null && !noMatch)
                        {
                            if (person.ID.Equals((fc as IRelationship).Secondary.ID))
                            {
                                noMatch = true;
                                View.RefreshPersonBioArea();
                            }
                        }
                    }
                }
            }

        }

        [EventSubscription(EventTopicNames.RelationshipNatureChanged, ThreadOption.UserInterface)]
        public void OnRelationshipNatureChanged(object sender, EventArgs<IPerson> e)
        {
            View.UpdateRelationship(this.GetRelationship());
        }

        [EventSubscription("Relationship_Updated", ThreadOption.UserInterface)]
        public void HandleRelationshipUpdated(object sender, EventArgs<IRelationship> e)
        {
            this.SetRelationship();
        }

        /// <summary>
        /// Recalculates the kinship text between the home person and the person held in root state,
        /// and updates CommonAncestor as a side effect.
        /// </summary>
        public string GetRelationship()
        {
            string relationshipName;
            IPerson homePerson = _dbManager.People.Get(_dbManager.HomePerson);
            IPerson selectedPerson = (IPerson)WorkItem.RootWorkItem.State[Statics.SelectedPerson];
            // Cleared first so CommonAncestor never holds a relative from an earlier calculation
            // when this run takes the starter-edition branch, finds no person, or throws.
            _commonAncestor = null;
            // Starter edition in a non-English language shows the person's "ls" formatted name
            // instead of a calculated kinship.
            if(RegistryManager.IsStarterEdition && !Utils.CurrentLangIsEnglish("en")) 
            {
                if (selectedPerson != null)
                {
                    relationshipName = selectedPerson.ToString("ls");
                }
                else
                {
                    relationshipName = GlobalStrings.NoRelationship;
                }
            }
            else
            {
                relationshipName = GlobalStrings.NoRelationship;

                if (homePerson != null && selectedPerson != null)
                {
                    // Any failure in the kinship calculation is swallowed, so the panel falls back
                    // to "no relationship" and a null or partly set common ancestor.
                    try
                    {
                        // Names shorter than 26 characters put the home person's name on its own
                        // line under the kinship text; longer names stay on the same line after a
                        // space.
                        string newLine = homePerson.Name.ToString().Length < 26 ? " \n" : " ";
                        // Kinship is only reachable through the concrete DataManager type, so the
                        // data service must be a DataManager here or the cast throws and the catch
                        // hides it.
                        var k = ((DataManager)_dbManager).Kinship.CalculateKinship(homePerson.ID, selectedPerson.ID);
                        if (k != null)
                        {
                            // Role "I" means the selected person is the home person, so the panel
                            // shows the home person label. An empty Role leaves the "no
                            // relationship" text in place.
                            if (k.Role == "I")
                            {
                                relationshipName = GlobalStrings.HomePerson;
                            }
                            else if (k.Role != "")
                            {
                                relationshipName = string.Format(GlobalStrings.FamilyMemberRelationship, k.ToString().ToProper(), newLine, homePerson.Name);
                            }
                            // The common relative is still stored when Role is empty, so
                            // CommonAncestor can be set while the label reads "no relationship".
                            _commonAncestor = ((DataManager)_dbManager).Kinship.GetCommonRelative(k);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return relationshipName;
        }

        /// <summary>
        /// Needs a selected person in root state; a null entry throws when its ID is read.
        /// </summary>
        internal void SetRelationship()
        {
            PersonID homePersonID = _dbManager.HomePerson;
            IPerson selectedPerson = (IPerson)WorkItem.RootWorkItem.State[Statics.SelectedPerson];
            // When the selected person is the home person, the kinship calculation is skipped and
            // the home person label is used directly.
            if (homePersonID == selectedPerson.ID)
            {
                _commonAncestor = null;
                if (RegistryManager.IsStarterEdition && !Utils.CurrentLangIsEnglish("en")) 
                { 
                    string homePerson = selectedPerson.ToString("ls");
                    homePerson = homePerson + "\n" + GlobalStrings.HomePerson;
                    View.UpdateRelationship(homePerson);
                    return;
                }
                View.UpdateRelationship(GlobalStrings.HomePerson);
            }
            else
            {
                View.UpdateRelationship(this.GetRelationship());
            }
        }

        internal void SetHomePerson()
        {
            // The active work item is captured before the dialog runs so it can be activated again
            // afterwards; running the find-person dialog moves activation to the dialog's work
            // item.
            WorkItem currentWorkItem = ((WorkItemActivationService)WorkItem.Services.Get<IWorkItemActivationService>()).ActiveWorkItem;

            var workItem = WorkItem.WorkItems.AddNew<ControlledWorkItem<FindPersonDialogController>>();
            var homePerson = _dbManager.People.Get(_dbManager.HomePerson);
            workItem.Controller.Person = homePerson;
            workItem.Run();
            currentWorkItem.Activate();
            // The home person only changes when the dialog returned someone other than the current
            // home person. Cancelling or picking the same person leaves it unchanged.
            if (workItem.Controller.Person != null && homePerson.ID != workItem.Controller.Person.ID)
            {
                SetHomePerson(workItem.Controller.Person);
            }
        }

        internal void SetHomePerson( IPerson person )
        {
            // The command object wraps the change and is disposed after the event is raised, so
            // subscribers see the new home person while the command is still active.
            using (new CommandSetHomePerson(person.ID, _dbManager))
            {
                _dbManager.SetHomePerson(person.ID);
                HomePersonChanged.Raise(this, new EventArgs<IPerson>(person));
            }            
        }

        #endregion

        internal void AddMedia()
        {
            if (SelectedPerson != null)
            {
                // VolatileState scopes the state entries set inside this block to the command call
                // below.
                using (new VolatileState(WorkItem.State))
                {
                    WorkItem.State[Statics.SelectedMediaContainer] = SelectedPerson as IMediaContainer;
                    WorkItem.Commands["MediaNewMedia"].Execute();
                }
            }
        }

        internal void LinkMedia()
        {
            if( SelectedPerson != null )
            {
                using (new VolatileState( WorkItem.State ))
                {
                    // The selection is cleared before the find command runs, so a non-empty list
                    // afterwards can only be the user's new choice.
                    WorkItem.State[Statics.SelectedMedia] = null;                               // nothing selected
                    WorkItem.State[Statics.SelectedPerson] = SelectedPerson;                    // for current person
                    // Restricts the chooser to images because the choice becomes the person's
                    // photo.
                    WorkItem.State[Statics.MediaImagesOnly] = true;
                    WorkItem.Commands["MediaFindMedia"].Execute();                               // Choose medium
                    {
                        var media = WorkItem.State[Statics.SelectedMedia] as System.Collections.Generic.IList<IMedia>;    // did they choose one?
                        if( media != null && media.Count > 0 )
                        {
                            // Only the first chosen medium is used when several are returned.
                            SelectedPerson.Photo = media[0];
                            UpdatePersonBio();
                        }
                    }
                }
            }
        }

        internal void ViewImage()
        {
            if( SelectedPerson != null
            &&  SelectedPerson.Photo != null )
            {
                using (new VolatileState( WorkItem.State ))
                {
                    WorkItem.State[Statics.SelectedMedia] = SelectedPerson.Photo;
                    WorkItem.Commands["MediaViewDetails"].Execute();
                }
            }
        }

        [EventSubscription(EventTopicNames.MediaChanged, ThreadOption.UserInterface)]
        public void OnMediaChanged(object sender, EventArgs<Tuple<MediaEventArgs,bool>> e)
        {
            UpdatePersonBio();
        }

        [EventSubscription(EventTopicNames.ProgramSettingsChanged, ThreadOption.UserInterface)]
        public void OnProgramSettingsChanged(object sender, EventArgs<ProgramSettingsInfoChanged.SettingsChanged> e)
        {
            View.PreferencesChanged(e.Data);
        }

        [EventSubscription(EventTopicNames.ConnectivityChanged, ThreadOption.UserInterface)]
        public void OnConnectivityChanged(object sender, ConnectionStateChangedEventArgs e)
        {
            if (e.CurrentState == ConnectionState.Online)
            {
                View.SetConnectionState(true);
            }
            else
            {
                View.SetConnectionState(false);
            }
        }

        [EventSubscription(EventTopicNames.FamilySearchStatusUpdated, ThreadOption.UserInterface)]
        public void OnFamilySearchSatusUpdated(object sender, EventArgs<IFamilySearchPerson> e)
        {
            // Ignores status updates for anyone but the selected person, and for data that is not
            // an IPerson.
            if (!(e.Data is IPerson && SelectedPerson.ID == ((IPerson)e.Data).ID))
                return;
            View.RefreshPersonBioArea();
        }
        private void UpdatePersonBio()
        {
            if (WorkItemStatus.Active == WorkItem.Status)
            {
                View.RefreshPersonBioArea();
            }
        }

        internal ConnectionState CheckConnectionStatus()
        {
            IConnectionManager connectionManager = WorkItem.Services.Get<IConnectionManager>();

            if (connectionManager != null)
            {
                return connectionManager.ConnectionState;
            }
            // -1 is not a named ConnectionState. Callers get it when no connection manager is
            // registered.
            return (ConnectionState)(-1);
        }

        /// <summary>
        /// Both searches start without waiting for each other, and each result reaches the view
        /// independently.
        /// </summary>
        internal void CheckForSearchResults( IPerson person )
        {
            CheckForAncestryHints(person);
            CheckForFamilySearchHints(person);
        }

        /// <summary>
        /// This is async void, so exceptions from the hint search are not returned to the caller. A
        /// null hint means nothing is shown.
        /// </summary>
        internal async void CheckForAncestryHints( IPerson person )
        {
            Hint hint = await WorkItem.Services.Get<AncestryPersonHintsManager>().SearchForHintsAsync( person, _dbManager );
            if( hint == null )
                return;

            // The view is given the person the search ran for, which may no longer be the selected
            // person when the result arrives.
            View.ShowHints( person, hint.RecordCount, hint.TreeCount );        
        }

        internal async void CheckForFamilySearchHints(IPerson person)
        {
            Hint hint = await WorkItem.Services.Get<FamilySearchPersonHintsManager>().SearchForHintsAsync(person, _dbManager);
            if (hint == null)
                return;

            View.ShowFamilySearchHints(person, hint.RecordCount, hint.TreeCount);        
        }

        internal void ShowHoverPanel( IPerson _selectedPerson, int _treesCount, int _recordsCount )
        {
            // The hint control is used as the event sender so subscribers can position the hover
            // panel next to it.
            var invoker = View.GetAncestryHintsInvoker();

            PersonInfoCollectionShowHoverPanel.Raise(invoker, new EventArgs<Tuple<IPerson, int, int>>(new Tuple<IPerson, int, int>( _selectedPerson, _treesCount, _recordsCount ) ) );
        }

        internal void HideHoverPanel( System.EventArgs args )
        {
            PersonInfoCollectionHideHoverPanel.Raise(this, args );
        }

        internal void ShowFamilyHoverPanel( IPerson _selectedPerson, int _treesCount, int _recordsCount )
        {
            var invoker = View.GetFamilySearchHintsInvoker();

            PersonInfoCollectionShowFamilyHoverPanel.Raise(invoker, new EventArgs<Tuple<IPerson, int, int>>(new Tuple<IPerson, int, int>(_selectedPerson, _treesCount, _recordsCount)));
        }

        internal void HideFamilyHoverPanel( System.EventArgs args )
        {
            PersonInfoCollectionHideFamilyHoverPanel.Raise(this, args);
        }

        internal void SelectHint( PersonID id )
        {
            HintSelected.Raise(this, new EventArgs<PersonID>(id));
        }

        internal void SelectFamilySearchHint(PersonID id)
        {
            FamilySearchHintSelected.Raise(this, new EventArgs<PersonID>(id));
        }

        internal bool IsReadOnly()
        {
            return _dbManager.IsReadOnly;
        }

        /// <summary>
        ///   The OnBuiltUp method is called when the controller is built-up,
        ///   in other words when it was fully constructed.
        /// </summary>
        /// <remarks>
        ///   When the controller is built by the WorkItem, it is initialized with 
        ///   the services it requested on its contructor through the 
        ///   <see cref="ServiceDependencyAttribute"/> attribute, and any other
        ///   object it requested through a property that was decorated with the
        ///   <see cref="CreateNewAttribute"/>.
        /// </remarks>
        public override void OnBuiltUp(string id)
        {
            // Activation is subscribed here and removed in OnTearingDown, so the panel refreshes
            // each time its work item is reactivated.
            WorkItem.Activated += WorkItem_Activated;
        }

        /// <summary>
        ///   The OnTearingDown method is called when the controller is tearing down,
        ///   in other words when it was about to removed from its parent's <see cref="WorkItemCollection"/>.
        /// </summary>
        public override void OnTearingDown()
        {
            this.WorkItem.Activated -= WorkItem_Activated;
        }


    }
}
