/*
 * View-model for one colour group in a popup. It pairs a brush with the GroupTextItem rows shown
 * under it, and each setter raises its change notification.
 */
using VELBELIO.Shared.Controls;
using VELBELIO.Shared.ViewModels;
using System.Collections.Generic;
using System.Windows.Media;

namespace PedigreeTreeLibrary.ViewModel.PopupData.GroupColor
{
    public class PersonGroupItem : ViewModelBase
    {
        private SolidColorBrush _brush;
        public SolidColorBrush Brush
        {
            get
            {
                return _brush;
            }
            set 
            {
                _brush = value;
                RaisePropertyChanged(nameof(Brush));
            }
        }

        /// <summary>
        /// Items starts as an empty list. Replacing the list raises Items, but adding to or
        /// removing from it raises nothing.
        /// </summary>
        public List<GroupTextItem> Items
        {
            get
            {
                return _items;
            }
            set
            {
                _items = value;
                RaisePropertyChanged(nameof(Items));
            }
        }

        private List<GroupTextItem> _items = new List<GroupTextItem>();
    }
}
