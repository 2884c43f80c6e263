namespace OSM
{
	/// <summary>
	/// What OSMMissionControl.GetTaskInfo reports of the running mission.
	/// </summary>
	public struct MissionTaskInfo
	{
		public int ID;
		public string Name;
		public string Description;
		public string[] Reward;
		public float Progress;
		public bool Timed;
		public string Timer;
	}
}
