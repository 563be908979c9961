using System;
using System.Windows.Forms;
using VELBELIO.Shared;

namespace VELBELIO.People.Collection
{
    public partial class SortChildrenByBirthDialog : Form
    {
        public bool SortAll { get { return this.rbtnSortAll.Checked; } }
        public bool BackupBeforeSorting { get { return this.chkBackup.Checked; } }
        public bool SortChildrenWithoutPrompt { get { return this.chkShowWithoutPrompt.Checked; } }

        public SortChildrenByBirthDialog()
        {
            this.InitializeComponent();

            // A help provider namespace is generated here because using the Help Namespace designer property does not always
            // generate a null help namespace, causing the help provider to break.
            this.helpProvider.HelpNamespace = Utils.GetHelpFilePath();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            HelpUtility.ShowHelp(this.helpProvider.HelpNamespace, this.helpProvider.GetHelpNavigator(this), this.helpProvider.GetHelpKeyword(this));
        }

        private void rbtnSort_CheckedChanged(object sender, EventArgs e)
        {
            // Backup is offered only with "sort all". Choosing the family option clears and
            // disables it, so BackupBeforeSorting is then false. Only rbtnSortFamily is wired, but
            // it fires on both changes because the two radio buttons toggle each other.
            if (this.rbtnSortFamily.Checked)
            {
                this.chkBackup.Checked = false;
            }

            this.chkBackup.Enabled = this.rbtnSortAll.Checked;
        }
    }
}
