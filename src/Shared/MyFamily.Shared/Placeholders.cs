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

namespace TaldaTor.Shared.Data
{
    /// <summary>Placeholder: the twin of MyFamily.Shared.Data.</summary>
    internal static class NamespacePlaceholder { }
}

namespace TaldaTor.Shared.Extensions
{
    /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
    internal static class NamespacePlaceholder { }
}

namespace TaldaTor.Shared.Translators
{
    /// <summary>Placeholder: the twin of MyFamily.Shared.Translators, whose types the module imports globally.</summary>
    internal static class NamespacePlaceholder { }
}

namespace VELBELIO.UI.Utility
{
    /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
    internal static class NamespacePlaceholder { }
}

namespace InstallerLib
{
    /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
    internal static class NamespacePlaceholder { }
}

namespace VELBELIO.UI
{
    /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
    internal static class NamespacePlaceholder { }
}

namespace VELBELIO.UI.Popups
{
    /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
    internal static class NamespacePlaceholder { }
}

namespace VELBELIO.Media
{
    /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
    internal static class NamespacePlaceholder { }
}

namespace VELBELIO.Shared.Model
{
    /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
    internal static class NamespacePlaceholder { }
}

namespace FamilyTreeMerge.ReM
{
    /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
    internal static class NamespacePlaceholder { }
}

namespace VELBELIO.People.Data.Import
{
    /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
    internal static class NamespacePlaceholder { }
}

namespace VELBELIO.Services.Contracts
{
    /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
    internal static class NamespacePlaceholder { }
}

namespace VELBELIO.UI.Extra
{
    /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
    internal static class NamespacePlaceholder { }
}

namespace WebService.Proxies.Client
{
    /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
    internal static class NamespacePlaceholder { }
}

namespace NCSharp.Tree
{
    /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
    internal static class NamespacePlaceholder { }
}

namespace VELBELIO.Services.Client
{
    /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
    internal static class NamespacePlaceholder { }
}

namespace VELBELIO.Shared.Controls.Controllers
{
    /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
    internal static class NamespacePlaceholder { }
}

namespace VELBELIO.Shared.Global
{
    /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
    internal static class NamespacePlaceholder { }
}

namespace VELBELIO.People.BlendedFamilies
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

namespace VELBELIO.Data.DF
{
    /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
    internal static class NamespacePlaceholder { }
}

namespace VELBELIO.Shared.Provenance
{
    /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
    internal static class NamespacePlaceholder { }
}

namespace VELBELIO.UI.PeM.Details
{
    /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
    internal static class NamespacePlaceholder { }
}

namespace InLib.Areas.Media
{
    /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
    internal static class NamespacePlaceholder { }
}

namespace InLib.Areas.People
{
    /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
    internal static class NamespacePlaceholder { }
}

namespace InLib.Areas.People.Views
{
    /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
    internal static class NamespacePlaceholder { }
}

namespace InLib.Shared.Data
{
    /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
    internal static class NamespacePlaceholder { }
}

namespace MyFamily.PersonModel
{
    /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
    internal static class NamespacePlaceholder { }
}

namespace VELBELIO.UI.CustomAttributes
{
    /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
    internal static class NamespacePlaceholder { }
}

namespace VELBELIO.UI.People
{
    /// <summary>Placeholder: the namespace is imported, nothing in it is used yet.</summary>
    internal static class NamespacePlaceholder { }
}
