/*
 * Keeps an observable list of saved person lists (custom groups from the data service) in step
 * with storage, tracks the selected list, and runs the dialog that renames, recolors, adds and
 * deletes lists. InitializeFilters reconciles Filters with _filtersIndex so existing items are
 * updated in place, and RefreshFilters wraps it in the _disableRefresh guard so nested refreshes
 * do nothing. ManageFiltersCommandExecute loops the save/edit dialog, then SaveChanges writes the
 * edits and a refresh reloads the list. The SaveFilterItem overloads create new groups, and
 * GetSuggestedTitleForNewFilter makes their titles unique.
 */
using VELBELIO.People.Collection.Views.PeopleCollectionListView;
using VELBELIO.People.Properties;
using VELBELIO.Shared;
using VELBELIO.Shared.Commands;
using VELBELIO.Shared.ViewModels;
using TaldaTor.Shared;
using TaldaTor.Shared.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows.Interop;

namespace VELBELIO.People.Collection
{
    public class SavedListsVM : BaseVM
    {
        /// <summary>
        /// True while a refresh or a save runs; RefreshFilters returns at once while it is set.
        /// </summary>
        private Boolean _disableRefresh = false;
        private readonly IDataService _dataManager;
        private readonly IPeopleFilterSupport _peopleFilterSupport;
        /// <summary>
        /// Maps group ID to the same FilterItem instance held in _filters; both must change
        /// together, because reconciliation and SaveChanges treat these keys as the set of known
        /// groups.
        /// </summary>
        private Dictionary<Int64, FilterItem> _filtersIndex = new Dictionary<long, FilterItem>();
        private ObservableCollection<FilterItem> _filters = new ObservableCollection<FilterItem>();

        /// <summary>
        /// Starts with an empty handler so it can be raised without a null check.
        /// </summary>
        public event Action<EventArgs<FilterItem>> SelectedItemChanged = args => { };

        public SavedListsVM(IDataService dataService, IPeopleFilterSupport peopleFilterSupport)
        {
            _dataManager = dataService;
            _peopleFilterSupport = peopleFilterSupport;

            InitializeFilters(false);
        }

        /// <summary>
        /// A negative ID keeps the current selection if its group still exists; any other ID
        /// selects that group, or clears the selection if the group is not found.
        /// </summary>
        public void RefreshFilters(Int64 filterGroupIdToSelect = -1)
        {
            if (_disableRefresh)
                return;

            try
            {
                _disableRefresh = true;
                InitializeFilters(true, filterGroupIdToSelect);
            }
            finally
            {
                _disableRefresh = false;
            }
        }

        public ObservableCollection<FilterItem> Filters
        {
            get { return _filters; }
        }

        public Boolean HasFilters
        {
            get { return _filters != null && _filters.Count > 0; }
        }

        private Boolean _displayFilterComboBox;
        public Boolean DisplayFilterComboBox
        {
            get { return _displayFilterComboBox; }
            set
            {
                _displayFilterComboBox = value;
                RaisePropertyChanged(() => DisplayFilterComboBox);
            }
        }

        private FilterItem _selectedFilter;
        public FilterItem SelectedFilter
        {
            get { return _selectedFilter; }
            set
            {
                if (_selectedFilter == value)
                    return;

                UpdateSelectedFilter(value);
                // The event fires only when the reference changes; UpdateSelectedFilter alone
                // notifies bindings without raising it.
                SelectedItemChanged(new EventArgs<FilterItem>(SelectedFilter));
            }
        }

        public void UpdateSelectedFilter(FilterItem newValue)
        {
            _selectedFilter = newValue;
            RaisePropertyChanged(() => SelectedFilter);
        }

        private Boolean _privatized;
        public Boolean Privatized
        {
            get { return _privatized; }
            set
            {
                if (_privatized == value)
                    return;

                _privatized = value;
                RaisePropertyChanged(() => Privatized);
                // Privatized feeds the manage command's CanExecute, so the command must be told to
                // re-query it.
                ManageFiltersCommand.RaiseCanExecuteChanged();
            }
        }

        internal IList<Int32> SelectedFilteredPeople
        {
            // Null when nothing is selected; otherwise each access reads the group's person IDs
            // from the data service and casts each one to Int32.
            get { return SelectedFilter != null ? _dataManager.GetPersonsForGroup(SelectedFilter.FilterGroupId).Select(l => (Int32) l).ToList() : null; }
        }

