// Stand-in for the Unity engine's VR and XR namespaces, which spitzerMainMenuScript imports and
// uses nothing of. An empty namespace exists only in the compilation that declares it, so the
// scripts' project compiles this file in with its own.
namespace UnityEngine.VR { }
namespace UnityEngine.XR { }
