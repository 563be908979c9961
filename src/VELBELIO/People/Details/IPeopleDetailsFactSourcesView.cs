/*
 * Contract for a view that shows a fact's sources for a person, optionally forced.
 */
using MyFamily.Shared.Interfaces;

namespace VELBELIO.People.Details
{
	public interface IPeopleDetailsFactSourcesView
	{
		void DisplayFactSources(IFact fact, IPerson person, bool forced);
	}
}
