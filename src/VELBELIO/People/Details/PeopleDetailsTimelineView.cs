using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using VELBELIO.UI.Common;

namespace VELBELIO.People.Details
{
    /// <summary>
    /// The Timeline view of the Person layout: the person's facts, the close family's and the
    /// historic events of the person's years, in date order (date, event, description, place).
    /// Picking a row shows it in the pane for its kind.
    /// </summary>
    [ToolboxItem(false)]
    [SmartPart]
    public class PeopleDetailsTimelineView : UserControl, IPeopleDetailsTimelineView
    {
        private readonly DataGridView _grid = PeopleDetailsEventGridView.NewList();
        private PeopleDetailsTimelineViewPresenter _presenter;
        private bool _loading;

        public PeopleDetailsTimelineView()
        {
            Name = "PeopleDetailsTimelineView";
            int[] weights = { 16, 22, 36, 26 };
            string[] columns = { "Date", "Event", "Description", "Place" };
            for (int i = 0; i < columns.Length; i++)
            {
                _grid.Columns[_grid.Columns.Add(columns[i], columns[i])].FillWeight = weights[i];
            }

            Controls.Add(_grid);
            _grid.SelectionChanged += (sender, e) => RowSelected();
        }

        [CreateNew]
        public PeopleDetailsTimelineViewPresenter Presenter
        {
            get { return _presenter; }
            set
            {
                _presenter = value;
                _presenter.View = this;
            }
        }

        /// <summary>
        /// Shows the new person's timeline; in front, the person's first fact is picked once every view
        /// has taken the new person (the facts grid tells its own first fact as it takes it).
        /// </summary>
        public void PersonSelected(IPerson person)
        {
            RefreshTimeline();
            if (!_presenter.IsActive)
            {
                return;
            }

            if (IsHandleCreated)
            {
                BeginInvoke((MethodInvoker)PickFirstFact);
            }
            else
            {
                PickFirstFact();
            }
        }

        private void PickFirstFact()
        {
            if (!_grid.Rows.Cast<DataGridViewRow>().Any(row => row.Tag is IFact))
            {
                return;
            }

            Select(row => row.Tag is IFact);
            RowSelected();
        }

        public void SelectFact(IFact fact)
        {
            Select(row => row.Tag == fact);
        }

        public void RefreshTimeline()
        {
            object selected = _grid.CurrentRow?.Tag;
            _loading = true;
            // The grid picks its first row when its window is made: that is no pick of the user's.
            if (!_grid.IsHandleCreated)
            {
                _grid.Handle.ToString();
            }

            _grid.Rows.Clear();
            IPerson person = _presenter.Person;
            foreach (object item in _presenter.GetTimeline(person))
            {
                DataGridViewRow row = _grid.Rows[_grid.Rows.Add()];
                row.Tag = item;
                if (item is IFact fact)
                {
                    row.SetValues(fact.ToString("d"), fact.Type.ToString(), fact.ToString("t"), fact.ToString("p"));
                }
                else if (item is FamilyInfo info)
                {
                    row.SetValues(info.Fact.ToString("d"), info.Fact.Type.ToString(),
                        string.Format("{0} ({1})", info.FocusPerson, _presenter.Kinship(person, info.FocusPerson)), info.Fact.ToString("p"));
                }
                else if (item is HistoricalFact historic)
                {
                    row.SetValues(historic.ToString("d"), historic.Type, historic.Title, historic.Place);
                    row.DefaultCellStyle.ForeColor = System.Drawing.Color.DimGray;
                }
            }
            _grid.ClearSelection();
            _loading = false;
            Select(row => row.Tag == selected || row.Tag is FamilyInfo info && selected is FamilyInfo old && info.Fact == old.Fact);
        }

        /// <summary>In front again: the timeline shows the person, with no row picked until the user picks one.</summary>
        public void ViewActivated()
        {
            _grid.CurrentCell = null;
            RefreshTimeline();
        }

        public void PreferencesChanged(ProgramSettingsInfoChanged.SettingsChanged info)
        {
            RefreshTimeline();
        }

        public void ReceiveFocus()
        {
            _grid.Focus();
        }

        /// <summary>F4: a new fact of a type the user picks.</summary>
        public void PersonAddFact()
        {
            _presenter.AddFact();
        }

        private void Select(System.Func<DataGridViewRow, bool> match)
        {
            DataGridViewRow row = _grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(match);
            if (row == null)
            {
                return;
            }

            _loading = true;
            _grid.CurrentCell = row.Cells[0];
            row.Selected = true;
            _loading = false;
        }

        /// <summary>A row the user picks; a pick the grid makes itself while the timeline is not in front (Mono rebinding it) is none.</summary>
        private void RowSelected()
        {
            if (!_loading && _presenter.IsActive && _grid.CurrentRow != null && _grid.CurrentRow.Selected)
            {
                _presenter.Select(_grid.CurrentRow.Tag);
            }
        }
    }
}
