/*
 * Contract for a view that shows a fact's note, optionally forced.
 */
using MyFamily.Shared.Interfaces;

namespace VELBELIO.People.Details
{
	public interface IPeopleDetailsFactNoteView
	{
		void DisplayNote(IFact fact, bool force);
	}
}
