using System.Drawing;

namespace VELBELIO.Shared
{
    /// <summary>The family panel's images; each is a blank placeholder, a new bitmap on every read.</summary>
    public static class PeCoFamilyPanelResources
    {
        public static Bitmap SpouseHusbandMiddle
        {
            get
            {
                return new Bitmap(24, 24);
            }
        }

        public static Bitmap SpouseWifeMiddle
        {
            get
            {
                return new Bitmap(24, 24);
            }
        }

        public static Bitmap sort_children_middle
        {
            get
            {
                return new Bitmap(24, 24);
            }
        }
    }
}
