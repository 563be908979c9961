/*
 * Turns calls from the button panel view into named commands on the WorkItem, and reacts to two
 * event broker topics on the UI thread. Each command name has to be registered in
 * WorkItem.Commands before the lookup. The relationships command runs both from the view and from
 * the "ActivatePeopleDetailsRelationshipView" topic. A "ProgramSettingsChanged" event passes its
 * changed settings on to the view.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.UIElements;
using Microsoft.Practices.SmartClient.Library;
using VELBELIO.UI.Common;
using VELBELIO.Shared;
using TaldaTor.Shared.Interfaces;
using WebService.Proxies;
using TaldaTor.Shared;
using WSProxy = WebService.Proxies.Client;
using WSInterfaces = TaldaTor.Shared.Interfaces;
using VELBELIO.Services.Contracts;

namespace VELBELIO.People.Details
{
    public class PeopleDetailsButtonSubViewPanelPresenter : Microsoft.Practices.SmartClient.Library.Presenter<IPeopleDetailsButtonSubViewPanel>
    {
        #region Methods
        /// <summary>
        /// The view calls these three methods; each one runs a single command, looked up by its
        /// string name.
        /// </summary>
        internal void ViewFacts()
        {
            WorkItem.Commands["People_ViewPerson_Facts"].Execute();
        }

        internal void ViewTimeline()
        {
            WorkItem.Commands["People_ViewPerson_Timeline"].Execute();
        }

        internal void ViewRelationships()
        {
            WorkItem.Commands["People_ViewPerson_Relationships"].Execute();
        }

        /// <summary>
        /// Activates the people relationships view.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        [EventSubscription("ActivatePeopleDetailsRelationshipView", ThreadOption.UserInterface)]
        public void ViewPeopleDetailsRelationship(object sender, EventArgs e)
        {
            // Publishers of this topic get the same result as the view's ViewRelationships call,
            // without needing a reference to this presenter.
            WorkItem.Commands["People_ViewPerson_Relationships"].Execute();
        }

        /// <summary>
        /// Called when [program settings changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="VELBELIO.Shared.EventArgs&lt;VELBELIO.UI.Common.ProgramSettingsInfoChanged.SettingsChanged&gt;"/> instance containing the event data.</param>
        [EventSubscription("ProgramSettingsChanged", ThreadOption.UserInterface)]
        public void OnProgramSettingsChanged(object sender, VELBELIO.Shared.EventArgs<ProgramSettingsInfoChanged.SettingsChanged> e)
        {
            // Only e.Data is passed on; the view decides which preferences it applies.
            View.PreferencesChanged(e.Data);
        }
        #endregion
    }
}
