using UnityEngine;

namespace OptimizeOnDistance
{
    /// <summary>
    /// One renderer that DisableRenderOnDistance shows near and hides far; isRenderer is 1 while
    /// it is shown.
    /// </summary>
    public class RenderData
    {
        public Renderer Renderer;
        public Vector3 StaticPosition;
        public float SqrDistance;
        public int isRenderer;
    }
}
