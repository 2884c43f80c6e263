namespace InAppGTA
{
    /// <summary>
    /// The packages, in the order of the store's ids.
    /// </summary>
    public enum TypeInApp
    {
        Ammo,
        Ammo_FirstAid,
        Ammo_FirstAid_Armor
    }
}
