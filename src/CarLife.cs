using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Health of a car. Damage that brings it to zero raises OnDeath once.
/// </summary>
public class CarLife : MonoBehaviour
{
    public event UnityAction<GameObject> OnDeath;
    public float Health = 100f;

    public void Damage(float damage)
    {
        if (Health <= 0)
            return;
        Health -= damage;
        if (Health <= 0 && OnDeath != null)
            OnDeath(gameObject);
    }
}
