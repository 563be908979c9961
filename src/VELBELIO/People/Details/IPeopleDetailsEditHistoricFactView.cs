/*
 * Contract for a view that shows one historical fact and reacts to preference changes.
 */
using MyFamily.Shared;
using MyFamily.Shared.Interfaces;

namespace VELBELIO.People.Details
{
	public interface IPeopleDetailsEditHistoricFactView
	{
		void RefreshHistoricFact(HistoricalFact fact);
		void PreferencesChanged(VELBELIO.UI.Common.ProgramSettingsInfoChanged.SettingsChanged info);
	}
}
