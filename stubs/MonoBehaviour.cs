// Engine stand-in (UnityEngine.MonoBehaviour): the base of the scripts; Engine finds their
// messages (Awake, Start, Update, ...) by name.
namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
    }
}
