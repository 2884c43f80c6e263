// Engine stand-in (UnityEngine.Material): keeps its texture offset; nothing is drawn.
namespace UnityEngine
{
    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }
}
