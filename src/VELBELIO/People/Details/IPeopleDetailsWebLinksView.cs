namespace VELBELIO.People.Details
{
	/// <summary>The Web links tab of the Person layout.</summary>
	public interface IPeopleDetailsWebLinksView
	{
	}
}
