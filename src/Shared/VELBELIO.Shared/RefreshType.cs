namespace VELBELIO.Shared
{
    /// <summary>What a global refresh is about (the payload of GlobalRefresh-style events).</summary>
    public enum RefreshType
    {
        Notes,
        PeopleInvalid
    }
}
