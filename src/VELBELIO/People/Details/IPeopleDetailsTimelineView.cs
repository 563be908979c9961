/*
 * Contract for the timeline view: person and fact selection, refresh, adding a fact, activation,
 * preferences and focus.
 */
using MyFamily.Shared.Interfaces;

namespace VELBELIO.People.Details
{
	public interface IPeopleDetailsTimelineView
	{
		void PersonSelected(IPerson person);
		void SelectFact(IFact fact);
		void RefreshTimeline();
		void PersonAddFact();
		void ViewActivated();
		void PreferencesChanged(VELBELIO.UI.Common.ProgramSettingsInfoChanged.SettingsChanged info);
		void ReceiveFocus();
	}
}
