// Stands in for the Unity engine's types that the plug-in and the game's hooks name.
namespace UnityEngine
{
    public class MonoBehaviour
    {
    }

    public struct Vector3
    {
    }
}
