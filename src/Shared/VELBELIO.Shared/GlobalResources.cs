/*
 * Static image properties for the shared images. Each getter builds a new blank bitmap of a fixed
 * size: 16×16, 24×24 for most of the "_middle" names, or 60×72 for the silhouettes. Nothing is
 * cached, so each read allocates a separate Bitmap that the caller owns and should dispose. Two
 * reads of the same property give two different objects, so reference comparison between them
 * fails.
 */
using System.Drawing;

namespace VELBELIO.Shared
{
    /// <summary>The program's shared images; blank placeholders of their size.</summary>
    public static class GlobalResources
    {
        /// <summary>
        /// 24×24, like the other larger icons below.
        /// </summary>
        public static Bitmap arrow_dn_middle
        {
            get
            {
                return new Bitmap(24, 24);
            }
        }

        /// <summary>
        /// 16×16, the size of the small icons in this class.
        /// </summary>
        public static Bitmap arrow_down
        {
            get
            {
                return new Bitmap(16, 16);
            }
        }

        public static Bitmap arrow_up
        {
            get
            {
                return new Bitmap(16, 16);
            }
        }

        public static Bitmap arrow_up_middle
        {
            get
            {
                return new Bitmap(24, 24);
            }
        }

        public static Bitmap blended_weave_middle
        {
            get
            {
                return new Bitmap(24, 24);
            }
        }

        /// <summary>
        /// A fresh 16×16 bitmap on each read.
        /// </summary>
        public static Bitmap Checkmark
        {
            get
            {
                return new Bitmap(16, 16);
            }
        }

        public static Bitmap couple_sm_middle
        {
            get
            {
                return new Bitmap(24, 24);
            }
        }

        public static Bitmap lpane_bookmark
        {
            get
            {
                return new Bitmap(16, 16);
            }
        }

        public static Bitmap lpane_history
        {
            get
            {
                return new Bitmap(16, 16);
            }
        }

        public static Bitmap lpane_index
        {
            get
            {
                return new Bitmap(16, 16);
            }
        }

        public static Bitmap notes_lock_enabled
        {
            get
            {
                return new Bitmap(16, 16);
            }
        }

        public static Bitmap parentArrow_middle
        {
            get
            {
                return new Bitmap(24, 24);
            }
        }

        /// <summary>
        /// The three silhouettes share one 60×72 size, so any of them fits the same picture slot.
        /// </summary>
        public static Bitmap silhouette_female
        {
            get
            {
                return new Bitmap(60, 72);
            }
        }

        public static Bitmap silhouette_male
        {
            get
            {
                return new Bitmap(60, 72);
            }
        }

        public static Bitmap silhouette_unknown
        {
            get
            {
                return new Bitmap(60, 72);
            }
        }
    }
}
