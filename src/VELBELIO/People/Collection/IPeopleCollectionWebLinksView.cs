namespace VELBELIO.People.Collection
{
	/// <summary>The web-links panel of the Family layout's nav view.</summary>
	public interface IPeopleCollectionWebLinksView
	{
	}
}
