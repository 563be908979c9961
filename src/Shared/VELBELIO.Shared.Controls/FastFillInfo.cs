namespace VELBELIO.Shared.Controls
{
    /// <summary>What the user typed when a box is ready to offer fast-fill suggestions.</summary>
    public class FastFillInfo
    {
        public FastFillInfo(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }
}
