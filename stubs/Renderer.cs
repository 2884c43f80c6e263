// Engine stand-in (UnityEngine.Renderer): draws nothing; enabled says whether it would be drawn,
// and material is this renderer's own instance.
namespace UnityEngine
{
    public class Renderer : Component
    {
        Material ownMaterial;
        public bool enabled = true;

        public Material material => ownMaterial ??= new Material();
    }
}
