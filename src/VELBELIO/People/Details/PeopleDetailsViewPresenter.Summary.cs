using Microsoft.Practices.CompositeUI.WorkItems;
using Microsoft.Practices.CompositeUI.Collections;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.UIElements;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.SmartClient.Library;
using MyFamily.Shared;
using VELBELIO.Shared;
using MyFamily.Shared.Interfaces;
using MyFamily.Shared.Data;

namespace VELBELIO.People.Details
{
    /// <summary>This is the default presenter for the people details view.
    /// </summary>
    public partial class PeopleDetailsViewPresenter : Presenter<IPeopleDetailsView>
    {
    }
}
