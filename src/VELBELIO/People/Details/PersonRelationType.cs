/*
 * Lists ways one person relates to another, from Self through Daughter, plus Unknown.
 */
namespace VELBELIO.People.Details
{
	enum PersonRelationType
	{
		Self,
		Parent,
		Father,
		Mother,
		Sibling,
		Brother,
		Sister,
		Spouse,
		Child,
		Son,
		Daughter,
		Unknown
	}
}
