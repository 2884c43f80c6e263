/*
 * Runs a kill-count mission. Every unit death reported through Healther.GlobalOnDeath goes through
 * the predicate given at construction. Each match raises the count, and the mission completes once
 * the count reaches the target. The player's death or an expired timer fails it.
 */
using System;
using UnityEngine;

namespace OSM
{
	
	public class OSMMissionKillingPeople : OSMMissionTemplate
	{
		Predicate<InfoAboutDeathUnit> ConditionsForKill;

		public OSMMissionKillingPeople(OSMMissionInfo _info, Predicate<InfoAboutDeathUnit> Conditions)
		{
			info = _info;
			ConditionsForKill = Conditions;
		}

		void KillSecured(InfoAboutDeathUnit infoDeath)
		{
			// The predicate is called without a null check, so the constructor must receive a
			// non-null filter, as IDs 0 and 2 provide.
			if (ConditionsForKill(infoDeath)) {
				info.CurrentCount++;
				OnChange();
				// The check uses >= rather than ==, so the mission completes even if the count
				// passes the target.
				if (info.CurrentCount >= info.TargetCount) {
					CompleteMission();
				}
			}
		}

		protected override void AddMission()
		{
			if (info.TypeMissionMod == OSMTypeMissionMod.Timed) {
				OSMTimeController.I.ActivateTimer(info.CurrentTimer, false);
				OSMTimeController.I.TimedEvent += ChangeTime;
			}
			Healther.GlobalOnDeath += KillSecured;
			Player.PlayerHealth.OnDeath += PlayerIsDead;
			OnChange();
		}

		void ChangeTime(TimeSpan newTimer)
		{
			info.CurrentTimer = newTimer;
			OnChange();
			if (info.CurrentTimer.TotalSeconds <= 0) {
				FailMission();
			}
		}

		protected override void EndMission()
		{
			// Removes the static handlers so that later deaths no longer reach a finished mission.
			Healther.GlobalOnDeath -= KillSecured;
			Player.PlayerHealth.OnDeath -= PlayerIsDead;

			if (info.TypeMissionMod == OSMTypeMissionMod.Timed) {
				OSMTimeController.I.DeactivateTimer();
				OSMTimeController.I.TimedEvent -= ChangeTime;
			}
		}

		void PlayerIsDead(GameObject sender)
		{
			FailMission();
		}
	}
	
}
