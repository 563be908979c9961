using System.Drawing;

namespace VELBELIO.Shared
{
  /// <summary>The program's shared images; blank placeholders of their size.</summary>
  public static class GlobalResources
  {
    public static Bitmap Checkmark => new Bitmap(16, 16);

    public static Bitmap notes_lock_enabled => new Bitmap(16, 16);

    public static Bitmap arrow_down => new Bitmap(16, 16);
  }
}
