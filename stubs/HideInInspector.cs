// Engine stand-in (UnityEngine.HideInInspector): an editor hint; it changes nothing here.
namespace UnityEngine
{
    public class HideInInspector : System.Attribute
    {
    }
}
