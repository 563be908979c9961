/*
 * Holds the images that the pedigree controls share, as process-wide read-only properties. The
 * static constructor runs once and loads each image from a component resource addressed by a pack
 * URI, freezing it so it can't change and any thread may use it. HintPale is the one image built
 * differently, converted from a shared resource. InfoIcon is the one settable property and is null
 * until assigned.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using VELBELIO.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using PedigreeTreeLibrary.ViewModel;

namespace PedigreeTreeLibrary
{
    public static class StaticBitmaps
    {
        /// <summary>
        /// Runs once, before any member of the class is first used, so every property is filled by
        /// the time of its first read.
        /// </summary>
        static StaticBitmaps()
        {
            _femalePink = new BitmapImage(new Uri(@"pack://application:,,,/PeM;component/Collection/Views/PeopleCollectionPedigreeView/PedigreeControl/Image/female_pink.png"));
            // A frozen image can't be modified and can be read from threads other than the one
            // that created it.
            _femalePink.Freeze();
            _maleBlue = new BitmapImage(new Uri(@"pack://application:,,,/PeM;component/Collection/Views/PeopleCollectionPedigreeView/PedigreeControl/Image/male_blue.png"));
            _maleBlue.Freeze();
            _hint = new BitmapImage(new Uri(@"pack://application:,,,/PeM;component/Collection/Views/PeopleCollectionPedigreeView/PedigreeControl/Image/NewLeaf_hint.png"));
            _hint.Freeze();

            _possible_tree_matches = new BitmapImage(new Uri(@"pack://application:,,,/PeM;component/Collection/Views/PeopleCollectionPedigreeView/PedigreeControl/Image/Possible_tree_matches.png"));
            _possible_tree_matches.Freeze();

            _sourceRecord = new BitmapImage(new Uri(@"pack://application:,,,/PeM;component/Collection/Views/PeopleCollectionPedigreeView/PedigreeControl/Image/Source_record.png"));
            _sourceRecord.Freeze();

            _ancestors = new BitmapImage(new Uri(@"pack://application:,,,/PeM;component/Collection/Views/PeopleCollectionPedigreeView/PedigreeControl/Image/Ancestors.png"));
            _ancestors.Freeze();

            _familySearch = new BitmapImage(new Uri(@"pack://application:,,,/PeM;component/Collection/Views/PeopleCollectionPedigreeView/PedigreeControl/Image/FS_icon.png"));
            _familySearch.Freeze();

            _familySearchMatched = new BitmapImage(new Uri(@"pack://application:,,,/PeM;component/Collection/Views/PeopleCollectionPedigreeView/PedigreeControl/Image/FS_icon_matched.png"));
            _familySearchMatched.Freeze();

            _spouse = new BitmapImage(new Uri(@"pack://application:,,,/PeM;component/Collection/Views/PeopleCollectionPedigreeView/PedigreeControl/Image/Spouse.png"));
            _spouse.Freeze();

            _spouseArrow = new BitmapImage(new Uri(@"pack://application:,,,/PeM;component/Collection/Views/PeopleCollectionPedigreeView/PedigreeControl/Image/Children.png"));
            _spouseArrow.Freeze();

            _spouseArrowOver = new BitmapImage(new Uri(@"pack://application:,,,/PeM;component/Collection/Views/PeopleCollectionPedigreeView/PedigreeControl/Image/Children_hover.png"));
            _spouseArrowOver.Freeze();            

            _unknownSex = new BitmapImage(new Uri(@"pack://application:,,,/PeM;component/Collection/Views/PeopleCollectionPedigreeView/PedigreeControl/Image/silhouette_unknown.png"));
            _unknownSex.Freeze();

            _hintOffline = new BitmapImage(new Uri(@"pack://application:,,,/PeM;component/Collection/Views/PeopleCollectionPedigreeView/PedigreeControl/Image/Leaf_hint_offline.png"));
            _hintOffline.Freeze();
            
            _familySearchOffline = new BitmapImage(new Uri(@"pack://application:,,,/PeM;component/Collection/Views/PeopleCollectionPedigreeView/PedigreeControl/Image/FS_offline_icon.png"));
            _familySearchOffline.Freeze();

            _familySearchMatchedOffline = new BitmapImage(new Uri(@"pack://application:,,,/PeM;component/Collection/Views/PeopleCollectionPedigreeView/PedigreeControl/Image/FS_offline_icon_matched.png"));
            _familySearchMatchedOffline.Freeze();

            _findmypast = new BitmapImage(new Uri(@"pack://application:,,,/PeM;component/Collection/Views/PeopleCollectionPedigreeView/PedigreeControl/Image/FindmypastHintImageLeaf.png"));
            _findmypast.Freeze();

            _findmypastOffline = new BitmapImage(new Uri(@"pack://application:,,,/PeM;component/Collection/Views/PeopleCollectionPedigreeView/PedigreeControl/Image/FindmypastHintImageLeafOffline.png"));
            _findmypastOffline.Freeze();

          
            // Catching keeps an exception here from failing the type's initialization; if
            // conversion throws, or its result isn't a BitmapSource, _newLeafPale and so HintPale
            // stay null.
            try
            {
                // Unlike the others, this image is converted instead of loaded from a URI, and it
                // is not frozen.
                _newLeafPale = new VELBELIO.UI.Common.FamilyNode.BitmapToImageSourceConverter().Convert(VELBELIO.Shared.GlobalResources.NewLeaf_hint, null, null, null) as BitmapSource;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Backing fields, set only in the static constructor; each read-only property returns one
        /// of them.
        /// </summary>
        private static BitmapSource _femalePink;
        public static BitmapSource UnknownSex { get { return _unknownSex; } }
        private static BitmapSource _maleBlue;
        private static BitmapSource _hint;
        private static BitmapSource _hintOffline;
        private static BitmapSource _possible_tree_matches;
        private static BitmapSource _sourceRecord;
        private static BitmapSource _ancestors;
        private static BitmapSource _familySearch;
        private static BitmapSource _familySearchMatched;
        private static BitmapSource _familySearchOffline;
        private static BitmapSource _familySearchMatchedOffline;
        private static BitmapSource _spouse;
        private static BitmapSource _spouseArrow;
        private static BitmapSource _spouseArrowOver;
        private static BitmapSource _unknownSex;
        private static BitmapSource _findmypast;
        private static BitmapSource _findmypastOffline;

        private static BitmapSource _newLeafPale;

        /// <summary>
        /// SpouseArrow and SpouseArrowOver are loaded from the Children and Children_hover files, a
        /// normal state and a hover state.
        /// </summary>
        public static BitmapSource Spouse { get { return _spouse; } }
        public static BitmapSource SpouseArrow { get { return _spouseArrow; } }
        public static BitmapSource SpouseArrowOver { get { return _spouseArrowOver; } }

        public static BitmapSource FemalePink { get { return _femalePink; } }
        public static BitmapSource MaleBlue { get { return _maleBlue; } }
        /// <summary>
        /// Hint, HintPale and HintOffline are three forms of the leaf hint image, each from its own
        /// source.
        /// </summary>
        public static BitmapSource Hint { get { return _hint; } }
        public static BitmapSource HintPale { get { return _newLeafPale; } }
        public static BitmapSource HintOffline { get { return _hintOffline; } }

        public static BitmapSource PossibleMatches { get { return _possible_tree_matches; } }
        public static BitmapSource SourceRecord { get { return _sourceRecord; } }

        public static BitmapSource Ancestors { get { return _ancestors; } }
        /// <summary>
        /// This pair has a matching Offline pair below, each image loaded from its own file.
        /// </summary>
        public static BitmapSource FamilySearch { get { return _familySearch; } }
        public static BitmapSource FamilySearchMatched { get { return _familySearchMatched; } }

        public static BitmapSource FamilySearchOffline { get { return _familySearchOffline; } }
        public static BitmapSource FamilySearchMatchedOffline { get { return _familySearchMatchedOffline; } }

        /// <summary>
        /// An online and an offline form of the same hint leaf, from separate files.
        /// </summary>
        public static BitmapSource Findmypast { get { return _findmypast; } }
        public static BitmapSource FindmypastOffline { get { return _findmypastOffline; } }
        /// <summary>
        /// The only writable image: it has no default, so it is null until outside code assigns it,
        /// and an assignment replaces it for every reader.
        /// </summary>
        public static BitmapSource InfoIcon { get; set; }
    }
}
