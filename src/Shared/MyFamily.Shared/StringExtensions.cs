namespace MyFamily.Shared
{
  public static class StringExtensions
  {
    /// <summary>The text with its first letter capitalised ("grandson" gives "Grandson").</summary>
    public static string ToProper(this string s) => string.IsNullOrEmpty(s) ? s : char.ToUpper(s[0]) + s.Substring(1);

    /// <summary>The word for a one-letter kinship code: F father, M mother, P parent, S son, D daughter,
    /// C child, H husband, W wife, E spouse, B brother, Z sister, G sibling; any other code as it is.</summary>
    public static string ToKinship(this string s)
    {
      int i = "FMPSDCHWEBZG".IndexOf(s ?? "-");
      return s?.Length == 1 && i >= 0
        ? new[] { "father", "mother", "parent", "son", "daughter", "child", "husband", "wife", "spouse", "brother", "sister", "sibling" }[i]
        : s;
    }
  }
}
