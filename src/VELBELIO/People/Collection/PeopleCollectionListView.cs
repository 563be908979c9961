using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using VELBELIO.Shared;
using VELBELIO.UI.Common;

namespace VELBELIO.People.Collection
{
	/// <summary>
	/// The index of individuals: the stack of list buttons (Index, Bookmarks, History) beside the
	/// list of people. People > Index of Individuals shows it in a dialog; OK or a double-click
	/// selects the person picked.
	/// </summary>
	[SmartPart]
	public class PeopleCollectionListView : UserControl, IPeopleCollectionListView
	{
		private readonly PeopleCollectionStackView _stack = new PeopleCollectionStackView { Dock = DockStyle.Left, Name = "stackView" };
		private PeopleCollectionListViewPresenter _presenter;

		public PeopleCollectionListView()
		{
			Name = "PeopleCollectionListView";
			PersonList = new PersonListControl { Dock = DockStyle.Fill, Name = "personList", FilterByName = false };
			Controls.Add(PersonList);
			Controls.Add(_stack);
			foreach (ToolStripItem button in _stack.Items)
				button.Click += (sender, e) => _presenter.ShowList((PersonListDisplayType)_stack.Items.IndexOf((ToolStripItem)sender));
			PersonList.NameTyped += (sender, e) => _presenter.FindName(PersonList.Filter);
		}

		[CreateNew]
		public PeopleCollectionListViewPresenter Presenter
		{
			set
			{
				_presenter = value;
				_presenter.View = this;
				PersonList.RowText = _presenter.RowText;
			}
		}

		public PersonListControl PersonList { get; }

		/// <summary>Fills the list with the presenter's rows.</summary>
		public override void Refresh()
		{
			PersonList.People = _presenter.People.Select(row => row.Person);
			base.Refresh();
		}

		public void Wait(bool wait)
		{
			Cursor = wait ? Cursors.WaitCursor : Cursors.Default;
		}

		public void SelectIndex(int idx)
		{
			PersonList.SelectedIndex = idx;
		}

		public void ReceiveFocus()
		{
			PersonList.Focus();
		}

		/// <summary>The history changed: a history list shown follows it.</summary>
		public void UpdatePersonMru()
		{
			if (_presenter.DisplayType == PersonListDisplayType.History)
				Refresh();
		}

		public void PreferencesChanged(ProgramSettingsInfoChanged.SettingsChanged info)
		{
			Refresh();
		}

		public void ClearPeopleIndexCache()
		{
			Refresh();
		}

		/// <summary>
		/// People > Index of Individuals: the index in a dialog, opening on the whole index at the
		/// selected person. OK or a double-click selects the person picked.
		/// </summary>
		[CommandHandler("People_PersonIndex")]
		public void OnPersonIndex(object sender, EventArgs e)
		{
			FindPersonDialog dialog = new FindPersonDialog(PersonList, this) { Text = GlobalStrings.IndexOfIndividuals, Size = new System.Drawing.Size(480, 480) };
			PersonList.Filter = string.Empty;
			_stack.Items[(int)PersonListDisplayType.Index].PerformClick();
			PersonList.SelectedPerson = _presenter.WorkItem.RootWorkItem.State["SelectedPerson"] as IPerson;
			_presenter.WorkItem.Workspaces["ModalWindows"].Show(dialog);
			IPerson picked = dialog.DialogResult == DialogResult.OK ? PersonList.SelectedPerson : null;
			dialog.Controls.Remove(this);
			dialog.Dispose();
			if (picked != null)
				_presenter.SelectPerson(picked);
		}
	}
}
