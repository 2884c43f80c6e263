/*
 * Holds one weapon's stats: magazine and total ammo, damage per hit on body or elsewhere, reload
 * time, delay between shots and range.
 */
using UnityEngine;

public class WeaponInfo
{
    public int ID;
    public int MaxCountAmmoInCage;
    public int MaxCountAmmo;
    public float ReloadTime;
    public float BetweenShots;
    public float MaxDistance;
    /// <summary>
    /// The constructor always overwrites the defaults of 1 and 3.
    /// </summary>
    public int DamageInOther = 1;
    public int DamageInBody = 3;
    

    public WeaponInfo(int id, int cage, int ammo, int dmgO, int dmgB, float reload, float time, float dist)
    {
        ID = id;
        MaxCountAmmoInCage = cage;
        MaxCountAmmo = ammo;
        MaxDistance = dist;
        DamageInOther = dmgO;
        DamageInBody = dmgB;
        ReloadTime = reload;
        BetweenShots = time;
    }
}
