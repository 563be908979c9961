/*
 * Keeps the web links tab showing the currently selected person. One WebLinksTabView is created
 * lazily in the work item and then reused. PersonSelected reloads the person by ID from the data
 * service. GlobalRefresh reads the person from the root work item's state. In both cases the
 * person is passed to RefreshWebLinksList. That method uses the field directly, so the
 * WebLinksTabView property must be read first.
 */
using System;
using VELBELIO.Shared;
using VELBELIO.UI;
using VELBELIO.UI.Common;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.SmartClient.Library;
using TaldaTor;
using TaldaTor.Shared;
using TaldaTor.Shared.Interfaces;

namespace VELBELIO.People.Details
{
	public class PeopleDetailsWebsLinksViewPresenter : Presenter<IPeopleDetailsWebLinksView>
	{
		private WebLinksTabView _webLinksTabView;

		public WebLinksTabView WebLinksTabView
		{
			get
			{
				if (this._webLinksTabView == null)
				{
					// Stored under a fixed key, so later reads return this same instance.
					this._webLinksTabView = base.WorkItem.Items.AddNew<WebLinksTabView>("PeopleDetailsWebLinksViewPresenter.WebLinksTabView");
				}
				return this._webLinksTabView;
			}
		}

		[EventSubscription("PersonSelected", ThreadOption.UserInterface)]
		public void OnPersonSelected(object sender, VELBELIO.Shared.EventArgs<System.Tuple<IPerson, bool>> e)
		{
			// Null arguments, tuple, person or ID end the handler without a refresh.
			if (e == null || e.Data?.Item1?.ID == null)
			{
				return;
			}
			// Re-reading by ID shows the stored person rather than the object carried by the
			// event.
			IPerson person = base.WorkItem.Services.Get<IDataService>().People.Get(e.Data.Item1.ID);
			if (person != null)
			{
				this.RefreshWebLinksList(person);
			}
		}

		[EventSubscription("GlobalRefresh", ThreadOption.UserInterface)]
		public void OnGlobalRefresh(object sender, System.EventArgs e)
		{
			// Only a PeopleInvalid refresh is skipped; any other argument type, including plain
			// EventArgs, refreshes.
			if (e is VELBELIO.Shared.EventArgs<RefreshType> && (e as VELBELIO.Shared.EventArgs<RefreshType>).Data == RefreshType.PeopleInvalid)
			{
				return;
			}
			IPerson person = (IPerson)base.WorkItem.RootWorkItem.State["SelectedPerson"];
			if (person != null)
			{
				this.RefreshWebLinksList(person);
			}
		}

		internal void RefreshWebLinksList(IPerson person)
		{
			// Passes null when the person is not an IWebLinkContainer.
			this._webLinksTabView.DisplayLinks(person as IWebLinkContainer);
		}
	}
}
