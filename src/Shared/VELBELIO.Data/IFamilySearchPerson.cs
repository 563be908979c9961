namespace VELBELIO.Data
{
  /// <summary>A person linked to a person of the FamilySearch tree.</summary>
  public interface IFamilySearchPerson
  {
    /// <summary>The FamilySearch id; null or empty when the person is not linked.</summary>
    string Id { get; }
  }
}
