namespace VELBELIO.People.Collection
{
    /// <summary>The export-branch wizard, as its presenter sees it.</summary>
    public interface IExportBranch
    {
    }
}
