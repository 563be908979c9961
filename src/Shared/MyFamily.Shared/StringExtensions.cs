namespace MyFamily.Shared
{
  public static class StringExtensions
  {
    /// <summary>The text with its first letter capitalised ("grandson" gives "Grandson").</summary>
    public static string ToProper(this string s) => string.IsNullOrEmpty(s) ? s : char.ToUpper(s[0]) + s.Substring(1);
  }
}
