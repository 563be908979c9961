using System.Windows.Forms;
using VELBELIO.Shared;

namespace VELBELIO.People.Collection
{
	/// <summary>Picks one person of the tree from the list of its people; OK takes the selected one.</summary>
	public class FindPersonDialog : Form
	{
		public FindPersonDialog() : this(new PersonListControl { Name = "personList" }, null)
		{
		}

		/// <summary>The dialog around view, which holds list (the index of individuals); without a view, around the list.</summary>
		public FindPersonDialog(PersonListControl list, Control view)
		{
			Text = GlobalStrings.FindPerson;
			Size = new System.Drawing.Size(360, 420);
			StartPosition = FormStartPosition.CenterParent;
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Name = "cancelButton" };
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Name = "okButton" };
			buttons.Controls.Add(cancel);
			buttons.Controls.Add(ok);
			PersonList = list;
			System.EventHandler activated = (sender, e) => DialogResult = DialogResult.OK;
			list.PersonActivated += activated;
			Disposed += (sender, e) => list.PersonActivated -= activated;
			Control body = view ?? list;
			body.Dock = DockStyle.Fill;
			Controls.Add(body);
			Controls.Add(buttons);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		public PersonListControl PersonList { get; }
	}
}
