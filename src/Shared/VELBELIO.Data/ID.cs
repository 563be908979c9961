using MyFamily.Shared.Interfaces;

namespace VELBELIO.Data
{
  public static class ID
  {
    /// <summary>The ID of a person (or the ID itself); the empty ID (PersonID.None) for anything else.</summary>
    public static T Get<T>(object o)
    {
      if (o is IPerson person && person.ID is T id)
        return id;
      return o is T value ? value : default(T);
    }
  }

  /// <summary>A person linked to a person of an online tree.</summary>
  public interface IFamilySearchPerson
  {
    string Id { get; }
  }
}
