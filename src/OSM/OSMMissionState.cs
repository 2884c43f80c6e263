namespace OSM
{
	public enum OSMMissionState
	{
		Ready,
		Start,
		Cancel,
		Fail,
		Complete
	}
}
