namespace VELBELIO.Shared
{
  /// <summary>Colour helpers shared by the WinForms and WPF parts.</summary>
  public static class ColorCodingUtil
  {
    public static System.Windows.Media.Color ToMediaColor(System.Drawing.Color color)
    {
      return System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
    }
  }
}
