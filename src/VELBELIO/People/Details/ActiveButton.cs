/*
 * Lists three detail views chosen by button: event grid, timeline and relationship.
 */
namespace VELBELIO.People.Details
{
	public enum ActiveButton
	{
		EventGrid,
		Timeline,
		Relationship
	}
}
