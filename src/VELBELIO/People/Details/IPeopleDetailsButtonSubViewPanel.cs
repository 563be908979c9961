/*
 * Contract for a panel whose only member reacts to preference changes.
 */
using VELBELIO.UI.Common;

namespace VELBELIO.People.Details
{
    public interface IPeopleDetailsButtonSubViewPanel
	{
		void PreferencesChanged(ProgramSettingsInfoChanged.SettingsChanged info);
    }
}
