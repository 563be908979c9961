/*
 * Lists the links of one IWebLinkContainer in a two-column list whose rows carry their link in
 * Tag. Add and Edit collect a title and address through AskLink's dialog, and Delete removes the
 * selected link. Each change runs inside a CommandBoundary, after which DisplayLinks rebuilds the
 * whole list from the container. Open, from the toolbar or a double-click, hands the selected
 * address to Process.Start. AskLink shows its dialog through the root WorkItem's "ModalWindows"
 * workspace, so WorkItem must be set first.
 */
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using MyFamily.Shared.Interfaces;
using VELBELIO.Data;
using VELBELIO.Shared;
using VELBELIO.Shared.Commands;

namespace VELBELIO.UI.Common
{
    /// <summary>
    /// The web links of a person: title and address in a list, with Add, Edit, Delete (each one
    /// undoable change) and Open, which hands the address to the system.
    /// </summary>
    public class WebLinksTabView : UserControl
    {
        private readonly ToolStrip _tools = new ToolStrip { Name = "webLinksTools", GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top };
        private readonly ListView _list = new ListView { Name = "webLinksList", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
        private IWebLinkContainer _container;

        public WebLinksTabView()
        {
            // Column widths are in pixels.
            _list.Columns.Add(GlobalStrings.WebLinkTitle, 140);
            _list.Columns.Add(GlobalStrings.WebLinkAddress, 260);
            _tools.Items.Add(new ToolStripButton(GlobalStrings.WebLinkAdd, null, (sender, e) => AddLink()) { Name = "addButton" });
            _tools.Items.Add(new ToolStripButton(GlobalStrings.WebLinkEdit, null, (sender, e) => EditLink()) { Name = "editButton" });
            _tools.Items.Add(new ToolStripButton(GlobalStrings.WebLinkDelete, null, (sender, e) => DeleteLink()) { Name = "deleteButton" });
            _tools.Items.Add(new ToolStripButton(GlobalStrings.WebLinkOpen, null, (sender, e) => OpenLink()) { Name = "openButton" });
            _list.DoubleClick += (sender, e) => OpenLink();
            // The list is added before the top-docked toolbar, so the toolbar is laid out first
            // and the list fills the rest.
            Controls.Add(_list);
            Controls.Add(_tools);
        }

        /// <summary>
        /// Filled by CompositeUI injection through ServiceDependency; AskLink reads RootWorkItem
        /// from it.
        /// </summary>
        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        /// <summary>The link picked in the list, or null.</summary>
        public IWebLink SelectedLink
        {
            get
            {
                // The Tag of the selected row, cast back to its link; with MultiSelect off at most
                // one row is selected, and none gives null.
                return (IWebLink)_list.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Selected)?.Tag;
            }
        }

        public void DisplayLinks(IWebLinkContainer container)
        {
            _container = container;
            _list.Items.Clear();
            // A null container clears the list and disables the toolbar; AddLink still checks
            // _container itself because it is public.
            _tools.Enabled = container != null;
            if (container == null)
            {
                return;
            }

            foreach (IWebLink link in container.WebLinks)
            {
                // Each rebuild makes new rows, so no row is selected afterwards.
                _list.Items.Add(new ListViewItem(new[] { link.Title, link.Address }) { Tag = link });
            }
        }

        public void Enlarge()
        {
            Font = EoteUtils.GetEnlargedFont(Font);
        }

        public void Reduce()
        {
            // A null font makes the control take its parent's font again, undoing Enlarge.
            Font = null;
        }

        public void AddLink()
        {
            string title = string.Empty, address = string.Empty;
            // The dialog opens with empty fields; Cancel or a blank address adds nothing.
            if (_container == null || !AskLink(ref title, ref address))
            {
                return;
            }

            using (new CommandBoundary("Add web link"))
            {
                _container.WebLinks.Add(new VelbelioWebLink(title, address));
            }

            DisplayLinks(_container);
        }

        public void EditLink()
        {
            IWebLink link = SelectedLink;
            // Prefills the dialog with the link's current values.
            string title = link?.Title, address = link?.Address;
            // OK with both values unchanged makes no command and no undo step.
            if (link == null || !AskLink(ref title, ref address) || (title == link.Title && address == link.Address))
            {
                return;
            }

            using (new CommandBoundary("Edit web link"))
            {
                link.Title = title;
                link.Address = address;
            }
            DisplayLinks(_container);
        }

        public void DeleteLink()
        {
            IWebLink link = SelectedLink;
            if (link == null)
            {
                return;
            }

            using (new CommandBoundary("Delete web link"))
            {
                // A selected link exists only after DisplayLinks filled the list from a non-null
                // container, so _container is set here.
                _container.WebLinks.Remove(link);
            }

            DisplayLinks(_container);
        }

        private void OpenLink()
        {
            // A missing link or an empty address opens nothing.
            if (!string.IsNullOrEmpty(SelectedLink?.Address))
            {
                Process.Start(SelectedLink.Address);
            }
        }

        /// <summary>The title and address dialog, shown in the ModalWindows workspace; OK with an address keeps them.</summary>
        private bool AskLink(ref string title, ref string address)
        {
            // Disposing the form also disposes the text boxes and buttons added to it.
            using (Form dialog = new Form { Name = "webLinkDialog", Text = GlobalStrings.WebLinkDialogTitle, ClientSize = new Size(360, 120), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent })
            {
                TextBox titleBox = new TextBox { Name = "titleBox", Text = title, Location = new Point(90, 12), Width = 258 };
                TextBox addressBox = new TextBox { Name = "addressBox", Text = address, Location = new Point(90, 44), Width = 258 };
                Button ok = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(192, 82) };
                Button cancel = new Button { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(273, 82) };
                dialog.Controls.AddRange(new Control[] { new Label { Text = GlobalStrings.WebLinkTitle, Location = new Point(8, 15), AutoSize = true }, titleBox,
                    new Label { Text = GlobalStrings.WebLinkAddress, Location = new Point(8, 47), AutoSize = true }, addressBox, ok, cancel });
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                // The result is read as soon as Show returns.
                WorkItem.RootWorkItem.Workspaces["ModalWindows"].Show(dialog);
                // An address of only spaces counts as a cancel, just like the Cancel button.
                if (dialog.DialogResult != DialogResult.OK || addressBox.Text.Trim().Length == 0)
                {
                    return false;
                }

                address = addressBox.Text.Trim();
                // A blank title takes the trimmed address: OK with title "" and address " x "
                // stores "x" as both.
                title = titleBox.Text.Trim().Length > 0 ? titleBox.Text.Trim() : address;
                return true;
            }
        }
    }
}
