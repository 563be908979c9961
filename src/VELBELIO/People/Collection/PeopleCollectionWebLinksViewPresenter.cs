/*
 * The presenter behind the web links view, which keeps the shown link list in step with the
 * selected person. It creates the WebLinksTabView lazily in its WorkItem. It then answers three
 * broker events on the UI thread, PersonSelected, PersonSubSelected and GlobalRefresh, each of
 * which resolves a person and passes it to RefreshLinksList.
 */
using System;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.UIElements;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.WinForms;
using Microsoft.Practices.CompositeUI.Services;

using VELBELIO.UI.Common;
using VELBELIO.Shared;
using MyFamily.Shared.Interfaces;
using MyFamily.Shared;


namespace VELBELIO.People.Collection
{
    public class PeopleCollectionWebLinksViewPresenter : Microsoft.Practices.SmartClient.Library.Presenter<IPeopleCollectionWebLinksView>
    {
        private WebLinksTabView _webLinksTabView;
        public WebLinksTabView WebLinksTabView
        {
            get
            {
                if (_webLinksTabView == null)
                {
                    // The control is added under a fixed name to the WorkItem's items, so the
                    // WorkItem holds it and the same instance is handed out on every later read.
                    _webLinksTabView = WorkItem.Items.AddNew<WebLinksTabView>("PeopleCollectionWebLinksViewPresenter.WebLinksTabView");
                }
                return _webLinksTabView;
            }
        }

        [EventSubscription("PersonSubSelected", ThreadOption.UserInterface)]
        public void OnPersonSubSelected(object sender, VELBELIO.Shared.EventArgs<FamilyInfo> e)
        {
            IDataService dataProvider = WorkItem.Services.Get<IDataService>();
            // Re-reads the family's focus person by ID from the data service, so the stored copy
            // is shown. The event then goes through the PersonSelected path with false as its
            // flag.
            IPerson focusPerson = dataProvider.People.Get(e.Data.FocusPerson.ID);

            if (focusPerson != null)
            {
                OnPersonSelected(sender, new VELBELIO.Shared.EventArgs<System.Tuple<IPerson, bool>>(new Tuple<IPerson, bool>(focusPerson, false)));
            }
        }

        [EventSubscription("PersonSelected", ThreadOption.UserInterface)]
        public void OnPersonSelected(object sender, VELBELIO.Shared.EventArgs<Tuple<IPerson, bool>> e)
        {
            IPerson person = WorkItem.Services.Get<IDataService>().People.Get(e.Data.Item1.ID);

            if (person != null)
            {
                RefreshLinksList(person);
            }
        }

        [EventSubscription("GlobalRefresh", ThreadOption.UserInterface)]
        public void OnGlobalRefresh(object sender, EventArgs e)
        {
            // Uses the person stored under SelectedPerson in the root WorkItem state. Nothing is
            // refreshed when that entry is null.
            IPerson person = (IPerson)WorkItem.RootWorkItem.State["SelectedPerson"];

            if (person != null)
            {
                RefreshLinksList(person);
            }
        }

        /// <summary>
        /// Uses the field, not the property, so WebLinksTabView must already have been read; the
        /// view's AddWebLinksControl does that. A person that is not an IWebLinkContainer is passed
        /// on as null.
        /// </summary>
        internal void RefreshLinksList(IPerson person)
        {
            _webLinksTabView.DisplayLinks(person as IWebLinkContainer);
        }
    }
}
