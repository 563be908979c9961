// Stand-in for the online research-hint service (its servers cannot be had here): it is offline and
// holds no hints, so every person has none and no provider is enabled.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MyFamily.Shared.Interfaces;
using VELBELIO.Services.Research;
using VELBELIO.Shared.Services;

namespace VELBELIO.Services.Hints
{
  public class HintService : IHintService
  {
    public IEnumerable<HintProvider> EnabledHintProviders => new HintProvider[0];

    public event EventHandler<HintProvider> IsEnabledChanged { add { } remove { } }

    public Task<Hint> GetHintAsync(HintProvider provider, IPerson person, HintPriority priority, HintRequestSource source, bool refresh) =>
      Task.FromResult<Hint>(null);
  }
}
