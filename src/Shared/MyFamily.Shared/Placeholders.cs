namespace MyFamily.Shared
{
  /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
  internal static class NamespacePlaceholder { }
}

namespace MyFamily.Shared.Data
{
  /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
  internal static class NamespacePlaceholder { }
}
