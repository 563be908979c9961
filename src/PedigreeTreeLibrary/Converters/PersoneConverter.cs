/*
 * Multi-value converter that turns a TextBlock and a Person into display text: the name or the
 * years line, chosen by the converter parameter. The TextBlock itself is passed to the compressed
 * format-info objects that do the formatting.
 */
using VELBELIO.UI.Common;
using PedigreeTreeLibrary.ViewModel;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace PedigreeTreeLibrary.Converters
{
    public class PersoneConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var textBlock = values[0] as TextBlock;
            // If the first value is not a TextBlock, or its width is still near zero (for example
            // before layout), the result is null and no formatting is attempted.
            if (textBlock == null || textBlock.ActualWidth <= 0.001)
            {
                return null;
            }

            var person = values[1] as Person;
            // The result is null when the second value is not a Person or has no VELBELIOPerson.
            if (person?.VELBELIOPerson == null)
            {
                return null;
            }

            string res = null;

            // The parameter is matched as a string. Both name keys give the same output, and
            // "PersonYears" formats the person with the "ls" format string.
            switch (parameter)
            {
                case "PersonNameFullWidth" :
                case "PersonName" :
                    res = person.VELBELIOPerson.Name.ToString(new CompressedPersonNameWpfFormatInfo(textBlock));
                    break;
                case "PersonYears":
                    res = person.VELBELIOPerson.ToString("ls", new CompressedPersonWpfFormatInfo(textBlock));
                    break;
                // Any other parameter, including null, leaves res null, so the result is null.
                default:
                    break;
            }

            return res;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
