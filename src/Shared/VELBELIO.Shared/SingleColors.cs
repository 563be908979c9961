namespace VELBELIO.Shared
{
    /// <summary>The colours a saved list can have; None is no colour.</summary>
    public enum SingleColors
    {
        None,
        Red,
        Orange,
        Yellow,
        Green,
        Blue,
        Purple
    }
}
