/*
 * Ties the people collection view to the generic Presenter base, adding nothing.
 */
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.SmartClient.Library;

namespace VELBELIO.People.Collection
{
	public class PeopleCollectionViewPresenter :
		Presenter<IPeopleCollectionView>
	{
	}
}
