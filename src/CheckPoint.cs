using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// While active, raises Enter once each time what the player controls comes within Radius.
/// </summary>
public class CheckPoint : MonoBehaviour
{
    public float Radius = 10f;
    public event UnityAction Enter;
    private bool inside;

    /// <summary>
    /// Moves the checkpoint; what stands at the new place enters it anew.
    /// </summary>
    public void Place(Vector3 position)
    {
        transform.position = position;
        inside = false;
    }

    private void Update()
    {
        bool wasInside = inside;
        // Set before Enter, whose handlers may Place the checkpoint anew.
        inside = (Player.CurrentObjectPlayerControl.position - transform.position).sqrMagnitude <= Radius * Radius;
        if (inside && !wasInside && Enter != null)
            Enter();
    }
}
