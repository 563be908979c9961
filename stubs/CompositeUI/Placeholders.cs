// Stand-in for the Composite UI Application Block and friends (not served by any package registry), written from its callers.
// Namespaces that the callers import but use nothing from.

namespace Microsoft.Practices.CompositeUI.UIElements
{
    internal static class NamespacePlaceholder { }
}

namespace Microsoft.Practices.CompositeUI.WorkItems
{
    internal static class NamespacePlaceholder { }
}

namespace Microsoft.Practices.CompositeUI.Utility
{
    internal static class NamespacePlaceholder { }
}

namespace Microsoft.Practices.ObjectBuilder2
{
    internal static class NamespacePlaceholder { }
}

namespace Microsoft.Practices.ObjectBuilder.Bcl
{
    internal static class NamespacePlaceholder { }
}

namespace Microsoft.Practices.SmartClient.Library.Commanding
{
    internal static class NamespacePlaceholder { }
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    internal static class NamespacePlaceholder { }
}
