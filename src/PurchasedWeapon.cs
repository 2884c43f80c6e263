/// <summary>
/// A weapon in the gun store, with the store's ammo count for it.
/// </summary>
public class PurchasedWeapon
{
    public int ChangeCountAmmo;
}
