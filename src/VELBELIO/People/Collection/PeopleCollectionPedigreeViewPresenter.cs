using System;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.SmartClient.Library;
using VELBELIO.Shared;

namespace VELBELIO.People.Collection
{
	/// <summary>
	/// Keeps the pedigree chart in step with the tree: each topic the chart's view names is handed
	/// to the view.
	/// </summary>
	public class PeopleCollectionPedigreeViewPresenter : Presenter<IPeopleCollectionPedigreeView>
	{
		[EventSubscription("PersonSelected", ThreadOption.UserInterface)]
		public void OnPersonSelected(object sender, EventArgs<Tuple<IPerson, bool>> e)
		{
			View.PersonSelected(e.Data.Item1);
		}

		[EventSubscription("PersonSubSelected", ThreadOption.UserInterface)]
		public void OnPersonSubSelected(object sender, EventArgs<FamilyInfo> e)
		{
			View.PersonSubSelected(e.Data);
		}

		[EventSubscription("PersonAdded", ThreadOption.UserInterface)]
		public void OnPersonAdded(object sender, EventArgs<IPerson> e)
		{
			View.PreferredParentsChanged();
			View.PersonSelected(e.Data);
		}

		[EventSubscription("PreferredSpouseChanged", ThreadOption.UserInterface)]
		public void OnPreferredSpouseChanged(object sender, System.EventArgs e)
		{
			View.PreferredSpouseChanged();
		}

		[EventSubscription("PreferredParentsChanged", ThreadOption.UserInterface)]
		public void OnPreferredParentsChanged(object sender, System.EventArgs e)
		{
			View.PreferredParentsChanged();
		}

		[EventSubscription("PersonNameChanged", ThreadOption.UserInterface)]
		public void OnPersonNameChanged(object sender, System.EventArgs e)
		{
			View.UpdatePersonName((e as EventArgs<IPerson>)?.Data);
		}

		/// <summary>Publishes the person picked in the chart as the selected person.</summary>
		public void SelectPerson(IPerson person)
		{
			WorkItem.EventTopics["PersonSelected"].Fire(this, new EventArgs<Tuple<IPerson, bool>>(Tuple.Create(person, false)), WorkItem, PublicationScope.Global);
		}

		/// <summary>
		/// "+" on an empty parent slot: the child becomes the selected person, then People > Add
		/// Person > Father (or Mother) runs.
		/// </summary>
		public void AddParent(IPerson child, Sex sex)
		{
			SelectPerson(child);
			WorkItem.RootWorkItem.Commands[sex == Sex.Male ? "People_AddFather" : "People_AddMother"].Execute();
		}

		/// <summary>Opens the person's sticky notes in the tree-sharing workspace.</summary>
		public void NavigateToStickyNotesView(PersonID personId)
		{
			WorkItem.RootWorkItem.State["StickyNotesViewSelectedPersonID"] = personId;
			WorkItem.RootWorkItem.Commands["TreeSharing_View"].Execute();
			WorkItem.RootWorkItem.Commands["TreeSharing_StickyNotes"].Execute();
		}

		public IPerson SelectedPerson => WorkItem.RootWorkItem.State["SelectedPerson"] as IPerson;
	}
}
