using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace VELBELIO.Shared.ViewModels
{
    /// <summary>
    /// Base of the program's view models: raises PropertyChanged, and keeps property values in a bag
    /// keyed by the property's name (Get/Set).
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        protected T Get<T>([CallerMemberName] string name = null)
        {
            return _values.TryGetValue(name, out object value) ? (T)value : default(T);
        }

        protected void Set<T>(T value, [CallerMemberName] string name = null)
        {
            _values[name] = value;
            RaisePropertyChanged(name);
        }
    }
}
