/*
 * Contract for looking up hints for a person through a data service. It offers a call that returns
 * nothing, an awaitable search that returns a hint, a yes-or-no check, and an event that carries a
 * person and two integers.
 */
using System;
using System.Threading.Tasks;
using MyFamily.Shared.Interfaces;

namespace VELBELIO.People.PersonHints
{
  public interface IPersonHintsManager
  {
    event Action<IPerson, int, int> PersonHintsFetched;
    void SearchForHints(IPerson person, IDataService dataService);
    Task<VELBELIO.Services.Research.Hint> SearchForHintsAsync(IPerson person, IDataService dataService);
    bool DoesPersonHaveHints(IPerson person, IDataService dataService);
  }
}
