using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VELBELIO.Shared;

namespace VELBELIO.People.Collection
{
	/// <summary>
	/// The tree's people in a list sorted by name, with a box that filters them by name. Double-click
	/// or Enter on a person raises PersonActivated.
	/// </summary>
	public class PersonListControl : UserControl
	{
		private readonly TextBox _filter = new TextBox { Dock = DockStyle.Top, Name = "filterTextBox" };
		private readonly ListBox _list = new ListBox { Dock = DockStyle.Fill, Name = "personListBox", IntegralHeight = false };
		private List<IPerson> _people = new List<IPerson>();

		public PersonListControl()
		{
			Label label = new Label { Dock = DockStyle.Top, Text = GlobalStrings.NameFilter, AutoSize = true };
			Controls.Add(_list);
			Controls.Add(_filter);
			Controls.Add(label);
			_filter.TextChanged += (sender, e) => Fill();
			_list.DoubleClick += (sender, e) => OnPersonActivated();
			_list.KeyDown += (sender, e) => { if (e.KeyCode == Keys.Enter) OnPersonActivated(); };
		}

		public event EventHandler PersonActivated;

		public IEnumerable<IPerson> People
		{
			set
			{
				_people = value.OrderBy(p => p.ToString("ls"), StringComparer.CurrentCultureIgnoreCase).ToList();
				Fill();
			}
		}

		/// <summary>The name part the list is filtered by.</summary>
		public string Filter
		{
			get { return _filter.Text; }
			set { _filter.Text = value; }
		}

		public IPerson SelectedPerson
		{
			get { return _list.SelectedItem as IPerson; }
			set { _list.SelectedItem = value; }
		}

		private void Fill()
		{
			IPerson selected = SelectedPerson;
			_list.BeginUpdate();
			_list.Items.Clear();
			foreach (IPerson person in _people.Where(p => p.ToString("ls").IndexOf(_filter.Text, StringComparison.CurrentCultureIgnoreCase) >= 0))
				_list.Items.Add(person);
			_list.EndUpdate();
			if (selected != null && _list.Items.Contains(selected))
				_list.SelectedItem = selected;
			else if (_list.Items.Count > 0)
				_list.SelectedIndex = 0;
		}

		private void OnPersonActivated()
		{
			if (SelectedPerson != null)
				PersonActivated?.Invoke(this, EventArgs.Empty);
		}
	}
}
