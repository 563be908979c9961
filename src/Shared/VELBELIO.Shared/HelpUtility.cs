using System.Windows.Forms;

namespace VELBELIO.Shared
{
  /// <summary>Opens the program's help.</summary>
  public static class HelpUtility
  {
    /// <summary>Hands on to WinForms' help; with no help file there is nothing to open.</summary>
    public static void ShowHelp(string helpNamespace, HelpNavigator navigator, object keyword)
    {
      if (!string.IsNullOrEmpty(helpNamespace) && System.IO.File.Exists(helpNamespace))
        Help.ShowHelp(null, helpNamespace, navigator, keyword);
    }
  }
}
