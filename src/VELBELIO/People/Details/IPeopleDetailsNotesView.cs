/*
 * Contract for a notes view that clears the list, shows a note, refreshes the display and takes
 * focus.
 */
using MyFamily.Shared.Interfaces;

namespace VELBELIO.People.Details
{
	public interface IPeopleDetailsNotesView
	{
		void ClearNotesList();
		void DisplayNote(INote activeNote, bool force);
		void RefreshNoteDisplay();
		void TakeFocus();
	}
}
