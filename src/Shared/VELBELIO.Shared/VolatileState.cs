using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.CompositeUI;

namespace VELBELIO.Shared
{
    /// <summary>A scope over a WorkItem's state: entries set inside it are put back as they were when it ends.</summary>
    public class VolatileState : IDisposable
    {
        private readonly State _state;
        private readonly Dictionary<string, object> _saved;

        public VolatileState(State state)
        {
            _state = state;
            _saved = state.Keys.ToDictionary(key => key, key => state[key]);
        }

        public void Dispose()
        {
            foreach (string key in _state.Keys.Where(key => !_saved.ContainsKey(key)))
            {
                _state.Remove(key);
            }

            foreach (KeyValuePair<string, object> entry in _saved)
            {
                _state[entry.Key] = entry.Value;
            }
        }
    }
}
