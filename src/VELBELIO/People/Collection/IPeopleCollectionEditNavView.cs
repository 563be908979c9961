/*
 * Contract for the navigation view of the person edit area: it switches among the facts, person
 * info, notes, web links, media and task views, shows and hides person and family hover panels
 * that take a tree count and a record count, and reacts to navigation, preference, person and
 * connection changes.
 */
using VELBELIO.UI.Common;
using MyFamily.Shared;
using MyFamily.Shared.Interfaces;

namespace VELBELIO.People.Collection
{
	public interface IPeopleCollectionEditNavView
	{
		void ShowFactsView();
		void ShowPersonInfoView();
		void ShowNotesView();
		void ShowWebLinksView();
		void ShowMediaView();
		void ShowTaskView();
		void ShowHoverPanel(object sender, IPerson selectedPerson, int treeCount, int recordCount);
		void HideHoverPanel();
		void ShowFamilyHoverPanel(object sender, IPerson selectedPerson, int treeCount, int recordCount);
		void HideFamilyHoverPanel();
		void PersonNavEvent();
		void PersonNavReverseEvent();
		void ReceiveFocus();
		void RefreshNavButtons();
		void PreferencesChanged(ProgramSettingsInfoChanged.SettingsChanged info);
    void UpdatePerson(FamilyInfo e);
    void SetConnectionState(bool connected);
  }
}
