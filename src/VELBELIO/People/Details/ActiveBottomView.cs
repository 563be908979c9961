/*
 * Lists which bottom tab is active, with None when no tab is.
 */
namespace VELBELIO.People.Details
{
	enum ActiveBottomView
	{
		Notes,
		Media,
		WebLinks,
		Tasks,
		None
	}
}
