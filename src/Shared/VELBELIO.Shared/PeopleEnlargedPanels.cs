namespace VELBELIO.Shared
{
    /// <summary>The panels of the People family layout that can be enlarged.</summary>
    public enum PeopleEnlargedPanels
    {
        Panel1,
        Panel2,
        Panel3,
        Panel4
    }
}
