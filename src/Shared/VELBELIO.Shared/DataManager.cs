using System.Collections.Generic;
using MyFamily.Shared.Interfaces;

namespace VELBELIO.Shared
{
  /// <summary>The open family tree, kept in memory. A new DataManager holds a new, empty tree.</summary>
  public class DataManager : IDataService
  {
    private readonly PersonManager _people = new PersonManager();

    public IPersonManager People => _people;

    public PersonID CurrentPerson { get; private set; } = PersonID.None;

    public PersonID HomePerson { get; private set; } = PersonID.None;

    public bool IsDisposed { get; private set; }

    public void Dispose()
    {
      IsDisposed = true;
    }

    private class PersonManager : IPersonManager
    {
      private readonly Dictionary<PersonID, IPerson> _persons = new Dictionary<PersonID, IPerson>();

      public IPerson Get(PersonID id)
      {
        IPerson person;
        return _persons.TryGetValue(id, out person) ? person : null;
      }
    }
  }
}
