/*
 * Scrolls this renderer's texture vertically each physics step, wrapping the offset to zero once
 * it exceeds one.
 */
using UnityEngine;

public class MoveYhisMaterial : MonoBehaviour {

    private Material arrow;

    private void Start() {
        arrow = GetComponent<Renderer>().material;
        arrow.mainTextureOffset = Vector2.zero;
    }

    void FixedUpdate() {
        if (arrow.mainTextureOffset.y > 1)
            arrow.mainTextureOffset = Vector2.zero;
        else
            arrow.mainTextureOffset = new Vector2(0.0f, arrow.mainTextureOffset.y + Time.fixedDeltaTime);
    }
}
