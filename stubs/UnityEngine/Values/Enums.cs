// Stands in for UnityEngine.KeyCode and UnityEngine.RuntimePlatform (members the game names).
namespace UnityEngine
{
    public enum KeyCode { A = 97, D = 100, E = 101, P = 112, S = 115, T = 116, U = 117, W = 119, Y = 121 }
    public enum RuntimePlatform { Android = 11 }
}
