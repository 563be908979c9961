/*
 * Abstract base for one fact row of the facts editor. Subclasses supply the label, date, place,
 * text and source controls, and they decide how a fact is loaded, cleared and sourced. This base
 * holds the fact type the row edits and the date events. PeopleCollectionEditFactsView keys its
 * rows by FactTypeID, so every row needs it set before data is shown.
 */
using System;
using System.Windows.Forms;
using MyFamily.Shared;
using MyFamily.Shared.Interfaces;
using VELBELIO.Shared;
using VELBELIO.Shared.Controls;
using VELBELIO.UI.Common;

namespace VELBELIO.People.Collection
{
    /// <summary>One row of the facts editor: the fact's label, its value and its source mark.</summary>
    public abstract class EditFactControl : UserControl, IFactControl
    {
        protected FactTypeID _factType;
        protected bool _isDisposing;

        public virtual event EventHandler DateChanged;

        public virtual event EventHandler<EventArgs<DateParseError>> DateErrorOccurred;

        /// <summary>
        /// The editor reads the row's label and preferred fact by this value, and
        /// RefreshFactControl updates the first row whose type matches.
        /// </summary>
        public FactTypeID FactTypeID
        {
            get { return _factType; }
            set { _factType = value; }
        }

        public string FactNameFull { get; set; }

        public bool IsDisposing
        {
            get
            {
                return _isDisposing;
            }
        }

        public abstract Label FactLabel { get; }

        public abstract IFact Fact { get; set; }

        public abstract string FactName { get; set; }

        /// <summary>
        /// Rows without a date return null here, and the editor checks for that before handing the
        /// date the person.
        /// </summary>
        public abstract DateWithIconControl Date { get; }

        public abstract PlaceNameWithIconControl Place { get; }

        public abstract TextBox TextField { get; }

        public abstract Control TextControl { get; }

        public abstract FactSourceIndicator SourceImage { get; }

        public abstract Button PlaceButton { get; }

        public abstract void Clear();

        public abstract void LoadData(IFact fact);

        protected abstract void OnAddSource();

        protected abstract void OnLinkSource();
    }
}
