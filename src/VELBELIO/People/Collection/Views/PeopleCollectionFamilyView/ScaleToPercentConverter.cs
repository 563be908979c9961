/*
 * Converts a fractional scale to a whole-number percentage and back, and decides whether the
 * selected pedigree generation count has reached the available maximum.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace VELBELIO.People.Collection.Views.PeopleCollectionFamilyView
{
	public class ScaleToPercentConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The int cast truncates toward zero before the result is boxed as a double, so 0.456
			// becomes 45.6, then 45, then 45.0.
			return (double)(int)((double)value*100);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// No rounding on the way back, so 45 gives 0.45.
			return ((double)value)/100;
		}
	}

    /// <summary>
    /// Returns true when PedigreeMaxGeneration >= SelectedPedigreeGenerations value.
    /// (so show extended ToolTip when we are looking at the maximum available tree).
    /// </summary>
    public class ShowExtendedToolTipConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The as-casts give null unless the bound value is a boxed double, and that makes the
            // converter return false.
            var pedigreeMaxGeneration = values[0] as double?;
            var selectedPedigreeGenerations = values[1] as double?;

            if(pedigreeMaxGeneration == null || selectedPedigreeGenerations == null)
            {
                return false;
            }

            return pedigreeMaxGeneration >= selectedPedigreeGenerations;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
