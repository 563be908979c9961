using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using VELBELIO.Data;
using MyFamily.Shared.Interfaces;
using VELBELIO.Shared.Commands;

namespace VELBELIO.Sources.Views
{
    /// <summary>
    /// The Sources module's tab of a fact: the sources the fact cites, and a box to cite a new
    /// source by its title. Citing is one undoable change and is told through FactChanged.
    /// </summary>
    [ToolboxItem(false)]
    public class SourcesTabView : UserControl
    {
        private readonly ListBox _citations = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly TextBox _title = new TextBox { Dock = DockStyle.Fill };
        private readonly Button _add = new Button { Text = "Add source", Dock = DockStyle.Right, Width = 90 };
        private ICitationContainer _container;

        public SourcesTabView()
        {
            Panel addRow = new Panel { Dock = DockStyle.Bottom, Height = _title.Height + 2 };
            addRow.Controls.Add(_title);
            addRow.Controls.Add(_add);
            Controls.Add(_citations);
            Controls.Add(addRow);
            _add.Click += (sender, e) => AddSource(_title.Text);
        }

        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        [ServiceDependency]
        public IDataService DBManager { get; set; }

        /// <summary>Whether the tab offers to cite a new source.</summary>
        public bool AllowNewCitations
        {
            get { return _add.Enabled; }
            set { _add.Enabled = _title.Enabled = value; }
        }

        public void DisplayCitations(ICitationContainer container, bool forced)
        {
            _container = container;
            _citations.Items.Clear();
            if (container != null)
            {
                foreach (object citation in container.Citations)
                {
                    _citations.Items.Add(citation);
                }
            }
        }

        /// <summary>Cites a new master source with this title for the fact shown.</summary>
        public void AddSource(string title)
        {
            if (_container == null || string.IsNullOrWhiteSpace(title))
            {
                return;
            }

            using (new CommandBoundary("Add source"))
            {
                ((VelbelioFactManager)DBManager.Facts).AddCitation((IFact)_container, new VelbelioMasterSource(title.Trim()));
            }

            _title.Text = string.Empty;
            WorkItem.EventTopics["FactChanged"].Fire(this, new VELBELIO.Shared.EventArgs<IFact>((IFact)_container), WorkItem, PublicationScope.Global);
        }
    }
}
