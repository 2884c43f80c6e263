// Engine stand-in (UnityEngine.KeyCode): the keys the scripts read.
namespace UnityEngine
{
    public enum KeyCode
    {
        Space
    }
}
