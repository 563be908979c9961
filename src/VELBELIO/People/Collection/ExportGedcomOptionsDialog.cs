/*
 * A modal dialog that lets the user pick a GEDCOM destination and character set before export. The
 * constructor fills both lists under the _inCode flag, so the destination change handler does not
 * run while the dialog is being built. After that, each destination choice selects a matching
 * character set and may lock the character-set list. Callers read Dest and CharSet after the
 * dialog closes and check DialogResult, which stays Cancel unless the OK button (button1, also the
 * accept button) is used.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VELBELIO.Export;
using VELBELIO.Import;
using VELBELIO.Shared;


namespace VELBELIO.People.Collection
{
    public partial class ExportGedcomOptionsDialog : Form
    {
        private Dictionary<GedcomCharSet, string> _charSetStrings;
        /// <summary>
        /// This is the reverse of _charSetStrings and is built from it, so that CharSet can map the
        /// displayed text back to the enum. The two must hold the same labels.
        /// </summary>
        private Dictionary<string, GedcomCharSet> _charSetLookup;
        private bool _inCode;

        public GedcomCharSet CharSet
        {
            // Reads the shown text rather than the index, because the list order (ANSI, ASCII,
            // UTF-8) differs from the order of _charSetStrings.
            get { return _charSetLookup[this.cmbCharSet.SelectedItem.ToString()]; }
        }

        public GedcomDest Dest
        {
            // Relies on the cmbDest item order matching the GedcomDest numeric values: Other
            // first, then the VELBELIO entries in the order they are added.
            get { return (GedcomDest)this.cmbDest.SelectedIndex; }
        }

        public ExportGedcomOptionsDialog()
        {
            InitializeComponent();

            helpProvider.HelpNamespace = Utils.GetHelpFilePath();
            DialogResult = DialogResult.Cancel;
            _inCode = true;

            _charSetStrings = new Dictionary<GedcomCharSet, string>();
            _charSetStrings.Add(GedcomCharSet.ANSI, "ANSI");
            _charSetStrings.Add(GedcomCharSet.UTF8, "UTF-8");
            _charSetStrings.Add(GedcomCharSet.ASCII, "ASCII");

            _charSetLookup = new Dictionary<string, GedcomCharSet>();
            foreach (GedcomCharSet charset in _charSetStrings.Keys)
            {
                _charSetLookup.Add(_charSetStrings[charset], charset);
            }

            cmbCharSet.Items.Clear();
            cmbCharSet.Items.Add(_charSetStrings[GedcomCharSet.ANSI]);
            cmbCharSet.Items.Add(_charSetStrings[GedcomCharSet.ASCII]);
            cmbCharSet.Items.Add(_charSetStrings[GedcomCharSet.UTF8]);
            // Index 2 is UTF-8 in the order added above. This matches what the handler picks for
            // Other, the initial destination, and the list starts locked for the same reason.
            cmbCharSet.SelectedIndex = 2;
            cmbCharSet.Enabled = false;

            cmbDest.Items.Clear();
            cmbDest.Items.Add(GlobalStrings.GedcomOther);
            cmbDest.Items.Add(GlobalStrings.GedcomVELBELIO16);
            cmbDest.Items.Add(GlobalStrings.GedcomVELBELIO2008);
            cmbDest.Items.Add(GlobalStrings.GedcomVELBELIO2009);
            cmbDest.Items.Add(GlobalStrings.GedcomVELBELIO2010);
            cmbDest.Items.Add(GlobalStrings.GedcomVELBELIO2011);
            cmbDest.Items.Add(GlobalStrings.GedcomVELBELIO2012);
            cmbDest.SelectedIndex = 0;

            _inCode = false;
        }

        private void cmbDest_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_inCode)
            {
                return;
            }

            GedcomCharSet charset = GedcomCharSet.ANSI;
            GedcomDest dest = (GedcomDest)cmbDest.SelectedIndex;

            cmbCharSet.Enabled = true;
            // Example: choosing the 2008 entry selects ANSI and locks the list, while the 2011
            // entry selects UTF-8 but leaves the list open.
            switch (dest)
            {
                case GedcomDest.VELBELIO16:
                case GedcomDest.VELBELIO2008:
                    charset = GedcomCharSet.ANSI;
                    cmbCharSet.Enabled = false;
                    break;
                case GedcomDest.VELBELIO2009:
                case GedcomDest.VELBELIO2010:
                    charset = GedcomCharSet.ANSI;
                    break;
                case GedcomDest.VELBELIO2011:
                    charset = GedcomCharSet.UTF8;
                    break;
                case GedcomDest.Other:
                    charset = GedcomCharSet.UTF8;
                    cmbCharSet.Enabled = false;
                    break;
                // Destinations not listed, such as VELBELIO2012, get UTF-8 and leave the choice open.
                default:
                    charset = GedcomCharSet.UTF8;
                    break;
            }

            // Matches by label, because the list order differs from the enum order.
            for (int i = 0; i < cmbCharSet.Items.Count; i++)
            {
                if (cmbCharSet.Items[i].ToString() == _charSetStrings[charset])
                {
                    cmbCharSet.SelectedIndex = i;
                    break;
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            HelpUtility.ShowHelp(helpProvider.HelpNamespace, helpProvider.GetHelpNavigator(this), helpProvider.GetHelpKeyword(this));
        }
    }
}
