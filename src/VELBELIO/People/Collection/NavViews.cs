/*
 * Lists six navigation views that can be selected, including Blank.
 */
namespace VELBELIO.People.Collection
{
	public enum NavViews
	{
		Facts,
		Tasks,
		Notes,
		Media,
		WebLinks,
		Blank
	}
}
