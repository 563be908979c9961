/*
 * Contract for a view that shows a person's notes, optionally forced, refreshes or removes single
 * notes, and reacts to preference changes.
 */
using VELBELIO.UI.Common;
using MyFamily.Shared.Interfaces;

namespace VELBELIO.People.Collection
{
	public interface IPeopleCollectionNotesView
	{
		void DisplayPersonNotes(IPerson person, bool force);
		void RefreshNote(INote note);
		void RemoveNote(NoteID id);
		void PreferencesChanged(ProgramSettingsInfoChanged.SettingsChanged info);
	}
}
