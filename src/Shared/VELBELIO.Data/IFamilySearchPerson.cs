using MyFamily.Shared.Interfaces;

namespace VELBELIO.Data
{
    /// <summary>A person linked to a person of the FamilySearch tree.</summary>
    public interface IFamilySearchPerson
    {
        /// <summary>The FamilySearch id; null or empty when the person is not linked.</summary>
        string Id { get; }
    }

    /// <summary>Reads ids from the objects the program hands around.</summary>
    public static class ID
    {
        /// <summary>The id of a person (or the id itself); None for anything else, null included.</summary>
        public static T Get<T>(object value)
        {
            return value is IPerson person ? (T)(object)person.ID : value is T id ? id : (T)(object)PersonID.None;
        }
    }
}
