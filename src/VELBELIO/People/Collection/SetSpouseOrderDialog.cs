using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace VELBELIO.People.Collection
{
    /// <summary>
    /// People > Sort Relationships: the person's couples in their order, with Move up and Move
    /// down. Relationships gives the order the user left.
    /// </summary>
    public partial class SetSpouseOrderDialog : Form
    {
        private IPerson _person;

        public SetSpouseOrderDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>The person whose couples are listed; setting it lists them.</summary>
        public IPerson Person
        {
            get { return _person; }
            set
            {
                _person = value;
                this.lstSpouses.Items.Clear();
                foreach (IRelationship couple in value.GetRelationships(false))
                {
                    this.lstSpouses.Items.Add(new SpouseEntry(couple, value));
                }

                if (this.lstSpouses.Items.Count > 0)
                {
                    this.lstSpouses.SelectedIndex = 0;
                }
            }
        }

        public IList<IRelationship> Relationships
        {
            get
            {
                return this.lstSpouses.Items.Cast<SpouseEntry>().Select(entry => entry.Couple).ToList();
            }
        }

        /// <summary>Moves the selected couple by step places (-1 up, 1 down).</summary>
        public void MoveSelected(int step)
        {
            int index = this.lstSpouses.SelectedIndex, target = index + step;
            if (index < 0 || target < 0 || target >= this.lstSpouses.Items.Count)
            {
                return;
            }

            object entry = this.lstSpouses.Items[index];
            this.lstSpouses.Items.RemoveAt(index);
            this.lstSpouses.Items.Insert(target, entry);
            this.lstSpouses.SelectedIndex = target;
        }

        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            this.MoveSelected(-1);
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            this.MoveSelected(1);
        }

        /// <summary>One row: the other partner's name (or the couple's names without one).</summary>
        private class SpouseEntry
        {
            public SpouseEntry(IRelationship couple, IPerson person)
            {
                this.Couple = couple;
                this.Text = (couple.Primary == person ? couple.Secondary : couple.Primary)?.ToString() ?? couple.ToString();
            }

            public IRelationship Couple { get; }

            private string Text { get; }

            public override string ToString()
            {
                return this.Text;
            }
        }
    }
}
