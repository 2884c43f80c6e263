using UnityEngine;

/// <summary>
/// The driving part of a car.
/// </summary>
public class CarUserMover : MonoBehaviour
{
    public bool IsPlayerControlled()
    {
        return Player.CurrentObjectPlayerControl == transform;
    }
}
