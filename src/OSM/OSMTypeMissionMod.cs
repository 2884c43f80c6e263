namespace OSM
{
	/// <summary>
	/// Normal has no time limit; Timed runs against OSMTimeController.
	/// </summary>
	public enum OSMTypeMissionMod
	{
		Normal,
		Timed
	}
}
