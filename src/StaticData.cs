/// <summary>
/// Data kept for the whole game.
/// </summary>
public static class StaticData
{
    public static PlayerData PD = new PlayerData();
}
