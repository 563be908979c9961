namespace VELBELIO.People.Details
{
	/// <summary>
	/// The People person layout, as its presenter sees it.
	/// </summary>
	public interface IPeopleDetailsView
	{
	}
}
