using System.Collections.Generic;
using UnityEngine;

namespace OptimizeOnDistance
{
    /// <summary>
    /// Put on each object that should hide far away: registers its renderer for
    /// DisableRenderOnDistance, which reads the list once in its Start.
    /// </summary>
    public class RenderOnDistance : MonoBehaviour
    {
        public static List<RenderData> list = new List<RenderData>();
        public float Distance = 100f;

        private void Awake()
        {
            // Start of DisableRenderOnDistance leaves the list null; a scene loaded again starts a new one.
            if (list == null)
                list = new List<RenderData>();
            Renderer renderer = GetComponent<Renderer>();
            list.Add(new RenderData
            {
                Renderer = renderer,
                StaticPosition = transform.position,
                SqrDistance = Distance * Distance,
                isRenderer = renderer.enabled ? 1 : 0
            });
        }
    }
}
