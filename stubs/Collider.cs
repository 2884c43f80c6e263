// Engine stand-in (UnityEngine.Collider): marks an object that can be hit; no physics runs.
namespace UnityEngine
{
    public class Collider : Component
    {
    }
}
