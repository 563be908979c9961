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

		/// <summary>
		/// A person deleted or merged away leaves the chart: it is built anew from the selected
		/// person when that person was its root, else rebuilt from its root.
		/// </summary>
		[EventSubscription("PersonDeleted", ThreadOption.UserInterface)]
		public void OnPersonDeleted(object sender, EventArgs<IPerson> e)
		{
			if (e.Data == View.RootPerson)
			{
				View.SelectNewPerson(SelectedPerson);
			}
			else
			{
				View.UpdateTree(0);
			}
		}

		/// <summary>People attached, detached or merged show at once.</summary>
		[EventSubscription("Relationship_Updated", ThreadOption.UserInterface)]
		[EventSubscription("GlobalRefresh", ThreadOption.UserInterface)]
		public void OnRelationshipUpdated(object sender, System.EventArgs e)
		{
			View.UpdateTree(0);
		}

		/// <summary>A sex, birth or death edited in a layout shows on its node at once.</summary>
		[EventSubscription("FactChanged", ThreadOption.UserInterface)]
		[EventSubscription("PersonFactAdded", ThreadOption.UserInterface)]
		[EventSubscription("PersonFactDeleted", ThreadOption.UserInterface)]
		public void OnFactChanged(object sender, System.EventArgs e)
		{
			IFact fact = (e as EventArgs<IFact>)?.Data;
			if (fact?.Type.ID == FactTypeID.Sex)
			{
				View.SelectedPersonSexChanged(SelectedPerson);
			}
			else
			{
				View.PreferredPersonFactChanged(fact);
			}
		}

		/// <summary>The Family layout shown again redraws the chart; left, it closes the node popups.</summary>
		public override void OnBuiltUp(string id)
		{
			WorkItem.Activated += WorkItem_Activated;
			WorkItem.Deactivated += WorkItem_Deactivated;
		}

		public override void OnTearingDown()
		{
			WorkItem.Activated -= WorkItem_Activated;
			WorkItem.Deactivated -= WorkItem_Deactivated;
		}

		private void WorkItem_Activated(object sender, System.EventArgs e)
		{
			View.OnShowView();
		}

		private void WorkItem_Deactivated(object sender, System.EventArgs e)
		{
			View.OnHideView();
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

		public IPerson SelectedPerson
		{
			get
			{
				return WorkItem.RootWorkItem.State["SelectedPerson"] as IPerson;
			}
		}
	}
}
