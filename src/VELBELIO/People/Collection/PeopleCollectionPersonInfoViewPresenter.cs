/*
 * Keeps a person info view in step with the selected person, the home person and the open database
 * by reacting to event broker topics and by publishing hover-panel, hint-selection and home-person
 * events. The selected person is read from the root work item's "SelectedPerson" state entry,
 * falling back to the data service's current person. Redraws go through SelectPersonInView, which
 * uses _lastSelectedPersonId to skip a person already shown. Relationship text is computed by
 * GetRelationship or GetRelationshipAsync, which also set _commonAncestor; _lastCancelToken lets a
 * newer computation cancel an older one. OnBuiltUp attaches the activation and hint-service
 * handlers and OnTearingDown detaches them.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using VELBELIO.Connectivity;
using VELBELIO.Data;
using VELBELIO.Data.Commands.CommandCreators;
using VELBELIO.Data.Commands.Person;
using VELBELIO.Shared;
using VELBELIO.Shared.Services;
using VELBELIO.UI;
using VELBELIO.UI.Common;
using VELBELIO.UI.Popups;
using InstallerLib;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.SmartClient.Library;
using MyFamily.Shared;
using MyFamily.Shared.Data;
using MyFamily.Shared.Interfaces;

namespace VELBELIO.People.Collection
{
	public class PeopleCollectionPersonInfoViewPresenter : Presenter<IPeopleCollectionPersonInfoView>
	{
		/// <summary>
		/// Set to null when the database closes and fetched again when it opens; SelectedPerson and
		/// HomePerson return null while it is null or disposed.
		/// </summary>
		private IDataService _dbManager;
		/// <summary>
		/// Reset to null at the start of every relationship computation and set only when a kinship
		/// is found, so CommonAncestor reflects the most recent computation.
		/// </summary>
		private object _commonAncestor;
		
		public object CommonAncestor => _commonAncestor;

		public PeopleCollectionPersonInfoViewPresenter([ServiceDependency] IDataService dataManager)
		{
			_dbManager = dataManager;
		}


		#region View workarounds

		protected override void OnViewSet()
		{
			base.OnViewSet();
		}

		#endregion

		#region WorkItem event handers

		private void WorkItem_Activated(object sender, EventArgs e)
		{
			// Changes made while the layout was inactive were not drawn, so the person is redrawn.
			_lastSelectedPersonId = null;
			if (SelectedPerson != null)
			{
				SelectPersonInView(SelectedPerson);
			}
			else
			{
				// If this entry is also null, SelectPersonInView compares null with the
				// just-cleared id, finds them equal and leaves the view untouched.
				var person = (IPerson)WorkItem.RootWorkItem.State["SelectedPerson"];
				SelectPersonInView(person);
			}
		}
		#endregion

		#region Properties

		/// <summary>
		/// Turns the state entry into a PersonID; if that gives PersonID.None, the data service's
		/// current person is used instead, and the person is then fetched from People by that ID.
		/// </summary>
		public IPerson SelectedPerson
		{
			get
			{
				if (_dbManager?.IsDisposed ?? true) return null;

				PersonID id = ID.Get<PersonID>(WorkItem.RootWorkItem.State["SelectedPerson"]);
				if (id == PersonID.None)
				{
					id = _dbManager.CurrentPerson;
				}

				return _dbManager.People.Get(id);
			}
		}

		public IPerson HomePerson
		{
			get
			{
				if (_dbManager?.IsDisposed ?? true) return null;

				return _dbManager.People.Get(_dbManager.HomePerson);
			}
		}
		/// <summary>
		/// Taken from the work item's services in OnBuiltUp and cleared in OnTearingDown; null when
		/// no hint service is registered.
		/// </summary>
		public IHintService HintService { get; private set; }

		#endregion

		#region Published Events

		/// <summary>
		/// This presenter also subscribes to this topic in HandleHomePersonChanged, so its own
		/// SetHomePerson call reaches that handler.
		/// </summary>
		[EventPublication("HomePersonChanged")]
		public event EventHandler<EventArgs<IPerson>> HomePersonChanged;

		/// <summary>
		/// The tuple holds the person, a trees count, a records count and the provider; the sender
		/// is the view's hint invoker for that provider, not the presenter.
		/// </summary>
		[EventPublication("PersonInfoCollectionShowHoverPanel")]
		public event EventHandler<EventArgs<Tuple<IPerson, int, int, HintProvider>>> PersonInfoCollectionShowHoverPanel;

		[EventPublication("PersonInfoCollectionHideHoverPanel")]
		public event EventHandler<EventArgs> PersonInfoCollectionHideHoverPanel;

		/// <summary>
		/// The last tuple item is a nullable historical-records count passed through from
		/// ShowFamilyHoverPanel.
		/// </summary>
		[EventPublication("PersonInfoCollectionShowFamilyHoverPanel")]
		public event EventHandler<EventArgs<Tuple<IPerson, int, int, int?>>> PersonInfoCollectionShowFamilyHoverPanel;

		[EventPublication("PersonInfoCollectionHideFamilyHoverPanel")]
		public event EventHandler<EventArgs> PersonInfoCollectionHideFamilyHoverPanel;

		/// <summary>
		/// SelectHint raises one of these three events according to the hint provider.
		/// </summary>
		[EventPublication("HintSelected")]
		public event EventHandler<EventArgs<PersonID>> HintSelected;

		[EventPublication("FamilySearchHintSelected")]
		public event EventHandler<EventArgs<PersonID>> FamilySearchHintSelected;

		[EventPublication("FindmypastHintSelected")]
		public event EventHandler<EventArgs<PersonID>> FindmypastHintSelected;
		#endregion

		#region Subscribed Events

		[EventSubscription("VelbelioDatabaseClosed", ThreadOption.UserInterface)]
		public void OnVelbelioDatabaseClosed(object sender, EventArgs<string> e)
		{
			_dbManager = null;
		}

		[EventSubscription("VelbelioDatabaseOpened", ThreadOption.UserInterface)]
		public void OnVelbelioDatabaseOpened(object sender, EventArgs<string> e)
		{
			// Passing true asks the service collection to treat a missing IDataService as an error
			// instead of returning null.
			_dbManager = WorkItem.Services.Get<IDataService>(true);
		}

		[EventSubscription("PersonSubSelected", ThreadOption.UserInterface)]
		public void OnPersonSubSelected(object sender, EventArgs<FamilyInfo> e)
		{
			// Selections that arrive while the work item is inactive are dropped here;
			// WorkItem_Activated redraws the selection when the item becomes active again.
			if (_dbManager.People.Get(e.Data.FocusPerson.ID) != null && WorkItemStatus.Active == WorkItem.Status)
			{
				// Don't set the person if this person does not exist in the database.  
				// If a pending person is removed from the database, it may not be removed by the tree viewer.
				// This would cause a bunch of problems, and instead we simply drop these incomming requests.
				SelectPersonInView(e.Data.FocusPerson);
			}
		}

		[EventSubscription("PersonMatchChanged", ThreadOption.UserInterface)]
		public void OnPesonMatchChanged(object sender, EventArgs<Tuple<PersonID, string>> args)
		{
			// Only the FamilySearch hint is checked again, because the payload concerns a person
			// match.
			if (args?.Data == null) return;

			View.RefreshPersonBioArea();
			View.CheckHint(HintProvider.FamilySearch);
		}

		[EventSubscription("PersonDeleted", ThreadOption.UserInterface)]
		public void OnPersonDeleted(object sender, EventArgs e)
		{
			// After a deletion, the data service's current person is shown. It is looked up
			// through the service collection rather than _dbManager.
			var person = WorkItem.Services.Get<IDataService>(true).People.Get(WorkItem.Services.Get<IDataService>(true).CurrentPerson);
			SelectPersonInView(person);
		}

		[EventSubscription("GlobalRefresh", ThreadOption.UserInterface)]
		public void OnGlobalRefresh(object sender, EventArgs e)
		{
			// Unlike SelectPersonInView, this records the id and calls the view even when the id
			// is unchanged, so a global refresh always redraws, active or not.
			var person = (IPerson)WorkItem.RootWorkItem.State["SelectedPerson"];
			_lastSelectedPersonId = person?.ID;
			View.PersonSelected(person);
		}

		[EventSubscription("PersonSelected", ThreadOption.UserInterface)]
		public void OnPersonSelected(object sender, EventArgs<Tuple<IPerson, bool>> e)
		{
			if (WorkItemStatus.Active == WorkItem.Status)
			{
				// The event payload is ignored; the person is read again through SelectedPerson.
				SelectPersonInView(SelectedPerson);
			}
		}

		[EventSubscription("PersonHintChanged", ThreadOption.UserInterface)]
		public void OnPersonHintChanged(object sender, EventArgs<(HintProvider, PersonID)> e)
		{
			var (provider, id) = e.Data;
			// Hint changes for anyone but the selected person are ignored.
			if (SelectedPerson?.ID != id) return;

			View.RefreshPersonBioArea();

			// Findmypast refreshes only the bio area. Any provider not listed, HintProvider.None
			// included, throws ArgumentOutOfRangeException.
			switch (provider)
			{
				case HintProvider.TreeHints:
					View.CheckHint(HintProvider.TreeHints);
					break;
				case HintProvider.FamilySearch:
					View.CheckHint(HintProvider.FamilySearch);
					break;
				case HintProvider.Findmypast:
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		[EventSubscription("HomePersonChanged", ThreadOption.UserInterface)]
		public void HandleHomePersonChanged(object sender, EventArgs<IPerson> e)
		{
			if (WorkItemStatus.Active == WorkItem.Status)
			{
				// A different person than the one last drawn gets a full redraw; otherwise only
				// the relationship text is recomputed against the new home person.
				if (SelectedPerson?.ID != _lastSelectedPersonId)
				{
					SelectPersonInView(SelectedPerson);
				}
				else
				{
					SetRelationship();
				}
			}
		}

		[EventSubscription("PersonAdded", ThreadOption.UserInterface)]
		public void OnPersonAdded(object sender, EventArgs<IPerson> e)
		{
			IPerson person = e.Data;
			if (WorkItemStatus.Active == WorkItem.Status)
			{
				// The new person becomes the selection in root state, and SelectedPerson then
				// fetches it by ID from the data service.
				WorkItem.RootWorkItem.State["SelectedPerson"] = person;
				SelectPersonInView(SelectedPerson);
			}
		}

		[EventSubscription("PersonFactAdded", ThreadOption.UserInterface)]
		public void OnPersonFactAdded(object sender, EventArgs<IFact> e)
		{
			// Only facts that Utils.IsBioFact accepts affect the bio area.
			if (WorkItemStatus.Active != WorkItem.Status || !Utils.IsBioFact(e.Data.Type.ID)) return;

			View.RefreshPersonBioArea();
		}

		[EventSubscription("PersonNameChanged", ThreadOption.UserInterface)]
		public void OnPersonNameChanged(object sender, EventArgs eventArgs)
		{
			if (WorkItemStatus.Active == WorkItem.Status)
			{
				View.RefreshPersonBioArea();
			}
		}

		[EventSubscription("PreferredPersonFactChanged", ThreadOption.UserInterface)]
		public void OnPreferredPersonFactChanged(object sender, EventArgs<Tuple<IPerson, FactTypeID>> e)
		{
			if (e.Data.Item1 != null)
			{
				// The change is handled as a FactChanged for the person's preferred fact of that
				// type; if no fact is preferred, nothing is refreshed.
				var fact = e.Data.Item1.Facts.GetPreferred(e.Data.Item2);
				if (fact != null)
				{
					OnPersonFactChanged(sender, new EventArgs<IFact>(fact));
				}
			}
		}

		[EventSubscription("FactChanged", ThreadOption.UserInterface)]
		public void OnPersonFactChanged(object sender, EventArgs<IFact> e)
		{
			if (WorkItemStatus.Active == WorkItem.Status)
			{
				var selectedPerson = (IPerson)WorkItem.RootWorkItem.State["SelectedPerson"];
				var inMemoryPerson = selectedPerson != null ? _dbManager.People.Get(selectedPerson.ID) : null;
				// Facts that are not IOwned, or whose owner is not a person, are ignored; a
				// refresh needs an owner with the selected person's ID and a bio fact type.
				if (selectedPerson != null && e.Data is IOwned && (e.Data as IOwned).Owner is IPerson)
				{
					if (((e.Data as IOwned).Owner as IPerson).ID.Equals(selectedPerson.ID) && Utils.IsBioFact(e.Data.Type.ID))
					{
						View.RefreshPersonBioArea();
					}
				}
			}
		}

		[EventSubscription("PersonFactDeleted", ThreadOption.UserInterface)]
		public void OnPersonFactDeleted(object sender, EventArgs<Tuple<FactData, IFactContainer, bool>> e)
		{
			if (WorkItemStatus.Active == WorkItem.Status)
			{
				var selectedPerson = (IPerson)WorkItem.RootWorkItem.State["SelectedPerson"];
				var inMemoryPerson = selectedPerson != null ? _dbManager.People.Get(selectedPerson.ID) : null;
				// The check uses the person looked up in the data service, so a selected person no
				// longer in the database causes no refresh.
				if (selectedPerson != null && Utils.IsBioFact(e.Data.Item1.Type.ID) && e.Data.Item2 != null)
				{
					var factContainer = e.Data.Item2;
					if (factContainer is IPerson && inMemoryPerson != null)
					{
						if (inMemoryPerson.ID.Equals((factContainer as IPerson).ID))
						{
							View.RefreshPersonBioArea();
							return;
						}
					}
					else if (factContainer is IRelationship && inMemoryPerson != null)
					{
						// The flag keeps a relationship whose primary and secondary both match the
						// selected person down to a single refresh; primary is checked first.
						bool refreshed = false;
						var thisRelationship = factContainer as IRelationship;
						if ((factContainer as IRelationship).Primary != null)
						{
							if (inMemoryPerson.ID.Equals((factContainer as IRelationship).Primary.ID))
							{
								refreshed = true;
								View.RefreshPersonBioArea();
							}
						}
						if (thisRelationship.Secondary != null && !refreshed)
						{
							if (inMemoryPerson.ID.Equals((factContainer as IRelationship).Secondary.ID))
							{
								refreshed = true;
								View.RefreshPersonBioArea();
							}
						}
					}
				}
			}
		}

		[EventSubscription("RelationshipNatureChanged", ThreadOption.UserInterface)]
		public async void OnRelationshipNatureChanged(object sender, EventArgs<IPerson> e)
		{
			// Cancelling the previous source makes its pending GetRelationshipAsync throw
			// OperationCanceledException, which is swallowed, so only the latest request updates
			// the view.
			_lastCancelToken?.Cancel();
			_lastCancelToken = new CancellationTokenSource();
			try
			{
				string relationship = await GetRelationshipAsync(_lastCancelToken.Token);
				View.UpdateRelationship(relationship);
			}
			catch (OperationCanceledException)
			{

			}
		}

		[EventSubscription("Relationship_Updated", ThreadOption.UserInterface)]
		public void HandleRelationshipUpdated(object sender, EventArgs<IRelationship> e)
		{
			SetRelationship();
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// The result is NoRelationship by default; in the starter edition when
		/// Utils.CurrentLangIsEnglish("en") is false, it is the selected person's "ls" string;
		/// otherwise it is HomePerson for role "I", or the formatted kinship for any other
		/// non-empty role.
		/// </summary>
		public string GetRelationship()
		{
			string relationship = GlobalStrings.NoRelationship;

			var personHome = _dbManager.People.Get(_dbManager.HomePerson);
			var personSelected = (IPerson)WorkItem.RootWorkItem.State["SelectedPerson"];

			_commonAncestor = null;
			if (RegistryManager.IsStarterEdition && !Utils.CurrentLangIsEnglish("en"))
			{
				if (personSelected != null)
				{
					relationship = personSelected.ToString("ls");
				}
			}
			else
			{
				relationship = GlobalStrings.NoRelationship;

				if (personHome != null && personSelected != null)
				{
					try
					{
						// Home names shorter than 26 characters get a line break before them; for
						// example "Ann Lee" has 7 characters, so " \n" is used, while a
						// 30-character name is joined with a plain space.
						var nameSeparater = personHome.Name.ToString().Length < 26 ? " \n" : " ";
						// The cast to DataManager sits inside the try, so any other IDataService
						// implementation ends in the empty catch and gives NoRelationship.
						var kinship = ((DataManager)_dbManager).Kinship.CalculateKinship(personHome.ID, personSelected.ID);

						if (kinship != null)
						{
							if (kinship.Role == "I")
							{
								relationship = GlobalStrings.HomePerson;
							}
							else if (kinship.Role != "")
							{
								// Format arguments in order: the kinship text in proper case, the
								// separator, then the home person's name.
								relationship = String.Format(GlobalStrings.FamilyMemberRelationship,
									kinship.ToString().ToProper(), nameSeparater, personHome.Name);
							}

							_commonAncestor = ((DataManager)_dbManager).Kinship.GetCommonRelative(kinship);
						}
					}
					catch (Exception)
					{

					}
				}
			}

			return relationship;
		}

		/// <summary>
		/// Works like GetRelationship but awaits the kinship calculation; cancellation is rethrown
		/// to the caller, while every other exception leaves NoRelationship.
		/// </summary>
		public async Task<string> GetRelationshipAsync(CancellationToken cancelToken)
		{
			string relationship = GlobalStrings.NoRelationship;

			var personHome = _dbManager.People.Get(_dbManager.HomePerson);
			var personSelected = (IPerson)WorkItem.RootWorkItem.State["SelectedPerson"];

			_commonAncestor = null;
			if (RegistryManager.IsStarterEdition && !Utils.CurrentLangIsEnglish("en"))
			{
				if (personSelected != null)
				{
					relationship = personSelected.ToString("ls");
				}
			}
			else
			{
				relationship = GlobalStrings.NoRelationship;

				if (personHome != null && personSelected != null)
				{
					try
					{
						var nameSeparater = personHome.Name.ToString().Length < 26 ? " \n" : " ";
						var kinship = await ((DataManager)_dbManager).Kinship.CalculateKinshipAsync(personHome.ID, personSelected.ID, cancelToken);
						// This catches a cancellation that arrives after the calculation has
						// returned, so a superseded call neither returns text nor sets
						// _commonAncestor.
						cancelToken.ThrowIfCancellationRequested();

						if (kinship != null)
						{
							if (kinship.Role == "I")
							{
								relationship = GlobalStrings.HomePerson;
							}
							else if (kinship.Role != "")
							{
								relationship = String.Format(GlobalStrings.FamilyMemberRelationship,
									kinship.ToString().ToProper(), nameSeparater, personHome.Name);
							}

							_commonAncestor = ((DataManager)_dbManager).Kinship.GetCommonRelative(kinship);
						}
					}
					catch (OperationCanceledException)
					{
						throw;
					}
					catch (Exception)
					{

					}
				}
			}

			return relationship;
		}

		internal async void SetRelationship()
		{
			var homePersonId = _dbManager.HomePerson;
			var selectedPerson = (IPerson)WorkItem.RootWorkItem.State["SelectedPerson"];

			// When the selected person is the home person, no kinship is calculated; the text is
			// HomePerson, shown after the person's "ls" string in the starter edition when
			// Utils.CurrentLangIsEnglish("en") is false.
			if (selectedPerson != null && homePersonId == selectedPerson.ID)
			{
				_commonAncestor = null;
				if (RegistryManager.IsStarterEdition && !Utils.CurrentLangIsEnglish("en"))
				{
					var relationship = selectedPerson.ToString("ls");
					relationship = relationship + "\n" + GlobalStrings.HomePerson;
					View.UpdateRelationship(relationship);
				}
				else
				{
					View.UpdateRelationship(GlobalStrings.HomePerson);
				}
			}
			else
			{
				// Uses the same cancel-and-replace pattern as OnRelationshipNatureChanged, so
				// calls from either handler supersede each other.
				_lastCancelToken?.Cancel();
				_lastCancelToken = new CancellationTokenSource();
				try
				{
					string relationship = await GetRelationshipAsync(_lastCancelToken.Token);
					View.UpdateRelationship(relationship);
				}
				catch (OperationCanceledException)
				{

				}
			}
		}

		internal void SetHomePerson()
		{
			// The active work item is captured before the dialog work item is created so that it
			// can be activated again afterwards.
			var activeitem = ((WorkItemActivationService)WorkItem.Services.Get<IWorkItemActivationService>()).ActiveWorkItem;
			var findPerson = WorkItem.WorkItems.AddNew<ControlledWorkItem<FindPersonDialogController>>();
			var homePerson = _dbManager.People.Get(_dbManager.HomePerson);

			// The dialog starts with the current home person, and its Controller.Person is read as
			// the user's choice once Run returns.
			findPerson.Controller.Person = homePerson;
			findPerson.Run();
			activeitem.Activate();

			// this message is used by the presenter for our new child workitem to tell us that the user has selected a person
			if (findPerson.Controller.Person != null && (homePerson == null || homePerson.ID != findPerson.Controller.Person.ID))
			{
				SetHomePerson(findPerson.Controller.Person);
			}
		}

		internal void SetHomePerson(IPerson person)
		{
			// The command is created before the change and disposed only after HomePersonChanged
			// has been raised, so subscribers run while it is still open.
			var command = PersonCommandCreator.Create<CommandSetHomePerson>(person.ToString(), person.ID);
			using (command)
			{
				_dbManager.SetHomePerson(person.ID);
				HomePersonChanged?.Raise(this, new EventArgs<IPerson>(person));
			}
		}
		#endregion

		#region Media Messages

		internal void AddMedia()
		{
			if (SelectedPerson != null)
			{
				using (new VolatileState(WorkItem.State))
				{
					// The person is cast with as, so a person that is not an IMediaContainer puts
					// null into state.
					WorkItem.State["SelectedMediaContainer"] = SelectedPerson as IMediaContainer;
					WorkItem.Commands["MediaNewMedia"].Execute();
				}
			}
		}

		internal void LinkMedia()
		{
			if (SelectedPerson != null)
			{
				using (new VolatileState(WorkItem.State))
				{
					// Clearing SelectedMedia first means an entry left by an earlier call is not
					// mistaken for the user's choice.
					WorkItem.State["SelectedMedia"] = null;
					WorkItem.State["SelectedPerson"] = SelectedPerson;
					WorkItem.State["MediaImagesOnly"] = true;
					WorkItem.Commands["MediaFindMedia"].Status = CommandStatus.Enabled;
					WorkItem.Commands["MediaFindMedia"].Execute();

					// The find command is expected to leave an IList<IMedia> here; the first item
					// becomes the photo, and an empty list or an entry of any other type changes
					// nothing.
					var medias = WorkItem.State["SelectedMedia"] as IList<IMedia>;
					if (medias != null && medias.Count > 0)
					{
						SelectedPerson.Photo = medias[0];
						UpdatePersonBio();
					}
				}
			}
		}

		internal void ViewImage()
		{
			if (SelectedPerson != null && SelectedPerson.Photo != null)
			{
				using (new VolatileState(WorkItem.State))
				{
					WorkItem.State["SelectedMedia"] = SelectedPerson.Photo;
					WorkItem.Commands["MediaViewDetails"].Execute();
				}
			}
		}

		[EventSubscription("PersonProfilePictureChanged", ThreadOption.UserInterface)]
		public void OnPersonProfilePictureChanged(object sender, EventArgs<IList<int>> e)
		{
			var personIds = e.Data;
			// The payload is a list of person ids; the bio area is refreshed only if it contains
			// the selected person's id.
			if (personIds != null && (SelectedPerson != null && personIds.Contains(SelectedPerson.ID)))
			{
				UpdatePersonBio();
			}
		}

		[EventSubscription("MediaChanged", ThreadOption.UserInterface)]
		public void OnMediaChanged(object sender, EventArgs<Tuple<MediaEventArgs, bool>> e)
		{
			// Any media change refreshes the bio area while the work item is active, whatever
			// person it concerns.
			UpdatePersonBio();
		}

		private void UpdatePersonBio()
		{
			if (WorkItemStatus.Active == WorkItem.Status)
			{
				View.RefreshPersonBioArea();
			}
		}
		#endregion

		#region Configuation Message

		[EventSubscription("ProgramSettingsChanged", ThreadOption.UserInterface)]
		public void OnProgramSettingsChanged(object sender, EventArgs<ProgramSettingsInfoChanged.SettingsChanged> e)
		{
			View.PreferencesChanged(e.Data);
		}
		#endregion

		#region Other

		[EventSubscription("ConnectivityChanged", ThreadOption.UserInterface)]
		public void OnConnectivityChanged(object sender, ConnectionStateChangedEventArgs e)
		{
			// Only Connected counts as connected. Each enabled provider's hint is then checked
			// again, provided a hint service exists.
			View.SetConnectionState(e.CurrentState == ConnectionState.Connected);
			if (HintService != null)
			{
				foreach (HintProvider provider in HintService.EnabledHintProviders)
				{
					View.CheckHint(provider);
				}
			}
		}

		[EventSubscription("FamilySearchStatusUpdated", ThreadOption.UserInterface)]
		public void OnFamilySearchSatusUpdated(object sender, EventArgs<IFamilySearchPerson> e)
		{
			// Updates for objects that are not IPerson, for other people, or with nobody selected are ignored.
			if (!(e.Data is IPerson person) || SelectedPerson == null || SelectedPerson.ID != person.ID) return;
			View.RefreshPersonBioArea();
		}
		#endregion


		internal ConnectionState CheckConnectionStatus()
		{
			var connMgr = WorkItem.Services.Get<IConnectionManager>();
			// Gives Unknown when no connection manager is registered.
			return connMgr != null ? connMgr.ConnectionState : ConnectionState.Unknown;
		}

		internal void ShowHoverPanel(IPerson selectedPerson, int treesCount, int recordsCount, HintProvider providerType)
		{
			var sender = View.GetHintsInvoker(providerType);
			PersonInfoCollectionShowHoverPanel?.Raise(sender,
				new EventArgs<Tuple<IPerson, int, int, HintProvider>>(
					new Tuple<IPerson, int, int, HintProvider>(selectedPerson, treesCount, recordsCount, providerType)));
		}
		/// <summary>
		/// The presenter is the sender, and the caller's args are passed through unchanged.
		/// </summary>
		internal void HideHoverPanel(EventArgs args)
		{
			PersonInfoCollectionHideHoverPanel?.Raise(this, args);
		}

		internal void ShowFamilyHoverPanel(IPerson selectedPerson, int treesCount, int recordsCount, int? historicalRecords)
		{
			var sender = View.GetFamilySearchHintsInvoker();
			PersonInfoCollectionShowFamilyHoverPanel?.Raise(sender,
				new EventArgs<Tuple<IPerson, int, int, int?>>(
					new Tuple<IPerson, int, int, int?>(selectedPerson, treesCount, recordsCount, historicalRecords)));
		}

		internal void HideFamilyHoverPanel(EventArgs args)
		{
			PersonInfoCollectionHideFamilyHoverPanel?.Raise(this, args);
		}

		internal void SelectHint(PersonID id, HintProvider providerType)
		{
			switch (providerType)
			{
				// None and any unlisted provider raise nothing.
				case HintProvider.None:
					break;
				case HintProvider.TreeHints:
					HintSelected?.Invoke(this, new EventArgs<PersonID>(id));
					break;
				case HintProvider.FamilySearch:
					FamilySearchHintSelected?.Invoke(this, new EventArgs<PersonID>(id));
					break;
				case HintProvider.Findmypast:
					FindmypastHintSelected?.Invoke(this, new EventArgs<PersonID>(id));
					break;
				default:
					break;
			}
		}

		internal bool IsReadOnly()
		{
			return _dbManager.IsReadOnly;
		}

		/// <summary>
		/// Only the provider whose enabled state changed is checked again.
		/// </summary>
		private void HintServiceOnIsEnabledChanged(object sender, HintProvider hintProvider)
		{
			View.CheckHint(hintProvider);
		}

		internal void NavigateToStickyNotesView(int personId)
		{
			var commands = WorkItem.RootWorkItem.Commands;
			// The id lives in root state only while the two commands run; finally clears it even
			// if a command throws.
			WorkItem.RootWorkItem.State["StickyNotesViewSelectedPersonID"] = personId;
			
			try
			{
				commands["TreeSharing_View"].Execute();
				commands["TreeSharing_StickyNotes"].Execute();
			}
			finally
			{
				WorkItem.RootWorkItem.State["StickyNotesViewSelectedPersonID"] = null;
			}
		}
		
		public override void OnBuiltUp(string id)
		{
			// Handlers attached here are detached in OnTearingDown, so the work item and hint
			// service stop referring to a torn-down presenter.
			WorkItem.Activated += WorkItem_Activated;

			HintService = WorkItem.Services.Get<IHintService>();
			if (HintService != null)
			{
				HintService.IsEnabledChanged += HintServiceOnIsEnabledChanged;
			}
		}

		public override void OnTearingDown()
		{
			WorkItem.Activated -= WorkItem_Activated;

			if (HintService != null)
			{
				HintService.IsEnabledChanged -= HintServiceOnIsEnabledChanged;
			}

			HintService = null;
		}

		private void SelectPersonInView(IPerson person)
		{
			// A person with the id last drawn is skipped: selecting id 12 twice draws once. Two
			// nulls also compare equal, so null is drawn only after a non-null person.
			if (person?.ID != _lastSelectedPersonId)
			{
				_lastSelectedPersonId = person?.ID;
				View.PersonSelected(person);
			}
		}


		/// <summary>
		/// Id last sent to View.PersonSelected; WorkItem_Activated clears it to force a redraw, and
		/// OnGlobalRefresh sets it directly.
		/// </summary>
		private int? _lastSelectedPersonId;
		/// <summary>
		/// Source for the newest relationship computation; each new computation cancels the
		/// previous source before replacing it.
		/// </summary>
		private CancellationTokenSource _lastCancelToken;


	}
}
