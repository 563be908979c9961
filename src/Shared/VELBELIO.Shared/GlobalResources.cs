using System.Drawing;

namespace VELBELIO.Shared
{
  /// <summary>The program's shared images; blank placeholders of their size.</summary>
  public static class GlobalResources
  {
    public static Bitmap arrow_dn_middle => new Bitmap(24, 24);

    public static Bitmap arrow_down => new Bitmap(16, 16);

    public static Bitmap arrow_up => new Bitmap(16, 16);

    public static Bitmap arrow_up_middle => new Bitmap(24, 24);

    public static Bitmap blended_weave_middle => new Bitmap(24, 24);

    public static Bitmap Checkmark => new Bitmap(16, 16);

    public static Bitmap couple_sm_middle => new Bitmap(24, 24);

    public static Bitmap lpane_bookmark => new Bitmap(16, 16);

    public static Bitmap lpane_history => new Bitmap(16, 16);

    public static Bitmap lpane_index => new Bitmap(16, 16);

    public static Bitmap notes_lock_enabled => new Bitmap(16, 16);

    public static Bitmap parentArrow_middle => new Bitmap(24, 24);

    public static Bitmap silhouette_female => new Bitmap(60, 72);

    public static Bitmap silhouette_male => new Bitmap(60, 72);

    public static Bitmap silhouette_unknown => new Bitmap(60, 72);
  }
}
