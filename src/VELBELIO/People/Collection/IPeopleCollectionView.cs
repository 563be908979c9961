namespace VELBELIO.People.Collection
{
	/// <summary>
	/// The People family layout, as its presenter sees it.
	/// </summary>
	public interface IPeopleCollectionView
	{
	}
}
