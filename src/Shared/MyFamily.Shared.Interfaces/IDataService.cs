namespace MyFamily.Shared.Interfaces
{
  /// <summary>The open family tree.</summary>
  public interface IDataService
  {
    IPersonManager People { get; }

    /// <summary>The person the user looked at last.</summary>
    PersonID CurrentPerson { get; }

    PersonID HomePerson { get; }

    bool IsDisposed { get; }
  }

  /// <summary>The people of the tree.</summary>
  public interface IPersonManager
  {
    /// <summary>The person with this ID, or null.</summary>
    IPerson Get(PersonID id);
  }

  /// <summary>A person of the tree.</summary>
  public interface IPerson
  {
    PersonID ID { get; }
  }
}
