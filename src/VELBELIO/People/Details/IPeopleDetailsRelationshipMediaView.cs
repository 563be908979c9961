/*
 * Contract for a view that shows a relationship's media.
 */
using MyFamily.Shared.Interfaces;

namespace VELBELIO.People.Details
{
	public interface IPeopleDetailsRelationshipMediaView
	{
		void DisplayMedia(IRelationship relationship);
	}
}
