/// <summary>
/// The player's saved counts; CountAmmoWeapons holds pistol, shotgun, m16 and awp.
/// </summary>
public class PlayerData
{
    public int[] CountAmmoWeapons = new int[4];
}
