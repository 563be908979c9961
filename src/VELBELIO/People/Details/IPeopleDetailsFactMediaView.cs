/*
 * Contract for a view that shows a fact's media and reports whether it is active.
 */
using MyFamily.Shared.Interfaces;

namespace VELBELIO.People.Details
{
	public interface IPeopleDetailsFactMediaView
	{
		bool IsViewActive { get; }
		void DisplayMedia(IFact fact);
	}
}
