using System.IO;

namespace VELBELIO.Shared
{
  /// <summary>Small helpers of the program.</summary>
  public static class Utils
  {
    /// <summary>The help file beside the program (none is shipped).</summary>
    public static string GetHelpFilePath() => Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Help.chm");
  }
}
