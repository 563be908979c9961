using System.Windows.Forms;
using VELBELIO.Shared;

namespace VELBELIO.People.Collection
{
	/// <summary>Picks one person of the tree from the list of its people; OK takes the selected one.</summary>
	public class FindPersonDialog : Form
	{
		public FindPersonDialog()
		{
			Text = GlobalStrings.FindPerson;
			Size = new System.Drawing.Size(360, 420);
			StartPosition = FormStartPosition.CenterParent;
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Name = "cancelButton" };
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Name = "okButton" };
			buttons.Controls.Add(cancel);
			buttons.Controls.Add(ok);
			PersonList = new PersonListControl { Dock = DockStyle.Fill, Name = "personList" };
			PersonList.PersonActivated += (sender, e) => DialogResult = DialogResult.OK;
			Controls.Add(PersonList);
			Controls.Add(buttons);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		public PersonListControl PersonList { get; }
	}
}
