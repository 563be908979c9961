/*
 * Edit control for one list's name, person count, colour, full-view flag and validity, each held
 * as a dependency property. When loaded, it looks up a text box named EditText in its template and
 * focuses it. From then on, IsValid follows whether that box holds any non-blank text.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using VELBELIO.Shared;

namespace VELBELIO.People.Collection.Views.PeopleCollectionListView
{
	public class FilterDetailControl : Control
	{
		/// <summary>
		/// Binds two-way by default, so edits pushed through the template reach the source without
		/// Mode=TwoWay in the binding.
		/// </summary>
		public static readonly DependencyProperty FilterNameProperty =
			DependencyProperty.Register("FilterName", typeof(string), typeof(FilterDetailControl),
				new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public static readonly DependencyProperty IncludedCountProperty =
			DependencyProperty.Register("IncludedCount", typeof(int), typeof(FilterDetailControl));

		public static readonly DependencyProperty ColorProperty =
			DependencyProperty.Register("Color", typeof(SingleColors), typeof(FilterDetailControl));

		/// <summary>
		/// Registered under the name "IsFullView" even though the field is FullViewProperty, and it
		/// defaults to true.
		/// </summary>
		public static readonly DependencyProperty FullViewProperty =
			DependencyProperty.Register("IsFullView", typeof(bool), typeof(FilterDetailControl),
				new PropertyMetadata(true));

		/// <summary>
		/// Defaults to true, so the name counts as valid until the first text change reports
		/// otherwise.
		/// </summary>
		public static readonly DependencyProperty IsValidProperty =
			DependencyProperty.Register("IsValid", typeof(bool), typeof(FilterDetailControl),
				new PropertyMetadata(true));

		public FilterDetailControl()
		{
			Loaded += FilterDetailControl_Loaded;
		}

		private void FilterDetailControl_Loaded(object sender, RoutedEventArgs e)
		{
			// FindName returns null when the applied template has no part with this name. In that
			// case there is no focus and IsValid keeps its current value.
			var editText = Template.FindName("EditText", this) as TextBox;
			if (editText != null)
			{
				Keyboard.Focus(editText);
				editText.TextChanged += EditText_TextChanged;
			}
		}

		/// <summary>
		/// Name of the list.
		/// </summary>
		public string FilterName
		{
			get { return (string)GetValue(FilterNameProperty); }
			set { SetValue(FilterNameProperty, value); }
		}

		/// <summary>
		/// Number of people included in the list.
		/// </summary>
		public int IncludedCount
		{
			get { return (int)GetValue(IncludedCountProperty); }
			set { SetValue(IncludedCountProperty, value); }
		}

		/// <summary>
		/// The color of the list.
		/// </summary>
		public SingleColors Color
		{
			get { return (SingleColors)GetValue(ColorProperty); }
			set { SetValue(ColorProperty, value); }
		}

		/// <summary>
		/// Determines whether to show the entire element.<br/>
		/// Should be true for <b>Edit</b> operation. And false for <b>Add</b>.
		/// </summary>
		public bool IsFullView
		{
			get { return (bool)GetValue(FullViewProperty); }
			set { SetValue(FullViewProperty, value); }
		}

		/// <summary>
		/// Indicates whether the list's name is valid.
		/// </summary>
		public bool IsValid
		{
			get { return (bool)GetValue(IsValidProperty); }
			set { SetValue(IsValidProperty, value); }
		}

		private void EditText_TextChanged(object sender, TextChangedEventArgs e)
		{
			var tb = sender as TextBox;
			if (tb == null)
				return;

			// Empty, null or whitespace-only text gives false, for example "  ".
			IsValid = !string.IsNullOrWhiteSpace(tb.Text);
		}
	}
}
