/*
 * Lists which fact tab is active: note, media, sources, or None.
 */
namespace VELBELIO.People.Details
{
	enum ActiveFactTabView
	{
		Note,
		Media,
		Sources,
		None
	}
}
