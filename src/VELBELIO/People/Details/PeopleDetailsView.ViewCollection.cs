/*
 * Opening the collection view records Family as the last used people sub-workspace, then runs the
 * family view command.
 */
namespace VELBELIO.People.Details
{
    using System;
    using System.Windows.Forms;
    using Microsoft.Practices.CompositeUI.SmartParts;
    using Microsoft.Practices.CompositeUI.EventBroker;
    using Microsoft.Practices.ObjectBuilder;
    using VELBELIO.Data.NextDB;
    using VELBELIO.UI.Common;
    using System.ComponentModel;

    public partial class PeopleDetailsView : DetailsView, IPeopleDetailsView
    {
        #region DetailsView methods

        protected override void ViewCollection()
        {
            // The setting holds the enum's integer value as a string, not the enum name.
            _presenter.WorkItem.RootWorkItem.Services.Get<IVelbelioDatabaseNext>().DbSettingsManager.LastUsedPeopleSubWorkspace = ((int)SubPeopleWorkSpaceState.Family).ToString();
            _presenter.WorkItem.Commands["People_ViewFamily"].Execute();
        }
        #endregion
    }
}
