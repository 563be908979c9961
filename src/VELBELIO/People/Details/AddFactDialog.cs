using System;
using System.Linq;
using System.Windows.Forms;

namespace VELBELIO.People.Details
{
    /// <summary>Asks for the type of a fact: for a new fact (F4), or to change or move a fact's data.</summary>
    public class AddFactDialog : Form
    {
        private readonly ListBox _types = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

        public AddFactDialog(IFactTypeManager factTypes)
        {
            Text = "Fact type";
            Size = new System.Drawing.Size(240, 300);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            foreach (FactTypeID id in Enum.GetValues(typeof(FactTypeID)))
            {
                IFactType type = factTypes.Get(id);
                if ((type.Info & FactTypeBehaviors.Union) == 0 && id != FactTypeID.AutomatedRecordIdentifier && id != FactTypeID.FamilySearchRecordId)
                {
                    _types.Items.Add(type);
                }
            }
            _types.SelectedIndex = 0;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(_types);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            _types.DoubleClick += (sender, e) => DialogResult = DialogResult.OK;
        }

        /// <summary>Asks in the modal windows workspace; the type picked, or null on Cancel.</summary>
        public static IFactType Ask(Microsoft.Practices.CompositeUI.WorkItem workItem, IFactTypeManager factTypes)
        {
            AddFactDialog dialog = new AddFactDialog(factTypes);
            workItem.RootWorkItem.Workspaces["ModalWindows"].Show(dialog);
            return dialog.DialogResult == DialogResult.OK ? dialog.FactType : null;
        }

        /// <summary>
        /// F4: asks for a type; the person gets a new, empty fact of it as one undoable change. Null
        /// with nobody selected, a read-only tree or Cancel.
        /// </summary>
        public static IFact AddFact(Microsoft.Practices.CompositeUI.WorkItem workItem, IDataService data, IPerson person)
        {
            IFactType type = person == null || data.IsReadOnly ? null : Ask(workItem, data.FactTypes);
            if (type == null)
            {
                return null;
            }

            using (new VELBELIO.Shared.Commands.CommandBoundary("Add fact"))
            {
                return person.Facts.Create(type.ID, null, null, null);
            }
        }

        /// <summary>The type picked.</summary>
        public IFactType FactType
        {
            get { return _types.SelectedItem as IFactType; }
            set { _types.SelectedItem = _types.Items.Cast<IFactType>().FirstOrDefault(t => t.ID == value.ID); }
        }
    }
}
