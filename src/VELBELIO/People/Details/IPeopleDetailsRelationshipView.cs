/*
 * Contract for the relationship list: it refreshes for a selected person, clears selections,
 * refreshes relationship nature and column widths, and handles activation, preferences and focus.
 */
using MyFamily.Shared.Interfaces;

namespace VELBELIO.People.Details
{
	public interface IPeopleDetailsRelationshipView
	{
		void RefreshRelationshipList(IPerson personSelected);
		void ClearSelectedRelationships();
		void ViewActivated();
		void RefreshRelationshipNature(IPerson person);
		void ResetColumnWidths();
		void PreferencesChanged(VELBELIO.UI.Common.ProgramSettingsInfoChanged.SettingsChanged info);
		void ReceiveFocus();
	}
}
