/*
 * Contract for a view that shows a relationship's note, optionally forced.
 */
using MyFamily.Shared.Interfaces;

namespace VELBELIO.People.Details
{
	public interface IPeopleDetailsRelationshipNoteView
	{
		void DisplayNote(IRelationship rel, bool force);
	}
}
