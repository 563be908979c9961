using System;
using System.Collections.ObjectModel;
using Microsoft.Practices.CompositeUI.SmartParts;
using TaldaTor.Shared;
using TaldaTor.Shared.Interfaces;
using VELBELIO.Shared;
using VELBELIO.UI.Common;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.SmartClient.Library;

namespace VELBELIO.People.Collection
{
	public class PeopleCollectionWebLinksViewPresenter : Presenter<IPeopleCollectionWebLinksView>
    {
		private WebLinksTabView _webLinksTabView;

        /// <summary>
        /// The view is created on first use and registered in the WorkItem under a fixed ID, so
        /// every call returns the same instance.
        /// </summary>
        public WebLinksTabView WebLinksTabView
        {
            get
            {
				if (_webLinksTabView == null)
					_webLinksTabView = WorkItem.Items.AddNew<WebLinksTabView>("PeopleCollectionWebLinksViewPresenter.WebLinksTabView");
				return _webLinksTabView;
            }
        }

		[EventSubscription("PersonSubSelected", ThreadOption.UserInterface)]
		public void OnPersonSubSelected(object sender, EventArgs<FamilyInfo> e)
		{
			// The focus person is reloaded by ID. If that person no longer exists, nothing
			// happens. Otherwise the event is forwarded with false as the second tuple item.
			IDataService _dataService = WorkItem.Services.Get<IDataService>();

			if (_dataService.People.Get(e.Data.FocusPerson.ID) != null)
			{
				OnPersonSelected(sender, new EventArgs<Tuple<IPerson, bool>>(Tuple.Create(_dataService.People.Get(e.Data.FocusPerson.ID), false)));
			}
		}

		/// <summary>
        /// Event sink for when the someone has been selected
        /// </summary>
        [EventSubscription("PersonSelected", ThreadOption.UserInterface)]
		public void OnPersonSelected(object sender, EventArgs<Tuple<IPerson, bool>> e)
		{
			// Only the ID from the event is used, so the links shown come from the stored record.
			IDataService _dataService = WorkItem.Services.Get<IDataService>();
			IPerson person = _dataService.People.Get(e.Data.Item1.ID);
			if (person != null)
			{
				RefreshLinksList(person);
			}
		}

		/// <summary>
		/// Event sink for when a global refresh should occur.
		/// </summary>
		[EventSubscription("GlobalRefresh", ThreadOption.UserInterface)]
		public void OnGlobalRefresh(object sender, EventArgs e)
		{
			// The person comes from the root WorkItem state, and nothing is refreshed when no one
			// is selected.
			IPerson person = (IPerson)WorkItem.RootWorkItem.State["SelectedPerson"];
			if (person != null)
			{
				RefreshLinksList(person);
			}
		}

		internal void RefreshLinksList(IPerson person)
		{
			// The field is set only by the WebLinksTabView getter, which the view calls when the
			// presenter is injected. A person that is not an IWebLinkContainer reaches
			// DisplayLinks as null.
			_webLinksTabView.DisplayLinks(person as IWebLinkContainer);
		}
    }
}
