using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using VELBELIO.People.Properties;
using VELBELIO.Shared;
using VELBELIO.UI.Common;

namespace VELBELIO.People.Collection
{
	/// <summary>
	/// The index of individuals: the stack of list buttons (Index, Bookmarks, History) beside the
	/// list of people. People > Index of Individuals shows it in a dialog; OK or a double-click
	/// selects the person picked. The Saved Lists button (Filter) shows the saved-list picker above
	/// the list, a WPF part reached only through HostSavedLists.
	/// </summary>
	[SmartPart]
	public class PeopleCollectionListView : UserControl, IPeopleCollectionListView, IPeopleFilterSupport
	{
		private readonly PeopleCollectionStackView _stack = new PeopleCollectionStackView { Dock = DockStyle.Left, Name = "stackView" };
		private readonly Panel _filterBar = new Panel { Dock = DockStyle.Top, Height = 28, Name = "savedListsBar", Visible = false };
		private PeopleCollectionListViewPresenter _presenter;
		/// <summary>The SavedListsVM, kept as object so that this view loads without WPF.</summary>
		private object _savedLists;

		public PeopleCollectionListView()
		{
			Name = "PeopleCollectionListView";
			PersonList = new PersonListControl { Dock = DockStyle.Fill, Name = "personList", FilterByName = false };
			Controls.Add(PersonList);
			Controls.Add(_filterBar);
			Controls.Add(_stack);
			ToolStripButton savedLists = new ToolStripButton(GlobalStrings.SavedLists) { Name = "savedLists", CheckOnClick = true };
			savedLists.Click += (sender, e) => ShowSavedLists();
			_stack.Items.Add(savedLists);
			foreach (ToolStripItem button in _stack.Items)
			{
				button.Click += (sender, e) => _presenter.ShowList((PersonListDisplayType)_stack.Items.IndexOf((ToolStripItem)sender));
			}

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

		/// <summary>The Filter list type: the saved-list picker over the list, made the first time.</summary>
		private void ShowSavedLists()
		{
			foreach (ToolStripButton button in _stack.Items.OfType<ToolStripButton>())
			{
				button.Checked = button.Name == "savedLists";
			}

			if (_savedLists == null && _filterBar.Controls.Count == 0)
			{
				try
				{
					HostSavedLists();
				}
				catch (Exception)
				{
					_filterBar.Controls.Add(new Label { Dock = DockStyle.Fill, Text = "Saved lists need WPF.", TextAlign = ContentAlignment.MiddleLeft });
				}
			}
		}

		/// <summary>
		/// The saved-list picker (FiltersControl on SavedListsVM) and its Manage Lists button: the
		/// only member that names WPF types. Choosing a list shows only its people.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HostSavedLists()
		{
			SavedListsVM lists = new SavedListsVM(_presenter.WorkItem.Services.Get<IDataService>(true), this);
			lists.SelectedItemChanged += e =>
			{
				_presenter.FilteredPeople = lists.SelectedFilteredPeople;
				Refresh();
			};
			Button manage = new Button { Dock = DockStyle.Right, Width = 110, Text = Resources.ManageListsEllipsis, Name = "manageLists" };
			manage.Click += (sender, e) => lists.ManageFiltersCommand.Execute(null);
			_filterBar.Controls.Add(new System.Windows.Forms.Integration.ElementHost { Dock = DockStyle.Fill, Child = new FiltersControl { DataContext = lists } });
			_filterBar.Controls.Add(manage);
			_savedLists = lists;
		}

		/// <summary>Manage Lists > Add: a dialog where the user ticks the people of the new list.</summary>
		public List<int> ShowPeopleFilterDialog(List<int> sourceFilter, out bool cancelled)
		{
			List<IPerson> people = PersonListControl.Sort(_presenter.WorkItem.Services.Get<IDataService>(true).People, _presenter.SortOrder).ToList();
			CheckedListBox ticks = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, Name = "people" };
			foreach (IPerson person in people)
			{
				ticks.Items.Add(PersonListControl.NameText(person), sourceFilter?.Contains(person.ID) == true);
			}

			Button ok = new Button { Dock = DockStyle.Bottom, Text = "OK", DialogResult = DialogResult.OK };
			using (Form dialog = new Form { Text = Resources.SaveList, Size = new Size(320, 400), AcceptButton = ok, StartPosition = FormStartPosition.CenterParent })
			{
				dialog.Controls.Add(ticks);
				dialog.Controls.Add(ok);
				_presenter.WorkItem.Workspaces["ModalWindows"].Show(dialog);
				cancelled = dialog.DialogResult != DialogResult.OK;
			}
			return cancelled ? null : ticks.CheckedIndices.Cast<int>().Select(i => (int)people[i].ID).ToList();
		}

		/// <summary>Fills the list with the presenter's rows.</summary>
		public override void Refresh()
		{
			PersonList.People = _presenter.People.Select(row => row.Person);
			_filterBar.Visible = _presenter.DisplayType == PersonListDisplayType.Filter;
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
			{
				Refresh();
			}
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
			{
				_presenter.SelectPerson(picked);
			}
		}
	}
}
