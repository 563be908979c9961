// Stand-in for the online research-hint service (its servers cannot be had here): it is offline and
// holds no hints, so every person has none and no provider is enabled, until a test's own call to
// SetHint puts some in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MyFamily.Shared.Interfaces;
using VELBELIO.Services.Research;
using VELBELIO.Shared.Services;

namespace VELBELIO.Services.Hints
{
    public class HintService : IHintService
    {
        private readonly Dictionary<(HintProvider, PersonID), Hint> _hints = new Dictionary<(HintProvider, PersonID), Hint>();

        public IEnumerable<HintProvider> EnabledHintProviders
        {
            get
            {
                return _hints.Keys.Select(k => k.Item1).Distinct().ToList();
            }
        }

        public event EventHandler<HintProvider> IsEnabledChanged;

        public Task<Hint> GetHintAsync(HintProvider provider, IPerson person, HintPriority priority, HintRequestSource source, bool refresh)
        {
            return Task.FromResult(_hints.TryGetValue((provider, person.ID), out Hint hint) ? hint : null);
        }

        /// <summary>Gives the person the provider's hint, which enables that provider.</summary>
        public void SetHint(HintProvider provider, PersonID person, Hint hint)
        {
            _hints[(provider, person)] = hint;
            IsEnabledChanged?.Invoke(this, provider);
        }
    }
}
