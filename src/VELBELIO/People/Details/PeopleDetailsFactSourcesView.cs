/*
 * Hosts the citation tab of the Sources module for a fact. When the presenter is injected, the
 * view links itself to it and docks the tab view that the presenter builds. DisplayFactSources
 * hands that tab the fact's citations.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Practices.ObjectBuilder;

namespace VELBELIO.People.Details
{
    /// <summary>The Sources tab of the edit-fact pane: the Sources module's citation list for the fact.</summary>
    [ToolboxItem(false)]
    public class PeopleDetailsFactSourcesView : UserControl, IPeopleDetailsFactSourcesView
    {
        private PeopleDetailsFactSourcesViewPresenter _presenter;

        [CreateNew]
        public PeopleDetailsFactSourcesViewPresenter Presenter
        {
            get { return _presenter; }
            set
            {
                // SourcesView exists only after this setter has run, so DisplayFactSources depends
                // on injection happening first.
                _presenter = value;
                _presenter.View = this;
                SourcesView = _presenter.CreateSourcesView();
                SourcesView.Dock = DockStyle.Fill;
                Controls.Add(SourcesView);
            }
        }

        public VELBELIO.Sources.Views.SourcesTabView SourcesView { get; private set; }

        public void DisplayFactSources(IFact fact, IPerson person, bool forced)
        {
            // A fact that keeps no citations is passed on as null.
            SourcesView.DisplayCitations(fact as ICitationContainer, forced);
        }
    }
}
