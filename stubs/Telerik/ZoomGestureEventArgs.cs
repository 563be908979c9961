// Stand-in for Telerik's WinForms controls (not served by any package registry): only the
// namespaces and members that the People module uses.
using System;

namespace Telerik.WinControls
{
    /// <summary>Data of one step of a pinch-zoom gesture.</summary>
    public class ZoomGestureEventArgs : EventArgs
    {
        public ZoomGestureEventArgs(bool isBegin, bool isEnd, double zoomFactor)
        {
            IsBegin = isBegin;
            IsEnd = isEnd;
            ZoomFactor = zoomFactor;
        }

        public bool IsBegin { get; }
        public bool IsEnd { get; }
        public double ZoomFactor { get; }
    }
}

namespace Telerik.WinControls.UI
{
    /// <summary>Placeholder: the namespace is imported, nothing in it is used.</summary>
    internal static class NamespacePlaceholder { }
}

namespace Telerik.WinControls.UI.Docking
{
    /// <summary>Placeholder: the namespace is imported, nothing in it is used.</summary>
    internal static class NamespacePlaceholder { }
}
