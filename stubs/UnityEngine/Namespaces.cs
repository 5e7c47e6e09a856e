// A stand-in for the Unity engine: namespaces that src/ only imports.
namespace UnityEngine.SceneManagement { }

namespace UnityEngine.Assertions.Comparers { }
