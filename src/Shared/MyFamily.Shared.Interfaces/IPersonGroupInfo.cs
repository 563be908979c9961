namespace MyFamily.Shared.Interfaces
{
    /// <summary>The kind of a group of people: the user's saved lists are Custom.</summary>
    public enum GroupType
    {
        Custom
    }

    /// <summary>A group of the tree's people, such as a saved list.</summary>
    public interface IPersonGroupInfo
    {
        long GroupID { get; }

        string Name { get; }

        /// <summary>The group's colour (a SingleColors value), or null for none.</summary>
        int? GroupColor { get; }

        GroupType Type { get; }

        long PersonsCount { get; }
    }
}
