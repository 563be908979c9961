using System.Collections.Generic;

namespace VELBELIO.People.Collection
{
	// Contract for various countries' implementations of filter dialog support functions
	public interface IPeopleFilterSupport
	{
		/// <summary>
		/// Read cancelled before using the returned list, because it tells a dismissed dialog from
		/// a chosen filter.
		/// </summary>
		List<int> ShowPeopleFilterDialog(List<int> sourceFilter, out bool cancelled);
	}
}
