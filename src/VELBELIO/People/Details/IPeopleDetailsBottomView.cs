/*
 * Contract for the details bottom area: it initializes tabs, shows the notes, media or tasks view,
 * and handles preferences and focus.
 */
using VELBELIO.UI.Common;

namespace VELBELIO.People.Details
{
	public interface IPeopleDetailsBottomView
	{
		void InitializeTabView();
		void DisplayNotesView();
		void DisplayMediaView();
		void DisplayTasksView();
		void PreferencesChanged(ProgramSettingsInfoChanged.SettingsChanged info);
		void ReceiveFocus();
	}
}
