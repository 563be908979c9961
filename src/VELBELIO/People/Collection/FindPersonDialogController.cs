using System.Windows.Forms;
using Microsoft.Practices.SmartClient.Library;

namespace VELBELIO.People.Collection
{
	/// <summary>
	/// Runs the find-person dialog on the tree's people, starting at Person. OK puts the chosen
	/// person into Person; Cancel leaves it as it was. The WorkItem ends with the dialog.
	/// </summary>
	public class FindPersonDialogController : WorkItemController
	{
		public IPerson Person { get; set; }

		public override void Run()
		{
			FindPersonDialog dialog = WorkItem.Items.AddNew<FindPersonDialog>();
			dialog.PersonList.People = PersonListControl.Sort(WorkItem.Services.Get<IDataService>(true).People, PersonSortOrder.FamilyName);
			dialog.PersonList.SelectedPerson = Person;
			WorkItem.Workspaces["ModalWindows"].Show(dialog);
			if (dialog.DialogResult == DialogResult.OK && dialog.PersonList.SelectedPerson != null)
			{
				Person = dialog.PersonList.SelectedPerson;
			}

			WorkItem.Terminate();
		}
	}
}
