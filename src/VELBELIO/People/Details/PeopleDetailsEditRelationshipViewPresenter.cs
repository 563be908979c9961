/*
 * Backs an edit panel for the link between the application's selected person and a chosen family
 * member, and drives a view through IPeopleDetailsEditRelationshipView. A RelationshipSelected
 * event sets the family member. GetRelationshipType then works out how that member relates to the
 * selected person and stores the matching relationship in SelectedRelationship. The nature, status
 * and preference members all read or change that stored relationship, so it must be filled first.
 * Changes go out through event broker topics such as RelationshipNatureChanged,
 * PreferredParentsChanged and PersonSelected.
 */
using System;
using System.Collections.Generic;
using VELBELIO.Shared;
using static VELBELIO.UI.Common.ProgramSettingsInfoChanged;
using VELBELIO.UI.PeM.Details;
using Microsoft.Practices.CompositeUI.EventBroker;
using MyFamily.Shared;
using VELBELIO.Data.Commands.Relationship;
using MyFamily.Shared.Interfaces;
using EventArgs = System.EventArgs;

namespace VELBELIO.People.Details
{
	public class PeopleDetailsEditRelationshipViewPresenter
		: Microsoft.Practices.SmartClient.Library.Presenter<IPeopleDetailsEditRelationshipView>
	{
		/// <summary>
		/// Family member being edited; set by OnRelationshipSelected and null when that event
		/// carries no person.
		/// </summary>
		private IPerson _familyMemberSelected;
		/// <summary>
		/// Relationship joining the selected person and the family member. It is cleared on each
		/// RelationshipSelected and assigned only by GetRelationshipType. The nature, status and
		/// preference members dereference it, so it must be set before they are used.
		/// </summary>
		private IRelationship _relationshipSelected;
		private PeopleDetailsRelationshipMediaView _mediaView;
		private PeopleDetailsRelationshipNoteView _noteView;

		#region Interface

		[EventPublication("RelationshipNatureChanged")]
		public event EventHandler<EventArgs<IPerson>> RelationshipNatureChanged;

		[EventPublication("PersonSelected")]
		public event EventHandler<EventArgs<System.Tuple<IPerson, bool>>> PersonSelected;

		[EventPublication("PreferredParentsChanged")]
		public event EventHandler<EventArgs<System.Tuple<IPerson, bool>>> PreferredParentsChanged;

		[EventPublication("PreferredSpouseChanged")]
		public event EventHandler<EventArgs<IPerson>> PreferredSpouseChanged;

		/// <summary>
		/// Each read looks the person up again in the data service by the ID of the IPerson held
		/// under "SelectedPerson" in the root work item state, so callers get the data service's
		/// instance. That state entry must hold an IPerson, or the ID access fails.
		/// </summary>
		public IPerson SelectedPerson
		{
			get
			{
				return WorkItem.Services.Get<IDataService>().People
					.Get(((IPerson)WorkItem.RootWorkItem.State["SelectedPerson"]).ID);
			}
		}

		public IPerson SelectedFamilyMember
		{
			get { return _familyMemberSelected; }
			set { _familyMemberSelected = value; }
		}
		public IRelationship SelectedRelationship
		{
			get { return _relationshipSelected; }
			set { _relationshipSelected = value; }
		}

		/// <summary>
		/// The selected person is the child here and the family member is a parent. The getter
		/// finds the selected person among the relationship's children and reads the father side
		/// when the member is Primary, or the mother side when the member is Secondary. It returns
		/// Undefined when there is no such child or the member is neither partner.
		/// </summary>
		public RelationshipNature ParentRelationshipNature
		{
			get
			{
				foreach (var child in SelectedRelationship.GetChildren(true))
				{
					if (SelectedPerson.Equals(child.Person))
					{
						if (SelectedFamilyMember.Equals(SelectedRelationship.Primary))
							return child.RelationshipWithFather.Nature;
						if (SelectedFamilyMember.Equals(SelectedRelationship.Secondary))
							return child.RelationshipWithMother.Nature;
						break;
					}
				}

				return RelationshipNature.Undefined;
			}
			// Replaces the whole RelationshipInfo with a new one whose status is Biological and
			// whose nature is the given value. The change event is raised even when no child
			// matched.
			set
			{
				foreach (var child in SelectedRelationship.GetChildren(true))
				{
					if (SelectedPerson.Equals(child.Person))
					{
						var rel = new RelationshipInfo(RelationshipStatus.Biological, value);
						if (SelectedFamilyMember.Equals(SelectedRelationship.Primary))
						{
							child.RelationshipWithFather = rel;
							break;
						}
						if (SelectedFamilyMember.Equals(SelectedRelationship.Secondary))
						{
							child.RelationshipWithMother = rel;
							break;
						}
						break;
					}
				}

				RelationshipNatureChanged.Raise(this, new EventArgs<IPerson>(this.SelectedFamilyMember));
			}
		}

		/// <summary>
		/// Reads and writes the nature stored on the relationship itself rather than on a child
		/// entry, then announces the family member.
		/// </summary>
		public RelationshipNature SpouseRelationshipNature
		{
			get
			{
				return SelectedRelationship.Nature;
			}
			set
			{
				SelectedRelationship.Nature = value;
				RelationshipNatureChanged.Raise(this, new EventArgs<IPerson>(this.SelectedFamilyMember));
			}
		}

		public RelationshipStatus SpouseRelationshipStatus
		{
			get
			{
				return SelectedRelationship.Status;
			}
			set
			{
				SelectedRelationship.Status = value;
				RelationshipNatureChanged.Raise(this, new EventArgs<IPerson>(this.SelectedFamilyMember));
			}
		}

		/// <summary>
		/// Mirrors ParentRelationshipNature with the roles swapped: the family member is the child
		/// and the selected person the parent. For example, when the selected person is Secondary,
		/// the member's RelationshipWithMother is used.
		/// </summary>
		public RelationshipNature ChildRelationshipNature
		{
			get
			{
				foreach (var child in SelectedRelationship.GetChildren(true))
				{
					if (SelectedFamilyMember.Equals(child.Person))
					{
						if (SelectedPerson.Equals(SelectedRelationship.Primary))
							return child.RelationshipWithFather.Nature;
						if (SelectedPerson.Equals(SelectedRelationship.Secondary))
							return child.RelationshipWithMother.Nature;
						break;
					}
				}

				return RelationshipNature.Undefined;
			}
			set
			{
				foreach (var child in SelectedRelationship.GetChildren(true))
				{
					if (SelectedFamilyMember.Equals(child.Person))
					{
						var rel = new RelationshipInfo(RelationshipStatus.Biological, value);
						if (SelectedPerson.Equals(SelectedRelationship.Primary))
						{
							child.RelationshipWithFather = rel;
							break;
						}
						if (SelectedPerson.Equals(SelectedRelationship.Secondary))
						{
							child.RelationshipWithMother = rel;
							break;
						}
						break;
					}
				}

				RelationshipNatureChanged.Raise(this, new EventArgs<IPerson>(this.SelectedFamilyMember));
			}
		}

		/// <summary>
		/// Created in the work item's Items on first access and reused afterwards; MediaView below
		/// follows the same pattern.
		/// </summary>
		public PeopleDetailsRelationshipNoteView NoteView
		{
			get
			{
				if (_noteView == null)
				{
					_noteView = WorkItem.Items.AddNew<PeopleDetailsRelationshipNoteView>();
				}

				return _noteView;
			}
		}

		public PeopleDetailsRelationshipMediaView MediaView
		{
			get
			{
				if (_mediaView == null)
				{
					_mediaView = WorkItem.Items.AddNew<PeopleDetailsRelationshipMediaView>();
				}

				return _mediaView;
			}
		}

		[EventSubscription("RelationshipSelected", ThreadOption.UserInterface)]
		public void OnRelationshipSelected(object sender, EventArgs<IPerson> e)
		{
			var data = WorkItem.Services.Get<IDataService>();

			// With no person in the event, the member becomes null, which makes
			// GetRelationshipType return Unknown.
			if (e.Data != null)
			{
				var id = (int)e.Data.ID;
				SelectedFamilyMember = data.People.Get(id);
			}
			else
			{
				SelectedFamilyMember = null;
			}

			// Cleared so the previous member's relationship is not reused; GetRelationshipType
			// assigns it again for the new member.
			SelectedRelationship = null;

			View.RefreshRelationshipEdit(SelectedPerson);
		}

		[EventSubscription("ActivatePeopleDetailsRelationshipNote", ThreadOption.UserInterface)]
		public void OnActivatePeopleDetailsRelationshipNote(object sender, EventArgs e)
		{
			View.DisplayNoteView();
		}

		[EventSubscription("ProgramSettingsChanged", ThreadOption.UserInterface)]
		public void OnProgramSettingsChanged(object sender, EventArgs<SettingsChanged> e)
		{
			// Bit test on the flags value: the controls are re-privatized only when the ReadOnly
			// flag is among the changed settings, while PreferencesChanged always receives the
			// full value.
			if ((e.Data & SettingsChanged.ReadOnly) != 0)
			{
				View.PrivatizeControl(IsReadOnly());
			}
			View.PreferencesChanged(e.Data);
		}

		/// <summary>
		/// Calls GetRelationshipType, which also sets SelectedRelationship, and maps the resulting
		/// type to a one-letter code converted by ToKinship and ToProper. Unknown uses
		/// UnrelatedPerson instead. The label is then formatted with a space and the selected
		/// person's name through FamilyMemberRelationship.
		/// </summary>
		internal string GetRelationship()
		{
			string rel = "";

			switch (GetRelationshipType())
			{
				case PersonRelationType.Parent:
					rel = "P".ToKinship().ToProper();
					break;
				case PersonRelationType.Father:
					rel = "F".ToKinship().ToProper();
					break;
				case PersonRelationType.Mother:
					rel = "M".ToKinship().ToProper();
					break;
				case PersonRelationType.Sibling:
					rel = "G".ToKinship().ToProper();
					break;
				case PersonRelationType.Brother:
					rel = "B".ToKinship().ToProper();
					break;
				case PersonRelationType.Sister:
					rel = "Z".ToKinship().ToProper();
					break;
				case PersonRelationType.Spouse:
					rel = "E".ToKinship().ToProper();
					break;
				case PersonRelationType.Child:
					rel = "C".ToKinship().ToProper();
					break;
				case PersonRelationType.Son:
					rel = "S".ToKinship().ToProper();
					break;
				case PersonRelationType.Daughter:
					rel = "D".ToKinship().ToProper();
					break;
				case PersonRelationType.Unknown:
					rel = GlobalStrings.UnrelatedPerson;
					break;
				default:
					break;
			}

			return string.Format(GlobalStrings.FamilyMemberRelationship, rel, " ", SelectedPerson.Name.ToString());
		}

		/// <summary>
		/// Searches the selected person's parent relationships first, then their own relationships,
		/// and returns at the first match after storing that relationship in SelectedRelationship.
		/// </summary>
		internal PersonRelationType GetRelationshipType()
		{
			if (SelectedPerson != null && SelectedFamilyMember != null)
			{
				IList<IRelationship> rels = SelectedPerson.GetParents();

				if (rels != null)
				{
					foreach (var rel in rels)
					{
						// Being a partner in one of the person's parent relationships makes the
						// member a parent. Sex then chooses Father or Mother, and any other value
						// gives Parent.
						if (SelectedFamilyMember.Equals(rel.Primary) || SelectedFamilyMember.Equals(rel.Secondary))
						{
							SelectedRelationship = rel;
							return SelectedFamilyMember.Sex == Sex.Male ?
									PersonRelationType.Father : SelectedFamilyMember.Sex == Sex.Female ?
									PersonRelationType.Mother : PersonRelationType.Parent;
						}

						// Within the same parent relationship, a child of that couple is a
						// sibling. The partner test for a relationship runs before its children
						// are checked.
						foreach (var child in rel.GetChildren(false))
						{
							if (SelectedFamilyMember.Equals(child.Person))
							{
								SelectedRelationship = rel;
								return SelectedFamilyMember.Sex == Sex.Male ?
									PersonRelationType.Brother : SelectedFamilyMember.Sex == Sex.Female ?
									PersonRelationType.Sister : PersonRelationType.Sibling;
							}
						}
					}
				}

				// Parent relationships take precedence. Only then is the member matched as a
				// partner (Spouse) or a child (Son, Daughter or Child) in the person's own
				// relationships.
				rels = SelectedPerson.GetRelationships(false);

				if (rels != null)
				{
					foreach (var rel in rels)
					{
						if (SelectedFamilyMember.Equals(rel.Primary) || SelectedFamilyMember.Equals(rel.Secondary))
						{
							SelectedRelationship = rel;
							return PersonRelationType.Spouse;
						}

						foreach (var child in SelectedPerson.GetChildren(rel))
						{
							if (SelectedFamilyMember.Equals(child.Person))
							{
								SelectedRelationship = rel;
								return SelectedFamilyMember.Sex == Sex.Male ?
									PersonRelationType.Son : SelectedFamilyMember.Sex == Sex.Female ?
									PersonRelationType.Daughter : PersonRelationType.Child;
							}
						}
					}
				}
			}

			// Reached when either person is null or nothing matched; SelectedRelationship keeps
			// whatever value it had.
			return PersonRelationType.Unknown;
		}


		/// <summary>
		/// Get the events that are shared between the selecteduser and the selectedfamilymember
		/// </summary>
		public List<IFact> GetSharedEvents()
		{
			// Uses the first relationship in which the member is a partner. Its facts are copied
			// into a new list and sorted by date, with type breaking ties. Returns null when the
			// member is a partner in none of them.
			foreach (var relationship in SelectedPerson.GetRelationships(false))
			{
				if (SelectedFamilyMember.Equals(relationship.Primary) || SelectedFamilyMember.Equals(relationship.Secondary))
				{
					List<IFact> shared = new List<IFact>(relationship.Facts.GetAll());

					//sort facts by date, then by type
					shared.Sort(new CompoundComparer<IFact>(new FactDateComparer(), new FactTypeComparer()));

					return shared;
				}
			}
			return null;
		}

		public IRelationship GetPreferredParents()
		{
			return SelectedPerson.GetPreferredParents();
		}

		/// <summary>
		/// Returns a new list, so callers can change it without altering the person's parent
		/// collection.
		/// </summary>
		public List<IRelationship> GetParentRelationships()
		{
			List<IRelationship> rels = new List<IRelationship>();

			foreach (IRelationship r in SelectedPerson.GetParents())
			{
				rels.Add(r);
			}

			return rels;
		}

		public List<IRelationship> GetSpouseRelationships()
		{
			List<IRelationship> rels = new List<IRelationship>();
			foreach (IRelationship r in SelectedPerson.GetRelationships(false))
			{
				rels.Add(r);
			}

			return rels;
		}

		/// <summary>
		/// Compares SelectedRelationship with Equals, so it must be non-null; IsPreferredSpouse
		/// below has the same requirement.
		/// </summary>
		public bool IsPreferredParent()
		{
			IRelationship rel = SelectedPerson.GetPreferredParents();
			return this.SelectedRelationship.Equals(rel);
		}

		public bool IsPreferredSpouse()
		{
			IRelationship rel = SelectedPerson.GetPreferredRelationship();
			return this.SelectedRelationship.Equals(rel);
		}

		/// <summary>
		/// Makes SelectedRelationship the selected person's preferred relationship, then announces
		/// the selected person on PreferredSpouseChanged.
		/// </summary>
		public void SetPreferredSpouse()
		{
			using (var command = new CommandSetPreferredRelationship())
			{
				SelectedPerson.SetPreferredRelationship(SelectedRelationship);
			}

			PreferredSpouseChanged.Raise(this, new EventArgs<IPerson>(SelectedPerson));
		}

		public void SetPreferredParents(IRelationship rel, bool updatePedigree)
		{
			SelectedPerson.SetPreferredParents(rel);

			// When the cached FamilyInfo in the root state focuses on the selected person, it is
			// discarded and PersonSelected is raised for that person with false.
			if (WorkItem.RootWorkItem.State["SelectedPersonInfo"] is FamilyInfo)
			{
				var info = WorkItem.RootWorkItem.State["SelectedPersonInfo"] as FamilyInfo;
				if (info.FocusPerson != null && info.FocusPerson.ID == SelectedPerson.ID)
				{
					WorkItem.RootWorkItem.State["SelectedPersonInfo"] = null;
					PersonSelected.Raise(this, new EventArgs<System.Tuple<IPerson, bool>>(System.Tuple.Create(this.SelectedPerson, false)));
				}
			}

			// Always raised, carrying the caller's updatePedigree flag with the selected person.
			PreferredParentsChanged.Raise(this, new EventArgs<System.Tuple<IPerson, bool>>(System.Tuple.Create(this.SelectedPerson, updatePedigree)));
		}

		/// <summary>
		/// Announces the family member as the new selection, always with the flag false.
		/// </summary>
		internal virtual void OnPersonSelected()
		{
			PersonSelected.Raise(this, new EventArgs<System.Tuple<IPerson, bool>>(System.Tuple.Create(this.SelectedFamilyMember, false)));
		}

		#endregion Interface

		#region Subscriber

		[EventSubscription("FocusPeopleDetailsEditRelationshipPanel", ThreadOption.UserInterface)]
		public void OnFocusPeopleDetailsEditRelationshipPanel(object sender, System.EventArgs eventArgs)
		{
			View.ReceiveFocus();
		}

		#endregion Subscriber

		#region Privates

		internal bool IsReadOnly()
		{
			// Read-only mode comes from the data service; OnProgramSettingsChanged uses it to
			// privatize the view's controls.
			return WorkItem.Services.Get<IDataService>().IsReadOnly;
		}

		#endregion Privates
	}
}
