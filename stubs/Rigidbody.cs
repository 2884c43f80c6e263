// Engine stand-in (UnityEngine.Rigidbody): marks a physical body; no physics runs.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
    }
}
