using System.Collections.Generic;
using MyFamily.Shared.Interfaces;

namespace VELBELIO.Shared
{
    /// <summary>Compares with the first comparer, then the next where that finds them equal.</summary>
    public class CompoundComparer<T> : IComparer<T>
    {
        private readonly IComparer<T>[] _comparers;

        public CompoundComparer(params IComparer<T>[] comparers)
        {
            _comparers = comparers;
        }

        public int Compare(T x, T y)
        {
            foreach (IComparer<T> comparer in _comparers)
            {
                int result = comparer.Compare(x, y);
                if (result != 0)
                {
                    return result;
                }
            }
            return 0;
        }
    }

    /// <summary>Facts in time order; facts without a date come first.</summary>
    public class FactDateComparer : IComparer<IFact>
    {
        public int Compare(IFact x, IFact y)
        {
            return x.Date == null ? (y.Date == null ? 0 : -1) : y.Date == null ? 1 : x.Date.CompareTo(y.Date);
        }
    }

    /// <summary>Facts in the order of their types.</summary>
    public class FactTypeComparer : IComparer<IFact>
    {
        public int Compare(IFact x, IFact y)
        {
            return x.Type.ID.CompareTo(y.Type.ID);
        }
    }
}