        private void InitializeFilters(Boolean update, Int64 filterGroupIdToSelect = -1)
        {
            var groups = _dataManager.GetGroups(true);

            if (!update)
            {
                Filters.Clear();
                _filtersIndex.Clear();
            }

            // Begins as every known ID, and IDs matched in the loop are removed, so what is left
            // are groups gone from storage. Example: index {1,2,3}, storage returns 1 and 4, so 1
            // is updated, 4 added, and 2 and 3 removed.
            var currentGroups = new HashSet<Int64>(_filtersIndex.Keys);
            foreach (var group in groups)
            {
                // Only custom groups are shown as saved lists.
                if (group.Type != GroupType.Custom)
                    continue;

                if (update && _filtersIndex.ContainsKey(group.GroupID))
                {
                    currentGroups.Remove(group.GroupID);
                    _filtersIndex[group.GroupID].Update(group);
                }
                else
                {
                    var item = new FilterItem(group);
                    Filters.Add(item);
                    _filtersIndex[group.GroupID] = item;
                }
            }

            if (update)
            {
                foreach (var id in currentGroups)
                {
                    Filters.Remove(_filtersIndex[id]);
                    _filtersIndex.Remove(id);
                }
            }

            // Assignment goes through the SelectedFilter setter, so SelectedItemChanged fires when
            // the selection actually changes.
            if (filterGroupIdToSelect >= 0)
            {
                SelectedFilter = _filtersIndex.ContainsKey(filterGroupIdToSelect) ? _filtersIndex[filterGroupIdToSelect] : null;
            }
            else if (SelectedFilter != null && !_filtersIndex.ContainsKey(SelectedFilter.FilterGroupId))
            {
                SelectedFilter = null;
            }
        }

        private FilterSaveEditDialogVM.Result ShowSaveEditDialog(FilterSaveEditDialogVM dialogViewModel)
        {

            Window window;
            if (!dialogViewModel.DisplayEditView)
                window = new FilterSaveDialog();
            else
                window = new FilterEditDialog();

            window.DataContext = dialogViewModel;

            WindowInteropHelper helper = new WindowInteropHelper(window);
            // Parents the WPF dialog to the first open Windows Forms form so it shows as modal
            // over it.
            helper.Owner = System.Windows.Forms.Application.OpenForms[0].Handle;

            window.ShowDialog();

            return dialogViewModel.DialogResult;
        }

        private RelayCommand _manageFiltersCommand;
        public RelayCommand ManageFiltersCommand
        {
            get { return _manageFiltersCommand ?? (_manageFiltersCommand = new RelayCommand(ManageFiltersCommandExecute, ManageFiltersCommandCanExecute)); }
        }

        private Boolean ManageFiltersCommandCanExecute()
        {
            if (Privatized)
                return false;

            return Filters != null && Filters.Count > 0;
        }

        private void ManageFiltersCommandExecute()
        {
            // Set to false before any dialog opens.
            DisplayFilterComboBox = false;
            try
            {
                var dialogViewModel = new FilterSaveEditDialogVM(Filters);

                // The same dialog view model is reused on each pass, so lists added through Add
                // stay in it; only Cancel, Ok or another result ends the loop.
                while (true)
                {
                    var result = ShowSaveEditDialog(dialogViewModel);
                    switch (result)
                    {
                        case FilterSaveEditDialogVM.Result.Cancel:
                            return;

                        case FilterSaveEditDialogVM.Result.Ok:
                            if (dialogViewModel.HasChanges)
                            {
                                // The guard is restored to its prior value, not simply cleared, so
                                // any refresh triggered while saving is skipped and a single
                                // explicit refresh follows.
                                var old = _disableRefresh;
                                _disableRefresh = true;
                                try
                                {
                                    SaveChanges(dialogViewModel.Filters);
                                }
                                finally
                                {
                                    _disableRefresh = old;
                                }
                                // Force refresh filter combo
                                RefreshFilters();
                            }
                            return;

                        case FilterSaveEditDialogVM.Result.Add:
                            Boolean cancelled;
                            var filterPersons = _peopleFilterSupport.ShowPeopleFilterDialog(null, out cancelled);

                            // Adds a list only when the filter dialog was not cancelled and
                            // matched at least one person. Then the dialog is shown again.
                            if (!cancelled && filterPersons != null && filterPersons.Count > 0)
                                dialogViewModel.AddNewFilter(filterPersons);
                            break;

                        default:
                            return;
                    }
                }
            }
            catch (Exception x)
            {
                // The exception is swallowed here; Debug.Assert reports it only in debug builds.
                Debug.Assert(false, x.ToString());
            }
        }

