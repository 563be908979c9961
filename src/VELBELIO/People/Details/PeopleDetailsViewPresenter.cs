namespace VELBELIO.People.Details
{
    using Microsoft.Practices.CompositeUI.EventBroker;
    using Microsoft.Practices.CompositeUI.SmartParts;
    using Microsoft.Practices.ObjectBuilder;
    using Microsoft.Practices.SmartClient.Library;
    using MyFamily.Shared.Interfaces;

    /// <summary>
    /// This adds nothing of its own. The details view assigns itself as View when injected.
    /// </summary>
    public partial class PeopleDetailsViewPresenter : Presenter<IPeopleDetailsView>
    {
    }
}
