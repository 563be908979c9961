/*
 * Lists the selected person's facts in a read-only grid and passes row picks, F4 and Delete on to
 * the presenter, which fires the selection and change events. Each row keeps its source in Tag: an
 * IFact, or the person itself for the automatic record number row. The _loading flag mutes
 * SelectionChanged while the grid rebuilds or moves its current cell in code, so only the user's
 * own picks reach the presenter. A rebuild makes the row current again whose Tag is the same
 * object as before.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using VELBELIO.UI.Common;

namespace VELBELIO.People.Details
{
    /// <summary>
    /// The Facts view of the Person layout: one row per fact of the selected person (type, date,
    /// place, description, with its source, media and note counts), and a last row for the
    /// automatic record number while the person has no record number fact. Picking a row shows it
    /// in the edit-fact pane; Delete deletes the fact of the row.
    /// </summary>
    [ToolboxItem(false)]
    [SmartPart]
    public class PeopleDetailsEventGridView : UserControl, IPeopleDetailsEventGridView
    {
        private readonly DataGridView _grid = NewList();
        private PeopleDetailsEventGridViewPresenter _presenter;
        /// <summary>
        /// While true, RowSelected ignores SelectionChanged; it is set around Rows.Clear, Rows.Add
        /// and each change of CurrentCell made in code.
        /// </summary>
        private bool _loading;

        /// <summary>The read-only list of rows that the Facts, Timeline and Relationships views show.</summary>
        internal static DataGridView NewList()
        {
            return new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                MultiSelect = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = System.Drawing.SystemColors.Window,
                Name = "grid"
            };
        }

        public PeopleDetailsEventGridView()
        {
            Name = "PeopleDetailsEventGridView";
            foreach (string column in new[] { "Fact", "Date", "Place", "Description", "Sources", "Media", "Notes" })
            {
                _grid.Columns.Add(column, column);
            }

            // Runs after the columns exist, since ResetColumnWidths reaches them by index 0 to 6.
            ResetColumnWidths();
            Controls.Add(_grid);
            _grid.SelectionChanged += (sender, e) => RowSelected();
            _grid.KeyDown += Grid_KeyDown;
        }

        [CreateNew]
        public PeopleDetailsEventGridViewPresenter Presenter
        {
            get { return _presenter; }
            set
            {
                _presenter = value;
                // The presenter calls back through View, so it must point here before any event
                // reaches it.
                _presenter.View = this;
            }
        }

        /// <summary>Shows the facts of the newly selected person and picks the first.</summary>
        public void PersonSelected()
        {
            RefreshEventList();
            // A new person has none of the old rows, so the previous Tag matches nothing; if no
            // row is current, the first row is made current.
            if (_grid.CurrentRow == null)
            {
                Select(row => true);
            }

            // Called directly because Select made its change under _loading, so the pick has not
            // yet reached the presenter.
            RowSelected();
        }

        public void SelectFact(IFact fact)
        {
            Select(row => row.Tag == fact);
        }

        public void SelectAutoRIN(IFactContainer factContainer)
        {
            Select(row => row.Tag is IFactContainer);
        }

        public void RefreshEventList()
        {
            object selected = _grid.CurrentRow?.Tag;
            _loading = true;
            _grid.Rows.Clear();
            IPerson person = _presenter.Person;
            if (person != null)
            {
                foreach (IFact fact in person.Facts.GetAll())
                {
                    // Rows.Add returns the new row's index, used to set its Tag; a fact that is
                    // not a citation, media or note container gets a blank cell for that count.
                    _grid.Rows[_grid.Rows.Add(fact.Type.ToString(), fact.ToString("d"), fact.ToString("p"), fact.ToString("t"),
                        (fact as ICitationContainer)?.Citations.Count, (fact as IMediaContainer)?.Media.Count, (fact as INoteContainer)?.Notes.Count)].Tag = fact;
                }

                // The automatic number row appears only without a preferred record number fact;
                // its Tag is the person, which RowSelected's else branch and SelectAutoRIN rely
                // on.
                if (person.Facts.GetPreferred(FactTypeID.AutomatedRecordIdentifier) == null)
                {
                    _grid.Rows[_grid.Rows.Add(_presenter.DBManager.FactTypes.Get(FactTypeID.AutomatedRecordIdentifier).ToString(), "", "", person.GetAutoReferenceNumber())].Tag = person;
                }
            }
            _loading = false;
            // Matches by reference; a deleted fact matches no row, and the current cell is left as
            // the grid set it.
            Select(row => row.Tag == selected);
        }

        public void RefreshSourceCount()
        {
            RefreshEventList();
        }

        public void RefreshMediaCount()
        {
            RefreshEventList();
        }

        public void RefreshNotesCount()
        {
            RefreshEventList();
        }

        /// <summary>The grid shows the person selected while another view was in front.</summary>
        public void ViewActivated()
        {
            RefreshEventList();
        }

        public void ResetColumnWidths()
        {
            // Weights are relative: they sum to 112, so Fact gets 18/112, about 16% of the width;
            // the array must hold one weight per column.
            int[] weights = { 18, 18, 24, 28, 8, 8, 8 };
            for (int i = 0; i < weights.Length; i++)
            {
                _grid.Columns[i].FillWeight = weights[i];
            }
        }

        public void PreferencesChanged(ProgramSettingsInfoChanged.SettingsChanged info)
        {
            RefreshEventList();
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

        public void PrivatizeControl(bool privatized)
        {
            _grid.Enabled = !privatized;
        }

        /// <summary>The grid has no cut yet, so no row is dimmed.</summary>
        public void DimCutFact()
        {
        }

        private void Select(System.Func<DataGridViewRow, bool> match)
        {
            DataGridViewRow row = _grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(match);
            if (row == null)
            {
                // No matching row leaves the current cell unchanged.
                return;
            }

            _loading = true;
            _grid.CurrentCell = row.Cells[0];
            _loading = false;
        }

        private void RowSelected()
        {
            if (_loading || _grid.CurrentRow == null)
            {
                return;
            }

            if (_grid.CurrentRow.Tag is IFact fact)
            {
                _presenter.SelectFact(fact);
            }
            else
            {
                _presenter.SelectAutoRIN();
            }
        }

        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete acts only on fact rows, never on the automatic number row, and does nothing
            // in a read-only tree.
            if (e.KeyCode == Keys.Delete && _grid.CurrentRow?.Tag is IFact fact && !_presenter.DBManager.IsReadOnly)
            {
                int index = _grid.CurrentRow.Index;
                _presenter.DeleteFact(fact);
                // Picks the row now at the deleted row's index, or the last row: deleting row 4 of
                // rows 0 to 4 leaves four rows, and Min(4, 3) picks row 3.
                Select(row => row.Index == System.Math.Min(index, _grid.Rows.Count - 1));
                // Select muted the selection event, so the new row is sent to the presenter here.
                RowSelected();
            }
        }
    }
}
