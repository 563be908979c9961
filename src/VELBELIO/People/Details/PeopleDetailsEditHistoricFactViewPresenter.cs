/*
 * Takes the HistoricFactSelected and ProgramSettingsChanged broker events on the UI thread and
 * passes their data straight to the view.
 */
using VELBELIO.Shared;
using VELBELIO.UI.Common;
using VELBELIO.UI.People;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.SmartClient.Library;
using TaldaTor.Shared;

namespace VELBELIO.People.Details
{
	public class PeopleDetailsEditHistoricFactViewPresenter : Presenter<IPeopleDetailsEditHistoricFactView>
	{
		[EventSubscription("HistoricFactSelected", ThreadOption.UserInterface)]
		public void OnHistoricFactSelected(object sender, EventArgs<HistoricalFact> eventArgs)
		{
			// The fact is forwarded unchecked, and the view clears and refills every field from
			// it.
			View.RefreshHistoricFact(eventArgs.Data);
		}

		[EventSubscription("ProgramSettingsChanged", ThreadOption.UserInterface)]
		public void OnProgramSettingsChanged(object sender, EventArgs<ProgramSettingsInfoChanged.SettingsChanged> e)
		{
			View.PreferencesChanged(e.Data);
		}
	}
}
