using System;
using System.IO;
using System.Windows.Forms;

namespace VELBELIO.Shared
{
  /// <summary>The program's small helpers.</summary>
  public static class Utils
  {
    /// <summary>The program's help file, beside the program (none ships).</summary>
    public static string GetHelpFilePath() => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help.chm");
  }

  /// <summary>Opens the program's help.</summary>
  public static class HelpUtility
  {
    public static void ShowHelp(string helpFile, HelpNavigator navigator, object keyword) => Help.ShowHelp(null, helpFile, navigator, keyword);
  }
}
