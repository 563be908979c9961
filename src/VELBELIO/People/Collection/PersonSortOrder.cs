/*
 * Lists five keys a person list can be sorted by: two names and three dates.
 */
namespace VELBELIO.People.Collection
{
	public enum PersonSortOrder
	{
		FamilyName,
		GivenName,
		BirthDate,
		MarrDate,
		DeathDate
	}
}
