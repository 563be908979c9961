using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace VELBELIO.People.Collection
{
    /// <summary>
    /// Shows the facts of the person merged into (the destination) and of the person merged from
    /// (the source) side by side. Each fact of the source stands beside the destination's preferred
    /// fact of its type; where there is one, the user picks a MergeAction (Alternate at first). A
    /// fact only the source has is added; the destination's other facts stay.
    /// </summary>
    public partial class MergePeopleDialog : Form
    {
        public MergePeopleDialog()
        {
            InitializeComponent();
            columnAction.Items.AddRange(Enum.GetNames(typeof(MergeAction)));
        }

        public void ShowPeople(IPerson destination, IPerson source)
        {
            labelInfo.Text = string.Format(labelInfo.Text, Label(destination), Label(source));
            List<IFact> paired = new List<IFact>();
            foreach (IFact fact in source.Facts)
            {
                IFact kept = destination.Facts.GetPreferred(fact.Type.ID);
                int row = gridFacts.Rows.Add(fact.Type.ToString(), Value(kept), Value(fact));
                gridFacts.Rows[row].Tag = fact;
                if (kept == null)
                {
                    NoAction(gridFacts.Rows[row]);
                }
                else
                {
                    gridFacts.Rows[row].Cells[columnAction.Index].Value = MergeAction.Alternate.ToString();
                    paired.Add(kept);
                }
            }
            foreach (IFact fact in destination.Facts.Except(paired))
            {
                NoAction(gridFacts.Rows[gridFacts.Rows.Add(fact.Type.ToString(), Value(fact), string.Empty)]);
            }
        }

        private void NoAction(DataGridViewRow row)
        {
            DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)row.Cells[columnAction.Index];
            cell.ReadOnly = true;
            cell.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
        }

        /// <summary>The action chosen for each fact of the source that the destination also has.</summary>
        public IDictionary<IFact, MergeAction> Actions
        {
            get
            {
                return gridFacts.Rows.Cast<DataGridViewRow>()
                    .Where(r => r.Tag != null && r.Cells[columnAction.Index].Value != null)
                    .ToDictionary(r => (IFact)r.Tag, r => (MergeAction)Enum.Parse(typeof(MergeAction), (string)r.Cells[columnAction.Index].Value));
            }
        }

        private static string Label(IPerson person)
        {
            return person + " (" + person.GetAutoReferenceNumber() + ")";
        }

        /// <summary>A name as the name; other facts as their date, place and description.</summary>
        private static string Value(IFact fact)
        {
            return fact == null ? string.Empty
                : fact is IPersonName && fact.Type.ID == FactTypeID.Name ? fact.ToString()
                : string.Join(", ", new[] { fact.ToString("d"), fact.ToString("p"), fact.ToString("t") }.Where(s => s.Length > 0));
        }
    }
}
