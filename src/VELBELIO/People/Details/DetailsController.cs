using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.SmartClient.Library;

namespace VELBELIO.People.Details
{
	/// <summary>
	/// Runs the People person layout in its own WorkItem.
	/// </summary>
	public class DetailsController : WorkItemController
	{
		/// <summary>The person layout, with the deck workspaces the person panels are shown in.</summary>
		public PeopleDetailsView View { get; private set; }

		public override void Run()
		{
			View = WorkItem.SmartParts.AddNew<PeopleDetailsView>();
		}
	}
}
