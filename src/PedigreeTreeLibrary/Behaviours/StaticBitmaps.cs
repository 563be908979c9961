/*
 * Holds the pedigree view's icons as WPF bitmaps that are shared process-wide. Thirteen images are
 * decoded from pack URIs in field initializers when the type first initializes. One pale hint
 * image is converted from a shared resource in the static constructor. Read-only properties then
 * hand out the same instances to every caller. Only the settable InfoIcon can change after
 * initialization.
 */
using System;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using System.Windows;

namespace PedigreeTreeLibrary.Behaviours
{
    public static class StaticBitmaps
    {
        /// <summary>
        /// Field initializers run in textual order before the static constructor body. Each one
        /// decodes a png embedded in the referenced component assembly. A missing resource
        /// therefore fails type initialization, so the first access to any member throws.
        /// </summary>
        private static BitmapSource _femalePink = new BitmapImage(new Uri("pack://application:,,,/PeM;component/Collection/Views/PeopleCollectionPedigreeView/PedigreeControl/Image/female_pink.png"));
        private static BitmapSource _maleBlue = new BitmapImage(new Uri("pack://application:,,,/PeM;component/Collection/Views/PeopleCollectionPedigreeView/PedigreeControl/Image/male_blue.png"));
        private static BitmapSource _hint = new BitmapImage(new Uri("pack://application:,,,/PeM;component/Collection/Views/PeopleCollectionPedigreeView/PedigreeControl/Image/NewLeaf_hint.png"));
        private static BitmapSource _hintOffline = new BitmapImage(new Uri("pack://application:,,,/PeM;component/Collection/Views/PeopleCollectionPedigreeView/PedigreeControl/Image/Leaf_hint_offline.png"));
        private static BitmapSource _possible_tree_matches = new BitmapImage(new Uri("pack://application:,,,/PeM;component/Collection/Views/PeopleCollectionPedigreeView/PedigreeControl/Image/Possible_tree_matches.png"));
        private static BitmapSource _sourceRecord = new BitmapImage(new Uri("pack://application:,,,/PeM;component/Collection/Views/PeopleCollectionPedigreeView/PedigreeControl/Image/Source_record.png"));
        private static BitmapSource _ancestors = new BitmapImage(new Uri("pack://application:,,,/PeM;component/Collection/Views/PeopleCollectionPedigreeView/PedigreeControl/Image/Ancestors.png"));
        private static BitmapSource _familySearch = new BitmapImage(new Uri("pack://application:,,,/PeM;component/Collection/Views/PeopleCollectionPedigreeView/PedigreeControl/Image/FS_icon.png"));
        private static BitmapSource _familySearchOffline = new BitmapImage(new Uri("pack://application:,,,/PeM;component/Collection/Views/PeopleCollectionPedigreeView/PedigreeControl/Image/FS_offline_icon.png"));
        private static BitmapSource _spouse = new BitmapImage(new Uri("pack://application:,,,/PeM;component/Collection/Views/PeopleCollectionPedigreeView/PedigreeControl/Image/Spouse.png"));
        private static BitmapSource _spouseArrow = new BitmapImage(new Uri("pack://application:,,,/PeM;component/Collection/Views/PeopleCollectionPedigreeView/PedigreeControl/Image/Children.png"));
        private static BitmapSource _spouseArrowOver = new BitmapImage(new Uri("pack://application:,,,/PeM;component/Collection/Views/PeopleCollectionPedigreeView/PedigreeControl/Image/Children_hover.png"));
        private static BitmapSource _unknownSex = new BitmapImage(new Uri("pack://application:,,,/PeM;component/Collection/Views/PeopleCollectionPedigreeView/PedigreeControl/Image/silhouette_unknown.png"));
        /// <summary>
        /// Stays null unless the conversion in the static constructor succeeds.
        /// </summary>
        private static BitmapSource _newLeafPale = null;
        /// <summary>
        /// Has no default and stays null until some caller assigns it. Any assignment is seen by
        /// every user of the class.
        /// </summary>
        public static BitmapSource InfoIcon { get; set; }

        static StaticBitmaps()
        {
            // Any exception from the conversion is swallowed, leaving HintPale null. Callers must
            // cope with a missing pale hint rather than a crash.
            try
            {
                // The "as" cast also yields null when the converter returns something other than a
                // BitmapSource.
                _newLeafPale = new VELBELIO.UI.Common.FamilyNode.BitmapToImageSourceConverter().Convert(VELBELIO.Shared.GlobalResources.NewLeaf_hint, null, null, null) as BitmapSource;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Each getter returns the same shared instance on every call, not a copy.
        /// </summary>
        public static BitmapSource UnknownSex => _unknownSex;
        public static BitmapSource Spouse => _spouse;
        /// <summary>
        /// SpouseArrow and SpouseArrowOver expose the Children and Children_hover images, the
        /// normal and hover states of one control.
        /// </summary>
        public static BitmapSource SpouseArrow => _spouseArrow;
        public static BitmapSource SpouseArrowOver => _spouseArrowOver;
        public static BitmapSource FemalePink => _femalePink;
        public static BitmapSource MaleBlue => _maleBlue;
        public static BitmapSource Hint => _hint;
        /// <summary>
        /// May be null, unlike the other image properties.
        /// </summary>
        public static BitmapSource HintPale => _newLeafPale;
        public static BitmapSource HintOffline => _hintOffline;
        public static BitmapSource PossibleMatches => _possible_tree_matches;
        public static BitmapSource SourceRecord => _sourceRecord;
        public static BitmapSource Ancestors => _ancestors;
        public static BitmapSource FamilySearch => _familySearch;
        public static BitmapSource FamilySearchOffline => _familySearchOffline;
    }
}
