using System.Collections.Generic;
using System.Windows.Forms;

namespace VELBELIO.People.Details
{
    /// <summary>
    /// Picks the preferred parents of a person among their parent couples; chkUpdatePedigree says
    /// whether the pedigree chart follows the choice.
    /// </summary>
    public partial class SetPreferredParentsDialog : Form
    {
        public SetPreferredParentsDialog()
        {
            this.InitializeComponent();
        }

        public IPerson PersonSelected { get; set; }

        public IPerson FamilyMemberSelected { get; set; }

        /// <summary>The couple picked; before Initialize, the one to pick first.</summary>
        public IRelationship PreferredParents
        {
            get { return (this.lstParents.SelectedItem as ParentsEntry)?.Couple; }
            set { this._preferred = value; }
        }

        public List<IRelationship> ParentList { get; set; }

        private IRelationship _preferred;

        /// <summary>Lists the couples, picks the preferred one (or the one the family member belongs to).</summary>
        public void Initialize()
        {
            this.lblParents.Text = string.Format(this.lblParents.Text, this.PersonSelected);
            this.lstParents.Items.Clear();
            foreach (IRelationship couple in this.ParentList)
            {
                int index = this.lstParents.Items.Add(new ParentsEntry(couple));
                bool member = this.FamilyMemberSelected != null && (couple.Primary == this.FamilyMemberSelected || couple.Secondary == this.FamilyMemberSelected);
                if (couple == this._preferred || (member && this._preferred == null))
                {
                    this.lstParents.SelectedIndex = index;
                }
            }
            if (this.lstParents.SelectedIndex < 0 && this.lstParents.Items.Count > 0)
            {
                this.lstParents.SelectedIndex = 0;
            }
        }

        private class ParentsEntry
        {
            public ParentsEntry(IRelationship couple)
            {
                this.Couple = couple;
            }

            public IRelationship Couple { get; }

            public override string ToString()
            {
                return this.Couple.ToString();
            }
        }
    }
}
