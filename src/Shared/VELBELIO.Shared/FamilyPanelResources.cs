using System.Drawing;

namespace VELBELIO.Shared
{
  /// <summary>The program's shared images; each is a blank placeholder, a new bitmap on every read.</summary>
  public static class GlobalResources
  {
    public static Bitmap arrow_dn_middle => new Bitmap(24, 24);

    public static Bitmap arrow_up_middle => new Bitmap(24, 24);

    public static Bitmap blended_weave_middle => new Bitmap(24, 24);

    public static Bitmap couple_sm_middle => new Bitmap(24, 24);

    public static Bitmap parentArrow_middle => new Bitmap(24, 24);
  }

  /// <summary>The family panel's images; each is a blank placeholder, a new bitmap on every read.</summary>
  public static class PeCoFamilyPanelResources
  {
    public static Bitmap SpouseHusbandMiddle => new Bitmap(24, 24);

    public static Bitmap SpouseWifeMiddle => new Bitmap(24, 24);

    public static Bitmap sort_children_middle => new Bitmap(24, 24);
  }
}
