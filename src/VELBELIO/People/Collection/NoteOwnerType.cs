/*
 * Lists four note owner kinds: a person, a union, or a fact of either.
 */
namespace VELBELIO.People.Collection
{
	enum NoteOwnerType
	{
		Person,
		PersonFact,
		Union,
		UnionFact
	}
}
