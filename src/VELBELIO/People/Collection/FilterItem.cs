/*
 * View model for one saved list of people: its group ID, title, color and person count, with the
 * color mirrored into a brush for display. An item is built from a stored group, or as an unsaved
 * item whose ID is -1. Both Update overloads copy values only from a source with the same group
 * ID, and they go through the setters so bindings are notified and OnChanged runs.
 */
using VELBELIO.Shared;
using VELBELIO.Shared.ViewModels;
using VELBELIO.UI.Common;
using TaldaTor.Shared.Interfaces;
using System;
using System.Linq.Expressions;
using System.Windows.Media;

namespace VELBELIO.People.Collection
{
    public class FilterItem : BaseVM
    {
        private readonly Int64 _filterGroupId;
        private String _filterTitle;
        private SolidColorBrush _filterColorBrush;
        private SingleColors _filterColor;
        private Int64 _personsCount;

        public Int64 FilterGroupId
        {
            get { return _filterGroupId; }
        }

        public String FilterTitle
        {
            get { return _filterTitle; }
            set
            {
                _filterTitle = value;
                RaisePropertyChanged(() => FilterTitle);
                OnChanged();
            }
        }

        public SolidColorBrush FilterColorBrush
        {
            get{ return _filterColorBrush;}
            private set
            {
                _filterColorBrush = value;
                RaisePropertyChanged(() => FilterColorBrush);
            }
        }

        public SingleColors FilterColor
        {
            get { return _filterColor; }
            set
            {
                // Returning early on an equal value means no notification and no OnChanged;
                // FilterTitle has no such check and always fires both.
                if (_filterColor == value)
                    return;

                _filterColor = value;
                // None maps to a null brush; any other value gets a new brush built from the color
                // lookup.
                FilterColorBrush = _filterColor != SingleColors.None ? new SolidColorBrush(ColorCodingUtil.GetSingleColorValue(_filterColor).ColorCast()) : null;
                RaisePropertyChanged(() => FilterColor);
                OnChanged();
            }
        }

        public Int64 PersonsCount
        {
            get { return _personsCount; }
            private set
            {
                _personsCount = value;
                RaisePropertyChanged(() => PersonsCount);
            }
        }

        /// <summary>
        /// Sets fields directly, so no change notification or OnChanged is raised during
        /// construction.
        /// </summary>
        protected FilterItem(Int64 groupId, String title, SingleColors color, Int64 personsCount)
        {
            _filterGroupId = groupId;
            _filterTitle = title;
            _filterColor = color;
            _filterColorBrush = _filterColor != SingleColors.None ? new SolidColorBrush(ColorCodingUtil.GetSingleColorValue(_filterColor).ColorCast()) : null;
            _personsCount = personsCount;
        }

        /// <summary>
        /// Unsaved item: -1 marks it as not yet stored, and the color stays at the enum's default
        /// value.
        /// </summary>
        public FilterItem(Int64 personsCount, String suggestedTitle)
        {
            _filterGroupId = -1;
            _filterTitle = suggestedTitle;
            _personsCount = personsCount;
        }

        /// <summary>
        /// The ID is set first so that Update passes its ID check and fills the other values
        /// through the setters.
        /// </summary>
        public FilterItem(IPersonGroupInfo group)
        {
            _filterGroupId = group.GroupID;
            Update(group);
        }

        public void Update(IPersonGroupInfo group)
        {
            if (_filterGroupId != group.GroupID)
                return;

            FilterTitle = ColorCodingUtil.GetGroupName(group);
            FilterColor = ColorCodingUtil.GetSingleColor(group.GroupColor);
            PersonsCount = group.PersonsCount;
        }

        public void Update(FilterItem item)
        {
            if (_filterGroupId != item.FilterGroupId)
                return;

            FilterTitle = item.FilterTitle;
            FilterColor = item.FilterColor;
            PersonsCount = item.PersonsCount;
        }

        /// <summary>
        /// Hook called after a title or color change; empty here.
        /// </summary>
        protected virtual void OnChanged()
        { }
    }
}
