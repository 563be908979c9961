using System.Text.RegularExpressions;
using MyFamily.Shared.Interfaces;

namespace VELBELIO.Shared
{
    /// <summary>The display text of a relationship nature or status: "WardOfCourt" shows as "Ward of court".</summary>
    public static class RelationshipFormatInfo
    {
        public static string Format(RelationshipNature nature)
        {
            return Words(nature.ToString());
        }

        public static string Format(RelationshipStatus status)
        {
            return Words(status.ToString());
        }

        /// <summary>Every format gives the same text.</summary>
        public static string Format(string format, object value)
        {
            return Words(value?.ToString() ?? string.Empty);
        }

        private static string Words(string name)
        {
            string words = Regex.Replace(name, "(?<=[a-z])(?=[A-Z])", " ");
            return words.Length == 0 ? words : words[0] + words.Substring(1).ToLowerInvariant();
        }
    }
}
