// Stand-in for platform namespaces that the project imports but takes nothing from (yet): a namespace
// exists in C# only with a type in it, so each holds one internal marker.
namespace _3S.CoDeSys.Core.Memory { internal static class NamespaceMarker { } }
namespace _3S.CoDeSys.Core.Application { internal static class NamespaceMarker { } }
namespace _3S.CoDeSys.Core.Editors { internal static class NamespaceMarker { } }
namespace _3S.CoDeSys.Core.Help { internal static class NamespaceMarker { } }
namespace _3S.CoDeSys.Core.Objects.FileFormat { internal static class NamespaceMarker { } }
namespace _3S.CoDeSys.Core.Win32 { internal static class NamespaceMarker { } }
namespace _3S.CoDeSys.ComponentModel { internal static class NamespaceMarker { } }
namespace _3S.CoDeSys.ComponentModelWin { internal static class NamespaceMarker { } }
namespace _3S.CoDeSys.DeviceObject { internal static class NamespaceMarker { } }
namespace _3S.CoDeSys.Engine { internal static class NamespaceMarker { } }
namespace _3S.CoDeSys.Engine.Online { internal static class NamespaceMarker { } }
namespace _3S.CoDeSys.EngineWin { internal static class NamespaceMarker { } }
namespace _3S.CoDeSys.Objects { internal static class NamespaceMarker { } }
namespace _3S.CoDeSys.Objects.Help { internal static class NamespaceMarker { } }
namespace _3S.CoDeSys.ObjectsWin { internal static class NamespaceMarker { } }
namespace _3S.CoDeSys.Online { internal static class NamespaceMarker { } }
namespace _3S.CoDeSys.OnlineWin { internal static class NamespaceMarker { } }
namespace _3S.CoDeSys.Printing { internal static class NamespaceMarker { } }
namespace _3S.CoDeSys.Views { internal static class NamespaceMarker { } }
namespace _3S.CoDeSys.Utilities.Gui { internal static class NamespaceMarker { } }
namespace _3S.CoDeSys.Utilities.PrintAndPreview { internal static class NamespaceMarker { } }
namespace VirtualDiskSystem { internal static class NamespaceMarker { } }
namespace Welvarex.Model.Drives { internal static class NamespaceMarker { } }
// The platform's debug helper, which the about dialog names in an alias and calls nothing of.
namespace _3S.CoDeSys.Utilities { public static class Debug { } }
