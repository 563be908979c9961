/*
 * Contract for a view that shows a person's media and reports whether it is active.
 */
using MyFamily.Shared.Interfaces;

namespace VELBELIO.People.Details
{
	public interface IPeopleDetailsMediaView
	{
		bool IsViewActive { get; }
		void DisplayMedia(IPerson person);
	}
}
