using System.Drawing;

namespace VELBELIO.Shared
{
  /// <summary>The program's images; here blank placeholders of their size.</summary>
  public static class GlobalResources
  {
    public static Bitmap lpane_bookmark => new Bitmap(16, 16);

    public static Bitmap lpane_history => new Bitmap(16, 16);

    public static Bitmap lpane_index => new Bitmap(16, 16);
  }
}
