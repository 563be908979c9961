/*
 * Code-behind for the list edit dialog that resets the view model's result whenever a new one is
 * attached.
 */
using System.Windows;
using VELBELIO.Shared.ViewModels;

namespace VELBELIO.People.Collection.Views.PeopleCollectionListView
{
	/// <summary>
	/// Interaction logic for FilterEditDialog.xaml
	/// </summary>
	public partial class FilterEditDialog
	{
		public FilterEditDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Setting DialogResult to Cancel means closing without OK or Add reports Cancel.
		/// </summary>
		private void FilterEditDialog_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			var saveEditDialogVM = e.NewValue as FilterSaveEditDialogVM;
			if (saveEditDialogVM != null)
				saveEditDialogVM.ResetDialogResult();
		}
	}
}
