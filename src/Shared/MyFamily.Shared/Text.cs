/*
 * Wraps a fact's text; a null value is stored as empty, so ToString never returns null.
 */
namespace MyFamily.Shared
{
    /// <summary>The text value of a fact.</summary>
    public class Text
    {
        public Text(string value)
        {
            Value = value ?? string.Empty;
        }

        public string Value { get; }

        public override string ToString()
        {
            return Value;
        }
    }
}
