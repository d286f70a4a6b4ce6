// Stands in for the namespaces the game only imports (TextMeshPro, Spine, UI particle effects, URP,
// networking, assertions): nothing from them is used, each holds one internal marker so it exists.
namespace TMPro { internal class Marker { } }
namespace Spine.Unity { internal class Marker { } }
namespace Coffee.UIExtensions { internal class Marker { } }
namespace UnityEngine.Rendering.Universal { internal class Marker { } }
namespace UnityEngine.Networking { internal class Marker { } }
namespace UnityEngine.Assertions { internal class Marker { } }
