using System.Windows.Controls;
using System.Windows.Data;

namespace VELBELIO.People.Collection
{
	/// <summary>
	/// The saved-list picker: the lists (SavedListsVM.Filters) by title, its choice bound to
	/// SavedListsVM.SelectedFilter.
	/// </summary>
	public class FilterComboBox : ComboBox
	{
		public FilterComboBox()
		{
			DisplayMemberPath = "FilterTitle";
			SetBinding(ItemsSourceProperty, "Filters");
			SetBinding(SelectedItemProperty, new Binding("SelectedFilter") { Mode = BindingMode.TwoWay });
		}
	}
}
