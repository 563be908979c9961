namespace VELBELIO.Shared.Controls
{
    /// <summary>One line of text in a WPF legend or popup (the colour-group legend holds a list of them).</summary>
    public class TextLine
    {
    }
}
