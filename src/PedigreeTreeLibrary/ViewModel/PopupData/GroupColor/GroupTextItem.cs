/*
 * View-model row for a group popup: a list of text lines, a person count with a ready-made label,
 * and a flag that marks the last row. The settable properties raise change notifications, and
 * PersonCountString is derived from PersonCount.
 */
using VELBELIO.Shared.Controls;
using VELBELIO.Shared.ViewModels;
using System.Collections.Generic;

namespace PedigreeTreeLibrary.ViewModel.PopupData.GroupColor
{
    public class GroupTextItem : ViewModelBase
    {
        private int _personCount = 0;
        public List<TextLine> Text 
        { 
            get
            {
                return _text;
            } 
            set
            {
                _text = value;
                RaisePropertyChanged(nameof(Text));
            } 
        }
        public int PersonCount 
        { 
            get
            {
                return _personCount;
            } 
            set
            {
                _personCount = value;
                RaisePropertyChanged(nameof(PersonCount));
            } 
        }
        /// <summary>
        /// Built on each read: a count of 0 gives "0 Person", 1 gives "1 Person" and 3 gives "3
        /// Persons". Setting PersonCount raises a notification only for PersonCount, not for this
        /// property.
        /// </summary>
        public string PersonCountString
        {
            get
            {
                var persons = "{0} Person";
                if (PersonCount > 1)
                { 
                    persons = "{0} Persons"; 
                }
                return string.Format(persons, PersonCount);
            }
        }

        private bool _isLastItem = false;
        public bool IsLastItem
        {
            get
            {
                return _isLastItem;
            }
            set
            {
                _isLastItem = value;
                RaisePropertyChanged(nameof(IsLastItem));
            }
        }

        private List<TextLine> _text = new List<TextLine>();
    }
}
