/*
 * Two enumerations with explicit values: merge actions Replace, Primary, Alternate, and merge
 * sides Source and Destination.
 */
namespace VELBELIO.People
{
    public enum MergeAction
    {
        Replace = 0,
        Primary = 1,
        Alternate = 2
    }

    public enum MergeEntity
    {
        Source = 0,
        Destination = 1
    }

}
