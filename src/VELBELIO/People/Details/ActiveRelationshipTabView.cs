/*
 * Lists which relationship tab is active: note, media, or None.
 */
namespace VELBELIO.People.Details
{
	enum ActiveRelationshipTabView
	{
		Note,
		Media,
		None
	}
}
