/*
 * A modal form that edits the facts of one fact container. Setting FactContainer builds the facts
 * view from the WorkItem's SmartParts on first use and fills it, so WorkItem must be injected
 * first. OK and Cancel only set DialogResult, because edits reach the presenter through the view
 * as rows change. A PersonNameChanged subscription records that a name was edited.
 */
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using MyFamily.Shared.Interfaces;

namespace VELBELIO.People.Collection
{
    /// <summary>The edit-person dialog: the facts editor of one person, with OK and Cancel.</summary>
    public class EditPersonDialogII : Form
    {
        private readonly Button _okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        private readonly Button _cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        private PeopleCollectionEditFactsView _factsView;
        private IFactContainer _factContainer;

        public EditPersonDialogII()
        {
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            CancelButton = _cancelButton;
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            // Positions use the panel's width before docking resizes it, and the bottom-right
            // anchors then keep both buttons at that distance from the right edge.
            _okButton.Location = new System.Drawing.Point(buttons.Width - 170, 8);
            _cancelButton.Location = new System.Drawing.Point(buttons.Width - 85, 8);
            buttons.Controls.Add(_okButton);
            buttons.Controls.Add(_cancelButton);
            Controls.Add(buttons);
        }

        /// <summary>
        /// ServiceDependency injects this when the dialog is built through a WorkItem, and the
        /// FactContainer setter needs it.
        /// </summary>
        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        /// <summary>The person (or couple) whose facts the dialog edits.</summary>
        public IFactContainer FactContainer
        {
            get { return _factContainer; }
            set
            {
                _factContainer = value;
                // Only the first set creates the view. Later sets reuse it, so a second container
                // replaces the first in the same view.
                if (_factsView == null)
                {
                    _factsView = WorkItem.SmartParts.AddNew<PeopleCollectionEditFactsView>();
                    _factsView.Dock = DockStyle.Fill;
                    Controls.Add(_factsView);
                    // The fill-docked view goes to the front of the z-order so that it is docked
                    // last and fills only the space above the button panel.
                    _factsView.BringToFront();
                }
                _factsView.DisplayFactContainer(value);
                // The title is the container's ToString, which is the person or the couple being
                // edited.
                Text = value.ToString();
            }
        }

        /// <summary>A changed name may now match another person of the tree.</summary>
        public bool CheckForDuplicatePerson { get; private set; }

        public bool SourceIDCopied { get; set; }

        [EventSubscription("PersonNameChanged")]
        public void OnPersonNameChanged(object sender, System.EventArgs e)
        {
            // Nothing here resets this flag, so after any name change it stays true for the rest
            // of the dialog's life.
            CheckForDuplicatePerson = true;
        }
    }
}
