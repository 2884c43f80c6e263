using System;

namespace OSM
{
	public struct OSMMissionInfo
	{
		public int ID;
		public OSMTypeMission TypeMission;
		public OSMTypeMissionMod TypeMissionMod;
		public int Difficulty;
		public OSMReward Reward;
		public OSMMissionState State;
		public bool IsTarget;
		public int TargetCount;
		public int CurrentCount;
		public TimeSpan TargetTimer;
		public TimeSpan CurrentTimer;
		public string Name;
		public string Description;
		public string AddInfo;
	}
}
