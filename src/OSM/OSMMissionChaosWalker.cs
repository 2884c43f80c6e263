using System;
using UnityEngine;
//Выжить

namespace OSM
{
	/// <summary>
	/// Survival: stay alive until the mission's timer reaches zero.
	/// </summary>
	public class OSMMissionChaosWalker : OSMMissionTemplate
	{
		public OSMMissionChaosWalker(OSMMissionInfo _info)
		{
			info = _info;
		}

		protected override void AddMission()
		{
			OSMTimeController.I.ActivateTimer(info.CurrentTimer, false);
			OSMTimeController.I.TimedEvent += ChangeTime;
			Player.PlayerHealth.OnDeath += PlayerIsDead;
			OnChange();
		}

		void ChangeTime(TimeSpan newTimer)
		{
			info.CurrentTimer = newTimer;
			OnChange();
			if (info.CurrentTimer.TotalSeconds <= 0) {
				CompleteMission();
			}
		}

		void PlayerIsDead(GameObject sender)
		{
			FailMission();
		}

		protected override void EndMission()
		{
			Player.PlayerHealth.OnDeath -= PlayerIsDead;
			OSMTimeController.I.DeactivateTimer();
			OSMTimeController.I.TimedEvent -= ChangeTime;
		}
	}
}
