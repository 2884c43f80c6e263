// Engine stand-in (UnityEngine.SerializeField): a private field that Instantiate copies.
namespace UnityEngine
{
    public class SerializeField : System.Attribute
    {
    }
}
