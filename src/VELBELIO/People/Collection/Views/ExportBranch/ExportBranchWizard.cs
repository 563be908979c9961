/*
 * Runs a four-page wizard that picks a root person, collects export options and a file name, and
 * writes that person's branch to a GEDCOM file. Once the object builder has built it, OnBuiltUp
 * fills the person list and shows page 0. Pages change only through ShowPage, because the
 * Selecting handler cancels any switch made while _paging is false. The chosen person is kept in
 * _root, which list selection and Find update. RootPerson reads it to default the file name and to
 * hand it to the presenter in Finish.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using MyFamily.Shared.Interfaces;
using VELBELIO.Export;
using VELBELIO.Shared;

namespace VELBELIO.People.Collection.Views.ExportBranch
{
    /// <summary>
    /// People > Export Branch: the branch's root person, what to include, the file and its format,
    /// then the result. Finish writes the presenter's branch to a GEDCOM file. The layout and texts
    /// come from ExportBranch.resx through the ExportBranch accessor.
    /// </summary>
    public class ExportBranchWizard : Form, IExportBranch, IBuilderAware
    {
        /// <summary>
        /// Receives the injected presenter; Finish gives it the data service and root person before
        /// asking it for the ancestors to write.
        /// </summary>
        private ExportBranchPresenter _presenter;
        /// <summary>
        /// True only while ShowPage changes the tab, so tabControl1_Selecting lets that change
        /// through and cancels the user's own clicks on tabs.
        /// </summary>
        private bool _paging;
        /// <summary>
        /// The current root person; null when no row is selected, which keeps Next disabled.
        /// </summary>
        private IPerson _root;

        private HelpProvider helpProvider;
        private Panel panel1;
        private PictureBox pictureBox1;
        private Label labelHeaderText;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private Label lblName;
        private TextBox txtName;
        private Button btnFindPrev;
        private Button btnFindNext;
        private ListView lstPerson;
        private ColumnHeader colNameAll;
        private ColumnHeader colBirthDateAll;
        private CheckBox checkBoxIncludeMedia;
        private CheckBox checkBoxIncludePrivateFacts;
        private CheckBox checkBoxIncludePrivateNotes;
        private CheckBox checkBoxIncludePrivateMedia;
        private CheckBox checkBoxIncludeStickyNotes;
        private CheckBox checkBoxIncludeTasks;
        private CheckBox checkBoxPrivatize;
        private Label labelExportName;
        private TextBox textBoxExportedBranchName;
        private Label labelOutputFormat;
        private ComboBox comboBoxOutputFormat;
        private CheckBox checkBoxAttachToEmail;
        private CheckBox checkBoxOpenBranchLocation;
        private CheckBox checkBoxOpenInVelbelio;
        private Label labelLargeFileWarning;
        private Label labelSuccess;
        private Button buttonPrev;
        private Button buttonNext;
        private Button buttonCancel;
        private Button button5;

        public ExportBranchWizard()
        {
            InitializeComponent();
        }

        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        [ServiceDependency]
        public IDataService DataService { get; set; }

        [CreateNew]
        public ExportBranchPresenter Presenter
        {
            set
            {
                _presenter = value;
                // Links the presenter back to this view as soon as the builder creates it.
                _presenter.View = this;
            }
        }

        /// <summary>Lists the tree's people by name and picks the selected person as the root.</summary>
        void IBuilderAware.OnBuiltUp(string id)
        {
            IPerson selected = (IPerson)WorkItem.RootWorkItem.State["SelectedPerson"];
            // People are listed in ToString order, and each row is tagged with its IPerson so that
            // selection and Find can map rows back to people.
            foreach (IPerson person in DataService.People.OrderBy(p => p.ToString()))
            {
                ListViewItem item = lstPerson.Items.Add(person.ToString());
                item.SubItems.Add(person.Birth?.ToString("d") ?? string.Empty);
                item.Tag = person;
                item.Selected = person == selected;
            }
            // Set after the loop. With no selected person, the fallback is the first person by
            // name, the same person the first row shows, so _root and the highlighted row agree.
            _root = selected ?? DataService.People.OrderBy(p => p.ToString()).FirstOrDefault();
            if (selected == null && lstPerson.Items.Count > 0)
            {
                lstPerson.Items[0].Selected = true;
            }

            ShowPage(0);
        }

        void IBuilderAware.OnTearingDown()
        {
        }

        /// <summary>The person picked in the list (kept here: a list with no window yet tells no selection).</summary>
        private IPerson RootPerson
        {
            get
            {
                return _root;
            }
        }

        private void ShowPage(int index)
        {
            // Raised only around the change so the Selecting handler does not cancel it.
            _paging = true;
            tabControl1.SelectedIndex = index;
            _paging = false;
            labelHeaderText.Text = tabControl1.SelectedTab.Text;
            // Pages 0 to 2 take input and page 3 shows the result. Example: on page 1 both Back
            // and Next are enabled, while on page 3 neither is.
            buttonPrev.Enabled = index > 0 && index < 3;
            buttonNext.Enabled = index < 3 && RootPerson != null;
            buttonNext.Text = index == 2 ? GlobalStrings.Finish : ExportBranch.buttonNext_Text;
            buttonCancel.Text = index == 3 ? GlobalStrings.Close : ExportBranch.buttonCancel_Text;
            // The file name defaults to the root's name on first reaching page 2; a name typed
            // earlier is kept when the user goes back and forth.
            if (index == 2 && textBoxExportedBranchName.Text.Length == 0)
            {
                textBoxExportedBranchName.Text = RootPerson.ToString();
            }
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            // Pages 0 and 1 just advance. On page 2 the button reads Finish, and the result page
            // appears only if Finish returns true.
            if (tabControl1.SelectedIndex < 2)
            {
                ShowPage(tabControl1.SelectedIndex + 1);
            }
            else if (Finish())
            {
                ShowPage(3);
            }
        }

        /// <summary>
        /// Asks for the GEDCOM options, then writes the branch to the file (in the documents folder
        /// unless the name holds a folder) and hands it on as the boxes ask.
        /// </summary>
        private bool Finish()
        {
            string name = textBoxExportedBranchName.Text.Trim();
            // An empty or blank name stops here with focus in the box, so the user stays on page
            // 2.
            if (name.Length == 0)
            {
                MessageBox.Show(this, GlobalStrings.ExportBranchNoFileName, Text);
                textBoxExportedBranchName.Focus();
                return false;
            }
            GedcomOptions options = new GedcomOptions
            {
                IncludeMedia = checkBoxIncludeMedia.Checked,
                IncludePrivateFacts = checkBoxIncludePrivateFacts.Checked,
                IncludePrivateNotes = checkBoxIncludePrivateNotes.Checked,
                IncludePrivateMedia = checkBoxIncludePrivateMedia.Checked,
                Privatize = checkBoxPrivatize.Checked
            };
            using (ExportGedcomOptionsDialog optionsDialog = new ExportGedcomOptionsDialog())
            {
                WorkItem.RootWorkItem.Workspaces["ModalWindows"].Show(optionsDialog);
                // Cancelling the options dialog leaves the wizard on page 2 and writes nothing.
                if (optionsDialog.DialogResult != DialogResult.OK)
                {
                    return false;
                }

                options.CharSet = optionsDialog.CharSet;
                options.Dest = optionsDialog.Dest;
            }
            // Path.Combine returns an absolute name unchanged; a relative one lands in the
            // documents folder. Example: "Smith" becomes Documents\Smith.ged, while "Smith.txt"
            // keeps its own extension.
            string fileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), name);
            if (!Path.HasExtension(fileName))
            {
                fileName += ".ged";
            }

            // Creates any folders the name contains, such as "Branches\Smith", so the write can
            // open the file.
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            // Both values must be set before GetAncestors is called.
            _presenter.DbManager = DataService;
            _presenter.RootPerson = RootPerson;
            new GedcomWriter(options).Write(fileName, _presenter.GetAncestors());
            labelSuccess.Text = ExportBranch.labelSuccess_Text + Environment.NewLine + fileName;

            if (checkBoxOpenBranchLocation.Checked)
            {
                Open(Path.GetDirectoryName(fileName));
            }

            if (checkBoxAttachToEmail.Checked)
            {
                // The file name becomes the subject and the full path goes in the attachment
                // parameter, both escaped so that spaces and separators survive in the link.
                Open("mailto:?subject=" + Uri.EscapeDataString(Path.GetFileName(fileName)) + "&attachment=" + Uri.EscapeDataString(fileName));
            }

            if (checkBoxOpenInVelbelio.Checked)
            {
                Open(fileName);
            }

            return true;
        }

        /// <summary>Hands a folder, file or link to the system; a machine with no program for it gets a message.</summary>
        private void Open(string target)
        {
            try
            {
                // The system picks the program for the folder, file or mailto link.
                Process.Start(target);
            }
            catch (Exception e) when (e is System.ComponentModel.Win32Exception || e is InvalidOperationException || e is FileNotFoundException)
            {
                // Only the three listed exception types become a message; any other exception
                // propagates to Finish's caller.
                MessageBox.Show(this, string.Format(GlobalStrings.NoProgramToOpen, target), Text);
            }
        }

        private void buttonPrev_Click(object sender, EventArgs e)
        {
            ShowPage(tabControl1.SelectedIndex - 1);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Closing from the result page reports OK, since the file was written; closing from
            // any earlier page reports Cancel.
            DialogResult = tabControl1.SelectedIndex == 3 ? DialogResult.OK : DialogResult.Cancel;
            Close();
        }

        private void button5_Click(object sender, EventArgs e)
        {
            // Opens help using the namespace, navigator and keyword the help provider holds for
            // this form.
            HelpUtility.ShowHelp(helpProvider.HelpNamespace, helpProvider.GetHelpNavigator(this), helpProvider.GetHelpKeyword(this));
        }

        /// <summary>The pages change only through Back, Next and Finish.</summary>
        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            e.Cancel = !_paging;
        }

        /// <summary>Selects the next (or, going back, the previous) person whose name holds the search text.</summary>
        private void Find(int step)
        {
            int count = lstPerson.Items.Count;
            // The search starts from the current root's row, or -1 if the root is not listed.
            int start = lstPerson.Items.Cast<ListViewItem>().ToList().FindIndex(item => item.Tag == _root);
            // Going backward from no row, starting at 0 makes the first candidate wrap to the last
            // row; going forward from -1, the first candidate is row 0.
            if (start < 0 && step < 0)
            {
                start = 0;
            }

            for (int i = 1; i <= count; i++)
            {
                // The double modulo keeps negative offsets in range. Example: with 5 rows, start 0
                // and step -1, (-1 % 5 + 5) % 5 = 4, the last row. The loop visits every row once
                // and ends on the start row itself.
                ListViewItem found = lstPerson.Items[((start + i * step) % count + count) % count];
                // An empty search text matches every name, so the next row in the chosen direction
                // is taken.
                if (found.Text.IndexOf(txtName.Text.Trim(), StringComparison.CurrentCultureIgnoreCase) >= 0)
                {
                    foreach (ListViewItem item in lstPerson.Items)
                    {
                        item.Selected = item == found;
                    }

                    found.EnsureVisible();
                    // Set here as well as through selection, so that the next Find continues from
                    // this row.
                    _root = (IPerson)found.Tag;
                    buttonNext.Enabled = true;
                    return;
                }
            }
        }

        private void InitializeComponent()
        {
            helpProvider = new HelpProvider();
            panel1 = new Panel();
            pictureBox1 = new PictureBox();
            labelHeaderText = new Label();
            tabControl1 = new TabControl();
            tabPage1 = new TabPage();
            tabPage2 = new TabPage();
            tabPage3 = new TabPage();
            tabPage4 = new TabPage();
            lblName = new Label();
            txtName = new TextBox();
            btnFindPrev = new Button();
            btnFindNext = new Button();
            lstPerson = new ListView();
            colNameAll = new ColumnHeader();
            colBirthDateAll = new ColumnHeader();
            checkBoxIncludeMedia = new CheckBox();
            checkBoxIncludePrivateFacts = new CheckBox();
            checkBoxIncludePrivateNotes = new CheckBox();
            checkBoxIncludePrivateMedia = new CheckBox();
            checkBoxIncludeStickyNotes = new CheckBox();
            checkBoxIncludeTasks = new CheckBox();
            checkBoxPrivatize = new CheckBox();
            labelExportName = new Label();
            textBoxExportedBranchName = new TextBox();
            labelOutputFormat = new Label();
            comboBoxOutputFormat = new ComboBox();
            checkBoxAttachToEmail = new CheckBox();
            checkBoxOpenBranchLocation = new CheckBox();
            checkBoxOpenInVelbelio = new CheckBox();
            labelLargeFileWarning = new Label();
            labelSuccess = new Label();
            buttonPrev = new Button();
            buttonNext = new Button();
            buttonCancel = new Button();
            button5 = new Button();
            SuspendLayout();
            helpProvider.HelpNamespace = Utils.GetHelpFilePath();
            //
            // panel1: the header
            //
            Lay(panel1, ExportBranch.panel1_Location, ExportBranch.panel1_Size, ExportBranch.panel1_TabIndex, ExportBranch.panel1_ShowHelp);
            panel1.Anchor = ExportBranch.panel1_Anchor;
            panel1.BackColor = SystemColors.Window;
            panel1.Controls.Add(labelHeaderText);
            panel1.Controls.Add(pictureBox1);
            Lay(pictureBox1, ExportBranch.pictureBox1_Location, ExportBranch.pictureBox1_Size, ExportBranch.pictureBox1_TabIndex, ExportBranch.pictureBox1_ShowHelp);
            pictureBox1.SizeMode = ExportBranch.pictureBox1_SizeMode;
            Lay(labelHeaderText, ExportBranch.labelHeaderText_Location, ExportBranch.labelHeaderText_Size, ExportBranch.labelHeaderText_TabIndex, ExportBranch.labelHeaderText_ShowHelp);
            labelHeaderText.Anchor = ExportBranch.labelHeaderText_Anchor;
            labelHeaderText.TextAlign = ExportBranch.labelHeaderText_TextAlign;
            labelHeaderText.Font = new Font(Font, FontStyle.Bold);
            //
            // tabControl1: one page each for the root person, what to include, the file, the result
            //
            Lay(tabControl1, ExportBranch.tabControl1_Location, ExportBranch.tabControl1_Size, ExportBranch.tabControl1_TabIndex, ExportBranch.tabControl1_ShowHelp);
            tabControl1.Anchor = ExportBranch.tabControl1_Anchor;
            tabControl1.Controls.AddRange(new Control[] { tabPage1, tabPage2, tabPage3, tabPage4 });
            tabControl1.Selecting += tabControl1_Selecting;
            Lay(tabPage1, ExportBranch.tabPage1_Location, ExportBranch.tabPage1_Size, ExportBranch.tabPage1_TabIndex, ExportBranch.tabPage1_ShowHelp);
            tabPage1.Padding = ExportBranch.tabPage1_Padding;
            tabPage1.Text = ExportBranch.tabPage1_Text;
            tabPage1.Controls.AddRange(new Control[] { lblName, txtName, btnFindPrev, btnFindNext, lstPerson });
            Lay(tabPage2, ExportBranch.tabPage2_Location, ExportBranch.tabPage2_Size, ExportBranch.tabPage2_TabIndex, ExportBranch.tabPage2_ShowHelp);
            tabPage2.Padding = ExportBranch.tabPage2_Padding;
            tabPage2.Text = ExportBranch.tabPage2_Text;
            tabPage2.Controls.AddRange(new Control[] { checkBoxIncludeMedia, checkBoxIncludePrivateFacts, checkBoxIncludePrivateNotes, checkBoxIncludePrivateMedia, checkBoxIncludeStickyNotes, checkBoxIncludeTasks, checkBoxPrivatize });
            Lay(tabPage3, ExportBranch.tabPage3_Location, ExportBranch.tabPage3_Size, ExportBranch.tabPage3_TabIndex, ExportBranch.tabPage3_ShowHelp);
            tabPage3.Padding = ExportBranch.tabPage3_Padding;
            tabPage3.Text = ExportBranch.tabPage3_Text;
            tabPage3.Controls.AddRange(new Control[] { labelExportName, textBoxExportedBranchName, labelOutputFormat, comboBoxOutputFormat, checkBoxAttachToEmail, checkBoxOpenBranchLocation, checkBoxOpenInVelbelio, labelLargeFileWarning });
            Lay(tabPage4, ExportBranch.tabPage4_Location, ExportBranch.tabPage4_Size, ExportBranch.tabPage4_TabIndex, ExportBranch.tabPage4_ShowHelp);
            tabPage4.Padding = ExportBranch.tabPage4_Padding;
            tabPage4.Text = ExportBranch.tabPage4_Text;
            tabPage4.Controls.Add(labelSuccess);
            //
            // tabPage1: the root person, found by name
            //
            lblName.AutoSize = ExportBranch.lblName_AutoSize;
            Lay(lblName, ExportBranch.lblName_Location, ExportBranch.lblName_Size, ExportBranch.lblName_TabIndex, ExportBranch.lblName_ShowHelp);
            lblName.ImeMode = ExportBranch.lblName_ImeMode;
            lblName.Text = ExportBranch.lblName_Text;
            Lay(txtName, ExportBranch.txtName_Location, ExportBranch.txtName_Size, ExportBranch.txtName_TabIndex, ExportBranch.txtName_ShowHelp);
            txtName.Anchor = ExportBranch.txtName_Anchor;
            txtName.MaxLength = ExportBranch.txtName_MaxLength;
            // The accessor gives the find buttons image indexes but no image list: they show arrows.
            Lay(btnFindPrev, ExportBranch.btnFindPrev_Location, ExportBranch.btnFindPrev_Size, ExportBranch.btnFindPrev_TabIndex, ExportBranch.btnFindPrev_ShowHelp);
            btnFindPrev.Anchor = ExportBranch.btnFindPrev_Anchor;
            btnFindPrev.Enabled = ExportBranch.btnFindPrev_Enabled;
            btnFindPrev.ImageIndex = ExportBranch.btnFindPrev_ImageIndex;
            btnFindPrev.ImeMode = ExportBranch.btnFindPrev_ImeMode;
            btnFindPrev.Text = "<";
            btnFindPrev.Click += (sender, e) => Find(-1);
            Lay(btnFindNext, ExportBranch.btnFindNext_Location, ExportBranch.btnFindNext_Size, ExportBranch.btnFindNext_TabIndex, ExportBranch.btnFindNext_ShowHelp);
            btnFindNext.Anchor = ExportBranch.btnFindNext_Anchor;
            btnFindNext.Enabled = ExportBranch.btnFindNext_Enabled;
            btnFindNext.ImageIndex = ExportBranch.btnFindNext_ImageIndex;
            btnFindNext.ImeMode = ExportBranch.btnFindNext_ImeMode;
            btnFindNext.Text = ">";
            btnFindNext.Click += (sender, e) => Find(1);
            Lay(lstPerson, ExportBranch.lstPerson_Location, ExportBranch.lstPerson_Size, ExportBranch.lstPerson_TabIndex, ExportBranch.lstPerson_ShowHelp);
            lstPerson.Anchor = ExportBranch.lstPerson_Anchor;
            lstPerson.View = View.Details;
            lstPerson.FullRowSelect = true;
            lstPerson.MultiSelect = false;
            lstPerson.HideSelection = false;
            lstPerson.Columns.AddRange(new[] { colNameAll, colBirthDateAll });
            lstPerson.SelectedIndexChanged += (sender, e) =>
            {
                _root = lstPerson.SelectedItems.Count == 0 ? null : (IPerson)lstPerson.SelectedItems[0].Tag;
                buttonNext.Enabled = _root != null;
            };
            colNameAll.Text = ExportBranch.colNameAll_Text;
            colNameAll.Width = ExportBranch.colNameAll_Width;
            colBirthDateAll.Text = ExportBranch.colBirthDateAll_Text;
            colBirthDateAll.Width = ExportBranch.colBirthDateAll_Width;
            //
            // tabPage2: what to include
            //
            Check(checkBoxIncludeMedia, ExportBranch.checkBoxIncludeMedia_AutoSize, ExportBranch.checkBoxIncludeMedia_Text);
            Lay(checkBoxIncludeMedia, ExportBranch.checkBoxIncludeMedia_Location, ExportBranch.checkBoxIncludeMedia_Size, ExportBranch.checkBoxIncludeMedia_TabIndex, ExportBranch.checkBoxIncludeMedia_ShowHelp);
            checkBoxIncludeMedia.Checked = true;
            Check(checkBoxIncludePrivateFacts, ExportBranch.checkBoxIncludePrivateFacts_AutoSize, ExportBranch.checkBoxIncludePrivateFacts_Text);
            Lay(checkBoxIncludePrivateFacts, ExportBranch.checkBoxIncludePrivateFacts_Location, ExportBranch.checkBoxIncludePrivateFacts_Size, ExportBranch.checkBoxIncludePrivateFacts_TabIndex, ExportBranch.checkBoxIncludePrivateFacts_ShowHelp);
            Check(checkBoxIncludePrivateNotes, ExportBranch.checkBoxIncludePrivateNotes_AutoSize, ExportBranch.checkBoxIncludePrivateNotes_Text);
            Lay(checkBoxIncludePrivateNotes, ExportBranch.checkBoxIncludePrivateNotes_Location, ExportBranch.checkBoxIncludePrivateNotes_Size, ExportBranch.checkBoxIncludePrivateNotes_TabIndex, ExportBranch.checkBoxIncludePrivateNotes_ShowHelp);
            Check(checkBoxIncludePrivateMedia, ExportBranch.checkBoxIncludePrivateMedia_AutoSize, ExportBranch.checkBoxIncludePrivateMedia_Text);
            Lay(checkBoxIncludePrivateMedia, ExportBranch.checkBoxIncludePrivateMedia_Location, ExportBranch.checkBoxIncludePrivateMedia_Size, ExportBranch.checkBoxIncludePrivateMedia_TabIndex, ExportBranch.checkBoxIncludePrivateMedia_ShowHelp);
            // Sticky notes and tasks belong to other modules, which hold none here.
            Check(checkBoxIncludeStickyNotes, ExportBranch.checkBoxIncludeStickyNotes_AutoSize, ExportBranch.checkBoxIncludeStickyNotes_Text);
            Lay(checkBoxIncludeStickyNotes, ExportBranch.checkBoxIncludeStickyNotes_Location, ExportBranch.checkBoxIncludeStickyNotes_Size, ExportBranch.checkBoxIncludeStickyNotes_TabIndex, ExportBranch.checkBoxIncludeStickyNotes_ShowHelp);
            checkBoxIncludeStickyNotes.ImeMode = ExportBranch.checkBoxIncludeStickyNotes_ImeMode;
            Check(checkBoxIncludeTasks, ExportBranch.checkBoxIncludeTasks_AutoSize, ExportBranch.checkBoxIncludeTasks_Text);
            Lay(checkBoxIncludeTasks, ExportBranch.checkBoxIncludeTasks_Location, ExportBranch.checkBoxIncludeTasks_Size, ExportBranch.checkBoxIncludeTasks_TabIndex, ExportBranch.checkBoxIncludeTasks_ShowHelp);
            Check(checkBoxPrivatize, ExportBranch.checkBoxPrivatize_AutoSize, ExportBranch.checkBoxPrivatize_Text);
            Lay(checkBoxPrivatize, ExportBranch.checkBoxPrivatize_Location, ExportBranch.checkBoxPrivatize_Size, ExportBranch.checkBoxPrivatize_TabIndex, ExportBranch.checkBoxPrivatize_ShowHelp);
            //
            // tabPage3: the file, its format and what happens to it
            //
            labelExportName.AutoSize = ExportBranch.labelExportName_AutoSize;
            Lay(labelExportName, ExportBranch.labelExportName_Location, ExportBranch.labelExportName_Size, ExportBranch.labelExportName_TabIndex, ExportBranch.labelExportName_ShowHelp);
            labelExportName.Text = ExportBranch.labelExportName_Text;
            Lay(textBoxExportedBranchName, ExportBranch.textBoxExportedBranchName_Location, ExportBranch.textBoxExportedBranchName_Size, ExportBranch.textBoxExportedBranchName_TabIndex, ExportBranch.textBoxExportedBranchName_ShowHelp);
            textBoxExportedBranchName.Anchor = ExportBranch.textBoxExportedBranchName_Anchor;
            labelOutputFormat.AutoSize = ExportBranch.labelOutputFormat_AutoSize;
            Lay(labelOutputFormat, ExportBranch.labelOutputFormat_Location, ExportBranch.labelOutputFormat_Size, ExportBranch.labelOutputFormat_TabIndex, ExportBranch.labelOutputFormat_ShowHelp);
            labelOutputFormat.Text = ExportBranch.labelOutputFormat_Text;
            Lay(comboBoxOutputFormat, ExportBranch.comboBoxOutputFormat_Location, ExportBranch.comboBoxOutputFormat_Size, ExportBranch.comboBoxOutputFormat_TabIndex, ExportBranch.comboBoxOutputFormat_ShowHelp);
            comboBoxOutputFormat.Anchor = ExportBranch.comboBoxOutputFormat_Anchor;
            comboBoxOutputFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxOutputFormat.Items.Add(GlobalStrings.GedcomFormat);
            comboBoxOutputFormat.SelectedIndex = 0;
            Check(checkBoxAttachToEmail, ExportBranch.checkBoxAttachToEmail_AutoSize, ExportBranch.checkBoxAttachToEmail_Text);
            Lay(checkBoxAttachToEmail, ExportBranch.checkBoxAttachToEmail_Location, ExportBranch.checkBoxAttachToEmail_Size, ExportBranch.checkBoxAttachToEmail_TabIndex, ExportBranch.checkBoxAttachToEmail_ShowHelp);
            checkBoxAttachToEmail.CheckedChanged += (sender, e) => labelLargeFileWarning.Visible = checkBoxAttachToEmail.Checked;
            Check(checkBoxOpenBranchLocation, ExportBranch.checkBoxOpenBranchLocation_AutoSize, ExportBranch.checkBoxOpenBranchLocation_Text);
            Lay(checkBoxOpenBranchLocation, ExportBranch.checkBoxOpenBranchLocation_Location, ExportBranch.checkBoxOpenBranchLocation_Size, ExportBranch.checkBoxOpenBranchLocation_TabIndex, ExportBranch.checkBoxOpenBranchLocation_ShowHelp);
            Check(checkBoxOpenInVelbelio, ExportBranch.checkBoxOpenInVelbelio_AutoSize, ExportBranch.checkBoxOpenInVelbelio_Text);
            Lay(checkBoxOpenInVelbelio, ExportBranch.checkBoxOpenInVelbelio_Location, ExportBranch.checkBoxOpenInVelbelio_Size, ExportBranch.checkBoxOpenInVelbelio_TabIndex, ExportBranch.checkBoxOpenInVelbelio_ShowHelp);
            Lay(labelLargeFileWarning, ExportBranch.labelLargeFileWarning_Location, ExportBranch.labelLargeFileWarning_Size, ExportBranch.labelLargeFileWarning_TabIndex, ExportBranch.labelLargeFileWarning_ShowHelp);
            labelLargeFileWarning.Text = ExportBranch.labelLargeFileWarning_Text;
            labelLargeFileWarning.Visible = ExportBranch.labelLargeFileWarning_Visible;
            //
            // tabPage4: where the file is
            //
            labelSuccess.AutoSize = ExportBranch.labelSuccess_AutoSize;
            Lay(labelSuccess, ExportBranch.labelSuccess_Location, ExportBranch.labelSuccess_Size, ExportBranch.labelSuccess_TabIndex, ExportBranch.labelSuccess_ShowHelp);
            labelSuccess.Text = ExportBranch.labelSuccess_Text;
            //
            // the wizard's buttons
            //
            Lay(buttonPrev, ExportBranch.buttonPrev_Location, ExportBranch.buttonPrev_Size, ExportBranch.buttonPrev_TabIndex, ExportBranch.buttonPrev_ShowHelp);
            buttonPrev.Anchor = ExportBranch.buttonPrev_Anchor;
            buttonPrev.Enabled = ExportBranch.buttonPrev_Enabled;
            buttonPrev.Text = ExportBranch.buttonPrev_Text;
            buttonPrev.Click += buttonPrev_Click;
            Lay(buttonNext, ExportBranch.buttonNext_Location, ExportBranch.buttonNext_Size, ExportBranch.buttonNext_TabIndex, ExportBranch.buttonNext_ShowHelp);
            buttonNext.Anchor = ExportBranch.buttonNext_Anchor;
            buttonNext.Text = ExportBranch.buttonNext_Text;
            buttonNext.Click += buttonNext_Click;
            Lay(buttonCancel, ExportBranch.buttonCancel_Location, ExportBranch.buttonCancel_Size, ExportBranch.buttonCancel_TabIndex, ExportBranch.buttonCancel_ShowHelp);
            buttonCancel.Anchor = ExportBranch.buttonCancel_Anchor;
            buttonCancel.Text = ExportBranch.buttonCancel_Text;
            buttonCancel.Click += buttonCancel_Click;
            Lay(button5, ExportBranch.button5_Location, ExportBranch.button5_Size, ExportBranch.button5_TabIndex, ExportBranch.button5_ShowHelp);
            button5.Anchor = ExportBranch.button5_Anchor;
            button5.Text = ExportBranch.button5_Text;
            button5.Click += button5_Click;
            //
            // ExportBranchWizard
            //
            ClientSize = new Size(540, 420);
            Controls.AddRange(new Control[] { panel1, tabControl1, buttonPrev, buttonNext, buttonCancel, button5 });
            CancelButton = buttonCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = GlobalStrings.ExportBranch;
            ResumeLayout(false);
        }

        /// <summary>
        /// Sets a control's position, size, tab order and whether the help provider shows help for
        /// it, all from accessor values.
        /// </summary>
        private void Lay(Control control, Point location, Size size, int tabIndex, bool showHelp)
        {
            control.Location = location;
            control.Size = size;
            control.TabIndex = tabIndex;
            helpProvider.SetShowHelp(control, showHelp);
        }

        private static void Check(CheckBox checkBox, bool autoSize, string text)
        {
            checkBox.AutoSize = autoSize;
            checkBox.Text = text;
        }
    }
}
