// Engine stand-in (UnityEngine.Vector2): a point in 2D, such as a texture offset.
namespace UnityEngine
{
    public record struct Vector2(float x, float y)
    {
        public static Vector2 zero => new Vector2(0f, 0f);
    }
}
