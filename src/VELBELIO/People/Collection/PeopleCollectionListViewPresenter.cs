using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.SmartClient.Library;
using VELBELIO.Data.NextDB;
using VELBELIO.Shared;

namespace VELBELIO.People.Collection
{
	/// <summary>
	/// The index of individuals: the rows of the list shown (everyone, the bookmarked people, or
	/// the people selected most recently), the bookmark commands, and the history, which it keeps
	/// from the selection while the tree is open.
	/// </summary>
	public class PeopleCollectionListViewPresenter : Presenter<IPeopleCollectionListView>
	{
		private readonly List<PersonID> _history = new List<PersonID>();

		public PersonListDisplayType DisplayType { get; private set; }

		public PersonSortOrder SortOrder
		{
			get
			{
				return PersonSortOrder.FamilyName;
			}
		}

		private IDataService Data
		{
			get
			{
				return WorkItem.Services.Get<IDataService>(true);
			}
		}

		private List<PersonID> Bookmarks
		{
			get
			{
				return WorkItem.Services.Get<IVelbelioDatabaseNext>(true).DbSettingsManager.Bookmarks;
			}
		}

		/// <summary>The rows of the list shown: Index and Bookmark in name order, History newest first.</summary>
		public IList<PersonInfo> People
		{
			get
			{
				IEnumerable<IPerson> people = DisplayType == PersonListDisplayType.History
					? _history.Select(id => Data.People.Get(id)).Where(p => p != null)
					: PersonListControl.Sort(Data.People, SortOrder);
				IEnumerable<PersonInfo> rows = people.Select(p => new PersonInfo { Person = p, IsBookmarked = Bookmarks.Contains(p.ID) });
				if (DisplayType == PersonListDisplayType.Filter)
				{
					return rows.Where(row => FilteredPeople?.Contains(row.Person.ID) == true).ToList();
				}

				return (DisplayType == PersonListDisplayType.Bookmark ? rows.Where(row => row.IsBookmarked) : rows).ToList();
			}
		}

		/// <summary>The people of the saved list chosen for the Filter list type; null when none is chosen.</summary>
		public IList<int> FilteredPeople { get; set; }

		public void ShowList(PersonListDisplayType type)
		{
			DisplayType = type;
			View.Refresh();
		}

		/// <summary>The row's name, then the birth and death text (the index shows the lifespan).</summary>
		public string RowText(IPerson person)
		{
			return string.Join("   ", new[] { PersonListControl.NameText(person), FactText(GlobalStrings.IndexBorn, person.Birth), FactText(GlobalStrings.IndexDied, person.Death) }
				.Where(part => part.Length > 0));
		}

		/// <summary>Moves to the first row whose name starts with the text typed.</summary>
		public void FindName(string text)
		{
			IList<PersonInfo> rows = People;
			for (int i = 0; i < rows.Count; i++)
			{
				if (PersonListControl.NameText(rows[i].Person).StartsWith(text, StringComparison.CurrentCultureIgnoreCase))
				{
					View.SelectIndex(i);
					return;
				}
			}
		}

		/// <summary>The person picked in the index becomes the selected person of both layouts.</summary>
		public void SelectPerson(IPerson person)
		{
			WorkItem.EventTopics["PersonSelected"].Fire(this, new EventArgs<Tuple<IPerson, bool>>(Tuple.Create(person, false)), WorkItem, PublicationScope.Global);
		}

		[EventSubscription("PersonSelected", ThreadOption.UserInterface)]
		public void OnPersonSelected(object sender, EventArgs<Tuple<IPerson, bool>> e)
		{
			AddToHistory(e.Data.Item1);
		}

		[EventSubscription("PersonSubSelected", ThreadOption.UserInterface)]
		public void OnPersonSubSelected(object sender, EventArgs<FamilyInfo> e)
		{
			AddToHistory(e.Data.FocusPerson);
		}

		/// <summary>People > Add Bookmark: marks the selected person, once.</summary>
		[CommandHandler("People_AddBookmark")]
		public void OnAddBookmark(object sender, EventArgs e)
		{
			IPerson person = WorkItem.RootWorkItem.State["SelectedPerson"] as IPerson;
			if (person != null && !Bookmarks.Contains(person.ID))
			{
				Bookmarks.Add(person.ID);
			}
		}

		/// <summary>People > Remove Bookmark: unmarks the selected person.</summary>
		[CommandHandler("People_DeleteBookmark")]
		public void OnDeleteBookmark(object sender, EventArgs e)
		{
			if (WorkItem.RootWorkItem.State["SelectedPerson"] is IPerson person)
			{
				Bookmarks.Remove(person.ID);
			}
		}

		private void AddToHistory(IPerson person)
		{
			if (person == null)
			{
				return;
			}

			_history.Remove(person.ID);
			_history.Insert(0, person.ID);
			View.UpdatePersonMru();
		}

		private static string FactText(string format, IFact fact)
		{
			string date = fact?.ToString("d"), place = fact?.ToString("p");
			string text = string.Join(", ", new[] { date, place }.Where(part => !string.IsNullOrEmpty(part)));
			return text.Length > 0 ? string.Format(format, text) : string.Empty;
		}
	}
}
