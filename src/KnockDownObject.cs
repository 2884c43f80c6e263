/*
 * Keeps two inspector-set break values and a collider field; Awake does nothing.
 */
using UnityEngine;

public class KnockDownObject : MonoBehaviour
{
    [SerializeField] private float BreakForce;
    [SerializeField] private float BreakTorque;
    private Collider thisCollider;

    private void Awake()
    {
    }
}
