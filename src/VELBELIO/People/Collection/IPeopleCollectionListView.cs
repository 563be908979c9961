/*
 * Contract for the people list: refresh and redraw, a wait state, selection by index, focus,
 * recent-person updates, preferences and clearing the index cache.
 */
using VELBELIO.UI.Common;

namespace VELBELIO.People.Collection
{
	public interface IPeopleCollectionListView
	{
		void Refresh();
		void Invalidate();
		void Wait(bool wait);
		void SelectIndex(int idx);
		void ReceiveFocus();
		void UpdatePersonMru();
		void PreferencesChanged(ProgramSettingsInfoChanged.SettingsChanged info);
		void ClearPeopleIndexCache();
	}
}
