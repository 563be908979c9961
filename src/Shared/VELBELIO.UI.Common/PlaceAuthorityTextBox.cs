using MyFamily.Shared.Interfaces;

namespace VELBELIO.UI.Common
{
    /// <summary>The place box of a fact row: a place name box that knows the tree it names places of.</summary>
    public class PlaceAuthorityTextBox : PlaceNameWithIconControl
    {
        /// <summary>Set around loads by code; the box raises PlaceChanged only for the user's edits.</summary>
        public bool _initializing;

        public string PlaceName { get; set; }

        public bool AlwaysShowIcon { get; set; }

        public IDataService DBManager { get; set; }
    }
}
