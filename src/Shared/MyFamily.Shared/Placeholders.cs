namespace MyFamily.Shared.Data
{
  /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
  internal static class NamespacePlaceholder { }
}

namespace TaldaTor.Shared
{
  /// <summary>Placeholder: the twin of MyFamily.Shared, whose types the module imports globally.</summary>
  internal static class NamespacePlaceholder { }
}

namespace TaldaTor.Shared.Interfaces
{
  /// <summary>Placeholder: the twin of MyFamily.Shared.Interfaces, whose types the module imports globally.</summary>
  internal static class NamespacePlaceholder { }
}

namespace VELBELIO.UI.Utility
{
  /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
  internal static class NamespacePlaceholder { }
}

namespace VELBELIO.Data.DataHandlers
{
  /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
  internal static class NamespacePlaceholder { }
}

namespace VELBELIO.Import
{
  /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
  internal static class NamespacePlaceholder { }
}

namespace VELBELIO.Services.Contracts.Models
{
  /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
  internal static class NamespacePlaceholder { }
}
