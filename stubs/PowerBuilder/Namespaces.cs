// Runtime stand-in (see README): namespaces the generated files import but take nothing from. Each needs one type
// to exist.
namespace Sybase.PowerBuilder.Interop { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.Structures { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.Drawing { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.Data { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.Utility { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.Web.UI { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.Reflect { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.MultiThreading { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.Web.Foundation { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.Web.Foundation.UISupport { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.Decoration { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.DW { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.Common { public static class PBConstants { public const string NL = "\r\n"; } }
namespace Sybase.PowerBuilder.Action { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.Web.Services { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.ServerControls { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.PureCS { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.Numerics { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.Matrix { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.Mapping { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.Json { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.Helper { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.Graphics { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.Generics { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.Foundation { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.Web.Controls { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder.Control { internal static class NamespaceMarker { } }
namespace Sybase.PowerBuilder { /// <summary>Named by an alias the files declare and never use.</summary>
 public sealed class PBMultiByteString { } }
