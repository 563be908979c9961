using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VELBELIO.Shared;

namespace VELBELIO.People.Collection
{
	/// <summary>
	/// A list of the tree's people, each row as RowText writes it, with a name box above it that
	/// filters the rows (or, without FilterByName, raises NameTyped). Double-click or Enter on a
	/// person raises PersonActivated. The find-person dialog and the index of individuals show it.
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
			_filter.TextChanged += (sender, e) =>
			{
				if (FilterByName)
				{
					Fill();
				}
				else
				{
					NameTyped?.Invoke(this, EventArgs.Empty);
				}
			};
			_list.DoubleClick += (sender, e) => OnPersonActivated();
			_list.KeyDown += (sender, e) => { if (e.KeyCode == Keys.Enter) { OnPersonActivated(); } };
		}

		public event EventHandler PersonActivated;

		/// <summary>The name box changed while FilterByName is off.</summary>
		public event EventHandler NameTyped;

		/// <summary>The people, in the order given.</summary>
		public IEnumerable<IPerson> People
		{
			set
			{
				_people = value.ToList();
				Fill();
			}
		}

		/// <summary>Typing in the name box filters the rows; otherwise it raises NameTyped.</summary>
		public bool FilterByName { get; set; } = true;

		/// <summary>The text of a person's row; by default their name as NameText writes it.</summary>
		public Func<IPerson, string> RowText { get; set; } = NameText;

		/// <summary>The text of the name box.</summary>
		public string Filter
		{
			get { return _filter.Text; }
			set { _filter.Text = value; }
		}

		public IPerson SelectedPerson
		{
			get { return (_list.SelectedItem as Row)?.Person; }
			set { _list.SelectedItem = _list.Items.Cast<Row>().FirstOrDefault(row => row.Person == value); }
		}

		public int SelectedIndex
		{
			set { _list.SelectedIndex = value; }
		}

		/// <summary>"Surname, Given names"; one part alone when the other is missing.</summary>
		public static string NameText(IPerson person)
		{
			string name = string.Join(", ", new[] { person.Name?.Surname, person.Name?.GivenNames }.Where(part => !string.IsNullOrEmpty(part)));
			return name.Length > 0 ? name : GlobalStrings.IndexUnknownName;
		}

		/// <summary>
		/// The people in name order: by surname, then given names (or the other way round for
		/// GivenName), ignoring case; a missing part comes after the people who have it.
		/// </summary>
		public static IEnumerable<IPerson> Sort(IEnumerable<IPerson> people, PersonSortOrder order)
		{
			Func<IPerson, string> first = p => (order == PersonSortOrder.GivenName ? p.Name?.GivenNames : p.Name?.Surname) ?? string.Empty;
			Func<IPerson, string> second = p => (order == PersonSortOrder.GivenName ? p.Name?.Surname : p.Name?.GivenNames) ?? string.Empty;
			return people.OrderBy(p => first(p).Length == 0).ThenBy(first, StringComparer.CurrentCultureIgnoreCase)
				.ThenBy(p => second(p).Length == 0).ThenBy(second, StringComparer.CurrentCultureIgnoreCase)
				.ThenBy(p => (int)p.ID);
		}

		private void Fill()
		{
			IPerson selected = SelectedPerson;
			_list.BeginUpdate();
			_list.Items.Clear();
			foreach (IPerson person in _people)
			{
				Row row = new Row { Person = person, Text = RowText(person) };
				if (!FilterByName || row.Text.IndexOf(_filter.Text, StringComparison.CurrentCultureIgnoreCase) >= 0)
				{
					_list.Items.Add(row);
				}
			}
			_list.EndUpdate();
			if (selected != null && _people.Contains(selected))
			{
				SelectedPerson = selected;
			}

			if (_list.SelectedIndex < 0 && _list.Items.Count > 0)
			{
				_list.SelectedIndex = 0;
			}
		}

		private void OnPersonActivated()
		{
			if (SelectedPerson != null)
			{
				PersonActivated?.Invoke(this, EventArgs.Empty);
			}
		}

		private class Row
		{
			public IPerson Person;
			public string Text;

			public override string ToString()
			{
				return Text;
			}
		}
	}
}
