using System.Linq;

namespace MyFamily.Shared
{
    public static class StringExtensions
    {
        /// <summary>The text with its first letter capitalised ("grandson" gives "Grandson").</summary>
        public static string ToProper(this string s)
        {
            return string.IsNullOrEmpty(s) ? s : char.ToUpper(s[0]) + s.Substring(1);
        }

        /// <summary>
        /// The kinship words of a role code, one letter a step (F father, M mother, P parent, S son,
        /// D daughter, C child, H husband, W wife, E spouse, B brother, Z sister, G sibling): "WM"
        /// gives "wife's mother".
        /// </summary>
        public static string ToKinship(this string s)
        {
            const string codes = "FMPSDCHWEBZG";
            string[] words = { "father", "mother", "parent", "son", "daughter", "child", "husband", "wife", "spouse", "brother", "sister", "sibling" };
            return string.Join("'s ", (s ?? "").Select(c => codes.IndexOf(char.ToUpper(c))).Where(i => i >= 0).Select(i => words[i]));
        }
    }
}
