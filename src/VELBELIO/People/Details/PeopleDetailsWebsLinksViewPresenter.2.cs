using System;
using System.Collections.Generic;
using System.Net.Mail;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.SmartClient.Library;
using MyFamily.Shared;
using VELBELIO.Shared;
using MyFamily.Shared.Data;
using MyFamily.Shared.Interfaces;
using VELBELIO.UI.Common;

namespace VELBELIO.People.Details
{
    /// <summary>This is the presenter for the people details web links view.
    /// </summary>
    public class PeopleDetailsWebsLinksViewPresenter : Presenter<IPeopleDetailsWebLinksView>
    {

        /// <summary>
        /// This field is filled only by the getter below. RefreshWebLinksList reads the field
        /// directly, so the getter must already have been called. The view's Presenter setter calls
        /// it.
        /// </summary>
        WebLinksTabView _webLinksTabView;
        /// <summary>
        /// The web links control view
        /// </summary>
        public WebLinksTabView WebLinksTabView
        {
            get 
            {
                if (_webLinksTabView == null)
                {
                    _webLinksTabView = base.WorkItem.Items.AddNew<WebLinksTabView>("PeopleDetailsWebLinksViewPresenter.WebLinksTabView");
                }
                return _webLinksTabView;
            }
        }
       
        #region Event Handlers

        [EventSubscription("PersonSelected", ThreadOption.UserInterface)]
        public void OnPersonSelected(object sender, VELBELIO.Shared.EventArgs<Tuple<IPerson, bool>> e)
        {
            // The person is reloaded by ID through the data service rather than using the instance
            // in the event. The bool in the tuple is ignored.
            IPerson person = ((Manager2IntegralID<IPerson, PersonData>)base.WorkItem.Services.Get<IDataService>().People).Get(((IIdentifiable<PersonID>)e.Data.Item1).ID);
            // If no person is found for the ID, the current list is left as it is.
            if (person != null)
            {
                RefreshWebLinksList(person);
            }
        }
 
         /// <summary>
        /// Global refresh
        /// </summary>
        [EventSubscription("GlobalRefresh", ThreadOption.UserInterface)]
        public void OnGlobalRefresh(object sender, EventArgs e)
        {
            //  Only the realtionship portion to be updated based on the relationship type search.
            if (e is VELBELIO.Shared.EventArgs<VELBELIO.Shared.RefreshType> 
                && (e as VELBELIO.Shared.EventArgs<VELBELIO.Shared.RefreshType>).Data == VELBELIO.Shared.RefreshType.RelationshipProperty
                )
            { 
                // RelationshipProperty refreshes skip the links. Any other refresh type, or plain
                // EventArgs, reloads them.
                return;
            }

            // The person comes from the root work item's "SelectedPerson" state. A null value
            // means nothing is refreshed.
            IPerson person = (IPerson)base.WorkItem.RootWorkItem.State["SelectedPerson"];
            if (person != null)
            {
                RefreshWebLinksList(person);
            }
        }
        #endregion

        #region Refresh View Of Web Links List
        internal void RefreshWebLinksList(IPerson person)
        {
            // A person that is not an IWebLinkContainer reaches DisplayLinks as null.
            _webLinksTabView.DisplayLinks(person as IWebLinkContainer);
        }
        #endregion
    }
}
