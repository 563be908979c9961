using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using VELBELIO.People.Properties;
using VELBELIO.Shared;
using VELBELIO.Shared.ViewModels;

namespace VELBELIO.People.Collection.Views.PeopleCollectionListView
{
	/// <summary>
	/// View model for saving and editing filters
	/// </summary>
	internal class FilterSaveEditDialogVM : BaseVM
	{
		public const string HelpTopic = "/z_CS_Help/Manage_Lists.htm";

		#region Fields

		private readonly ObservableCollection<ChangedFiterItem> _filters = new ObservableCollection<ChangedFiterItem>();

		private bool _filtersCollectionChanged;
		private bool _displayEditView;
		private ChangedFiterItem _selectedFilter;
		private bool _detailsIsValid;

		#endregion

		#region Constructor

		/// <summary>
		/// View model used when saving a new filter
		/// </summary>
		/// <param name="newItem">The modified filter</param>
		public FilterSaveEditDialogVM(FilterItem newItem)
		{
			_displayEditView = false;

			// The item is selected but not put in Filters. HasChanges ignores it, and its title is
			// checked against an empty collection.
			SelectedFilter = new ChangedFiterItem(newItem);
		}

		/// <summary>
		/// View model used when managing saved filters
		/// </summary>
		/// <param name="filters">The filters that can be managed</param>
		public FilterSaveEditDialogVM(IEnumerable<FilterItem> filters)
		{
			foreach (var item in filters)
				_filters.Add(new ChangedFiterItem(item));

			// With no lists, nothing is selected. The details are hidden and Remove is disabled.
			SelectedFilter = Filters.Count > 0 ? Filters[0] : null;

			_displayEditView = true;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Dialog's title
		/// </summary>
		public string Title
		{
			get
			{
				return _displayEditView ? Resources.ManageLists : Resources.SaveList;
			}
		}

		/// <summary>
		/// Chooses the main view. When <b>true</b> we are editing filters. When <b>false</b> saving a new filter.
		/// <para>
		/// Behind the <b>Title</b>
		/// </para>
		/// </summary>
		public bool DisplayEditView
		{
			get { return _displayEditView; }
			set
			{
				_displayEditView = value;
				RaisePropertyChanged(() => DisplayEditView);
				RaisePropertyChanged(() => Title);
			}
		}

		/// <summary>
		/// Determines whether to display the details view (<see cref="FilterEditDialog"/>) or not
		/// </summary>
		public Visibility SelectedFilterDetailsVisibility
		{
			get
			{
				return SelectedFilter == null
					? Visibility.Hidden
					: Visibility.Visible;
			}
		}

		/// <summary>
		/// Filters that contains the new filter or the saved filter we are editing
		/// </summary>
		public ObservableCollection<ChangedFiterItem> Filters
		{
			get { return _filters; }
		}

		/// <summary>
		/// Filter that user selected from <b>Filters</b>
		/// </summary>
		public ChangedFiterItem SelectedFilter
		{
			get { return _selectedFilter; }
			set
			{
				// Compares references. Assigning the same item again raises no notifications.
				if (_selectedFilter == value)
					return;

				_selectedFilter = value;
				RaisePropertyChanged(() => SelectedFilter);
				RaisePropertyChanged(() => SelectedFilterDetailsVisibility);
				RaisePropertyChanged(() => FilterTitle);
				RemoveCommand.RaiseCanExecuteChanged();
			}
		}

		/// <summary>
		/// Title of the selected filter
		/// </summary>
		public string FilterTitle
		{
			get
			{
				return _selectedFilter == null ? string.Empty : _selectedFilter.FilterTitle;
			}
			set
			{
				// A blank title or a throwing suggester leaves the stored title unchanged. The
				// notification is still raised so the bound box shows the stored title again. A
				// title that passes is stored as the suggester returns it.
				if (_selectedFilter == null)
					return;

				if (_selectedFilter.FilterTitle == value)
					return;

				string title;
				if (ValidateFilterTitle(value, _selectedFilter.FilterGroupId, out title))
					_selectedFilter.FilterTitle = title;
				RaisePropertyChanged(() => FilterTitle);
			}
		}

		/// <summary>
		/// Determines whether the selected filter is valid
		/// </summary>
		public bool DetailsIsValid
		{
			get { return _detailsIsValid; }
			set
			{
				_detailsIsValid = value;
				RaisePropertyChanged(() => DetailsIsValid);
				OkCommand.RaiseCanExecuteChanged();
			}
		}
		public enum Result
		{
			Cancel,
			Ok,
			Add
		}

		/// <summary>
		/// Result of the selected action. <see cref="Result"/>
		/// </summary>
		public Result DialogResult { get; private set; }

		/// <summary>
		/// Whether there is any kind of change in the filters which are undone if the result is cancel
		/// </summary>
		public bool HasChanges
		{
			get
			{
				// True after any add or remove, or once any item reports a change through
				// OnChanged.
				return _filtersCollectionChanged || _filters.Any(f => f.Changed);
			}
		}

		public void ResetDialogResult()
		{
			DialogResult = Result.Cancel;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Appends the new filter to the existing filters
		/// </summary>
		/// <param name="newFilterList">The list of person ID's in the filter</param>
		public void AddNewFilter(List<int> newFilterList)
		{
			// New lists get id -1 and the default colour. Their title is suggested from the titles
			// already present.
			var newFilter = new ChangedFiterItem(SavedListsVM.GetSuggestedTitleForNewFilter(null, Filters.Select(f => f.FilterTitle)), newFilterList);
			Filters.Add(newFilter);
			_filtersCollectionChanged = true;

			SelectedFilter = newFilter;
		}

		/// <summary>
		/// Validates the value of <b>SelectedFilter</b>'s <b>FilterTitle</b> against
		/// all filters except itself to avoid duplication.
		/// </summary>
		/// <param name="title">The name of the filter to be validated</param>
		/// <param name="id">ID of the filter set in <b>SelectedFilter</b></param>
		/// <param name="validatedTitle">
		/// Validated title if the return value is <b>true</b>. Otherwise <b>empty string</b>.
		/// </param>
		/// <returns><b>True</b> if valid. Otherwise <b>false</b>.</returns>
		private bool ValidateFilterTitle(string title, long id, out string validatedTitle)
		{
			if (string.IsNullOrWhiteSpace(title) == false)
			{
				// Only the selected filter itself is left out, so new lists (all with id -1) are
				// checked against each other too. Any exception from the suggester makes the title
				// invalid.
				try
				{
					var filtersToValidate = Filters.Where(ff => ff != _selectedFilter).Select(fff => fff.FilterTitle);

					validatedTitle = SavedListsVM.GetSuggestedTitleForNewFilter(title, filtersToValidate);

					return true;
				}
				catch (Exception) { }
			}

			validatedTitle = string.Empty;
			return false;
		} 

		#endregion

		#region RelayCommands

		private RelayCommand<Window> _addCommand;

		public RelayCommand<Window> AddCommand
		{
			get
			{
				return _addCommand
					?? (_addCommand = new RelayCommand<Window>(AddCommandExecute));
			}
		}

		private void AddCommandExecute(Window window)
		{
			DialogResult = Result.Add;

			// Setting Window.DialogResult closes a window opened with ShowDialog.
			window.DialogResult = true;
		}

		private RelayCommand _removeCommand;

		public RelayCommand RemoveCommand
		{
			get
			{
				return _removeCommand
					?? (_removeCommand = new RelayCommand(RemoveCommandExecute, RemoveCommandCanExecute));
			}
		}

		private void RemoveCommandExecute()
		{
			if (SelectedFilter == null)
				return;

			// Exceptions are swallowed. The Ok command's state is still refreshed below.
			try
			{
				// The index is taken before removal so the next list slides into the same slot.
				// When the last of three is removed, index 2, the new last, index 1, is selected.
				var index = Filters.IndexOf(SelectedFilter);

				Filters.Remove(SelectedFilter);
				_filtersCollectionChanged = true;

				if (Filters.Count == 0)
				{
					SelectedFilter = null;
					return;
				}

				if (Filters.Count <= index)
					SelectedFilter = Filters[Filters.Count - 1];
				else
					SelectedFilter = Filters[index];
			}
			catch (Exception) { }

			OkCommand.RaiseCanExecuteChanged();
		}

		private bool RemoveCommandCanExecute()
		{
			return SelectedFilter != null;
		}

		private RelayCommand<Window> _okCommand;

		public RelayCommand<Window> OkCommand
		{
			get
			{
				return _okCommand
					?? (_okCommand = new RelayCommand<Window>(OkCommandExecute, OkCommandCanExecute));
			}
		}

		private void OkCommandExecute(Window window)
		{
			DialogResult = Result.Ok;

			window.DialogResult = true;
		}

		private bool OkCommandCanExecute(Window window)
		{
			// Ok is allowed when nothing is selected, for example after every list was removed.
			// Otherwise DetailsIsValid must be true, and it starts false.
			return SelectedFilter == null || DetailsIsValid;
		}

		private RelayCommand _helpCommand;

		public RelayCommand HelpCommand
		{
			get
			{
				return _helpCommand ?? (_helpCommand =
					new RelayCommand(HelpCommandExecute));
			}
		}

		private void HelpCommandExecute()
		{
			// Failures while opening help are ignored.
			try
			{
				HelpUtility.ShowHelp(Utils.GetHelpFilePath(), HelpNavigator.Topic, HelpTopic);
			}
			catch (Exception)
			{ }
		}

		#endregion
	}

	/// <summary>
	/// Records edits through the base OnChanged hook. Changed is never reset.
	/// </summary>
	internal class ChangedFiterItem : FilterItem
	{
		public List<int> Filter { get; private set; }

		public bool Changed { get; private set; }

		public ChangedFiterItem(string title, List<int> list)
			: base(-1, title, default(SingleColors), list.Count)
		{
			Filter = list;
		}

		/// <summary>
		/// Copies of saved lists leave Filter null. Only lists created with person ids carry them.
		/// </summary>
		public ChangedFiterItem(FilterItem srcItem)
			: base(srcItem.FilterGroupId, srcItem.FilterTitle, srcItem.FilterColor, srcItem.PersonsCount)
		{ }

		protected override void OnChanged()
		{
			Changed = true;
		}
	}
}
