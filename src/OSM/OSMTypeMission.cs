namespace OSM
{
	public enum OSMTypeMission
	{
		KillingPeople,
		StealingCars,
		Survival,
		Courier
	}
}
