using UnityEngine;

/// <summary>
/// The mini map's target mark; drawing it is the UI's part.
/// </summary>
public class MiniMapDrawer : MonoBehaviour
{
    public static MiniMapDrawer Instance;
    public Texture2D iconForTarget;
    public Vector3 Target;
    public Texture2D TargetIcon;

    private void Awake()
    {
        Instance = this;
    }

    public void SetTarget(Vector3 position, Texture2D icon)
    {
        Target = position;
        TargetIcon = icon;
    }

    public void RemoveTarget()
    {
        TargetIcon = null;
    }
}
