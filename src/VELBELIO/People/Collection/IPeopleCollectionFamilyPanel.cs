/*
 * Contract for the family panel: it takes updated and selected family info, reports the selected
 * person, reloads people, loads a new relationship, and reacts to deletions, preference changes
 * and ordinance refreshes.
 */
using VELBELIO.UI.Common;
using MyFamily.Shared;
using MyFamily.Shared.Interfaces;

namespace VELBELIO.People.Collection
{
	public interface IPeopleCollectionFamilyPanel
	{
		void UpdatePerson(FamilyInfo info);
		void SelectedPersonInfo(FamilyInfo e);
		void ReceiveFocus();
		void CleanTempRelationships();
		IPerson GetSelectedPerson();
		void ReloadPeople();
		void PreferencesChanged(ProgramSettingsInfoChanged.SettingsChanged info);
		void PersonDeleted();
		void LoadNewRelationship(IRelationship rel);
		void RefreshLdsOrdinances();
	}
}
