/*
 * Spinning loading icon that GoLoading shows or hides.
 */
using UnityEngine;

public class IndicatorLoading : MonoBehaviour
{
    private bool goLoading;

    public bool GoLoading
    {
        set
        {
            goLoading = value;
            gameObject.SetActive(goLoading);
        }
    }
    
    private void Update()
    {
        // Unscaled time keeps it turning at 180 degrees per second while paused.
        transform.Rotate(0, 0, 180 * Time.unscaledDeltaTime);
    }
}
