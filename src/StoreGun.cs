using UnityEngine;

/// <summary>
/// The gun store; PW holds pistol, shotgun, m16 and awp.
/// </summary>
public class StoreGun : MonoBehaviour
{
    public static StoreGun Instance;
    public PurchasedWeapon[] PW = { new PurchasedWeapon(), new PurchasedWeapon(), new PurchasedWeapon(), new PurchasedWeapon() };

    private void Awake()
    {
        Instance = this;
    }
}
