using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using VELBELIO.Shared.ViewModels;

namespace PedigreeTreeLibrary.ViewModel
{
    /// <summary>
    /// One column of the chart: generation g holds 2^g slots, fathers at even and mothers at odd
    /// places. The layout values (margin, width, layout) are set by the chart's behaviours; they
    /// are kept in the property bag, so the class loads where WPF does not.
    /// </summary>
    public class Generation : ViewModelBase
    {
        public Generation()
        {
            // Sized by the layout once the chart knows its own size.
            Width = double.NaN;
        }

        public static Thickness kDefaultMargin
        {
            get
            {
                return new Thickness(0, 0, 40, 0);
            }
        }

        public IList<Person> Persons { get; } = new ObservableCollection<Person>();

        public Thickness Margin
        {
            get
            {
                return Get<object>() is Thickness margin ? margin : kDefaultMargin;
            }

            set
            {
                Set<object>(value);
            }
        }

        public double Width
        {
            get
            {
                return Get<double>();
            }

            set
            {
                Set(value);
            }
        }

        public Layout PersonLayout
        {
            get
            {
                return Get<Layout>();
            }

            set
            {
                Set(value);
            }
        }

        public bool IsHidden
        {
            get
            {
                return Get<bool>();
            }

            set
            {
                Set(value);
            }
        }

        public bool IsLastDisplay
        {
            get
            {
                return Get<bool>();
            }

            set
            {
                Set(value);
            }
        }
    }
}