        /// <summary>
        /// changedItems is the dialog's full list: any known group missing from it is deleted. A
        /// known ID is written only when the item is Changed and its title is not blank, a negative
        /// ID is created as a new group, and an unknown non-negative ID is skipped. All writes run
        /// inside one CommandBoundary.
        /// </summary>
        private void SaveChanges(IEnumerable<ChangedFiterItem> changedItems)
        {
            using (new CommandBoundary(VELBELIO.People.Properties.Resources.SavedListChange))
            {
                var currentGroups = new HashSet<Int64>(_filtersIndex.Keys);
                foreach (var item in changedItems)
                {
                    var filterGroupId = item.FilterGroupId;
                    if (_filtersIndex.ContainsKey(filterGroupId))
                    {
                        currentGroups.Remove(filterGroupId);
                        if (item.Changed)
                        {
                            var color = ColorCodingUtil.GetSingleColorNullableValue(item.FilterColor);
                            var title = item.FilterTitle;
                            if (!String.IsNullOrWhiteSpace(item.FilterTitle))
                                _dataManager.UpdateCustomGroup(filterGroupId, color, title);
                        }
                    }
                    else if (filterGroupId < 0)
                    {
                        SaveFilterItem(item);
                    }
                }

                foreach (var id in currentGroups)
                {
                    _dataManager.DeleteGroup(id);
                }
            }
        }

        internal Int64 SaveFilterItem(ChangedFiterItem f)
        {
            return SaveFilterItem(f.FilterTitle, f.FilterColor, f.Filter);
        }

        /// <summary>
        /// The item's title is first made unique among the current Filters titles.
        /// </summary>
        internal Int64 SaveFilterItem(FilterItem f, IEnumerable<Int32> filterPersons)
        {
            return SaveFilterItem(GetSuggestedTitleForNewFilter(f.FilterTitle, Filters.Select(ff => ff.FilterTitle)), f.FilterColor, filterPersons);
        }

        /// <summary>
        /// Widens person IDs to Int64 and returns the ID that SaveCustomGroup gives the new group.
        /// </summary>
        internal Int64 SaveFilterItem(String title, SingleColors filterColor, IEnumerable<Int32> filterPersons)
        {
            var color = ColorCodingUtil.GetSingleColorNullableValue(filterColor);
            return _dataManager.SaveCustomGroup(filterPersons.Select(l => (Int64) l).ToList(), color, title);
        }

        /// <summary>
        /// Appends or bumps a " (n)" suffix until the title is unused; null or empty falls back to
        /// the default title. Example: with "List" and "List (1)" taken, "List" becomes "List (1)",
        /// which is taken, so it is split to "List" and 1, giving "List (2)".
        /// </summary>
        public static String GetSuggestedTitleForNewFilter(String suggestedTitle, IEnumerable<String> existingTitles)
        {
            var titleIndex = 0;
            var title = String.IsNullOrEmpty(suggestedTitle) ? Resources.DefaultSavedListTitle : suggestedTitle;
            var titles = new HashSet<String>(existingTitles);
            while (titles.Contains(title))
            {
                // If Int32.Parse throws, the title has already been cut to its base text and
                // titleIndex keeps its previous value.
                try
                {
                    // Strips a trailing " (n)" so numbering continues from n instead of stacking
                    // suffixes.
                    var match = Regex.Match(title, @"^(.+) \((\d+)\)$");
                    if (match.Success)
                    {
                        title = match.Groups[1].Value;
                        titleIndex = Int32.Parse(match.Groups[2].Value);
                    }
                }
                catch
                { }

                title = String.Format("{0:S} ({1:D})", title, ++titleIndex);
            }

            return title;
        }
    }
}
