// Engine stand-in (UnityEngine.RaycastHit): what a ray struck, and where.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public Vector3 normal;
    }
}
