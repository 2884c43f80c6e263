using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Health of the player and of people. Damage that brings it to zero raises OnDeath and
/// GlobalOnDeath once.
/// </summary>
public class Healther : MonoBehaviour
{
    public static event UnityAction<InfoAboutDeathUnit> GlobalOnDeath;
    public event UnityAction<GameObject> OnDeath;
    public float Health = 100f;

    public void Damage(float damage, GameObject killer)
    {
        if (Health <= 0)
            return;
        Health -= damage;
        if (Health <= 0)
        {
            if (OnDeath != null)
                OnDeath(gameObject);
            if (GlobalOnDeath != null)
                GlobalOnDeath(new InfoAboutDeathUnit { Killer = killer, Victim = gameObject });
        }
    }
}
