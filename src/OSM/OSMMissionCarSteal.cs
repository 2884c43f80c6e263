/*
 * Mission to take a car and drive it into CheckpointsCars' MainCheckPoint. AddMission subscribes
 * to getting in and out of cars, to player death and, for timed missions, to the timer. Getting
 * into a car shows the destination and watches that car and the checkpoint, and getting out hides
 * them again. Delivery completes the mission, while the car's or the player's death fails it, as
 * does the timer reaching zero. EndMission undoes each subscription and deals a new course.
 */
using System;
using UnityEngine;
//Угнать машину

namespace OSM
{
	/// <summary>
	/// Steal any car and deliver it to CheckpointsCars' MainCheckPoint. The destination shows only
	/// while the player drives the stolen car.
	/// </summary>
	public class OSMMissionCarSteal : OSMMissionTemplate
	{
		/// <summary>
		/// Null while the player is on foot; ExitCar reacts only to this car.
		/// </summary>
		GameObject currentCar;

		public OSMMissionCarSteal(OSMMissionInfo _info)
		{
			info = _info;
		}

		/// <summary>
		/// Subscriptions here must be mirrored in EndMission.
		/// </summary>
		protected override void AddMission()
		{
			if (info.TypeMissionMod == OSMTypeMissionMod.Timed) {
				OSMTimeController.I.ActivateTimer(info.CurrentTimer, false);
				OSMTimeController.I.TimedEvent += ChangeTime;
			}
			UIControlViewer.inst.OnGetOutOfCar += ExitCar;
			UIControlViewer.inst.OnGetInCar += EnterCar;
			Player.PlayerHealth.OnDeath += PlayerIsDead;
			OnChange();
		}

		void EnterCar(GameObject sender)
		{
			currentCar = sender;
			currentCar.GetComponent<CarLife>().OnDeath += CarDestroyed;
			MiniMapDrawer.Instance.SetTarget(CheckpointsCars.I.MainCheckPoint.transform.position, MiniMapDrawer.Instance.iconForTarget);
			CheckpointsCars.I.ActivateMainCheckPoint();
			// One Enter subscription is added per entry into a car, and ReleaseCar removes it on
			// exit or end.
			CheckpointsCars.I.MainCheckPoint.Enter += Delivered;
		}

		/// <summary>
		/// Leaving the car hides the destination; another car may be stolen instead.
		/// </summary>
		void ExitCar(GameObject sender)
		{
			if (sender == currentCar) {
				ReleaseCar();
				MiniMapDrawer.Instance.RemoveTarget();
				CheckPointArrow.Instance.Remove(CheckpointsCars.I.MainCheckPoint.transform);
				CheckpointsCars.I.DeactivateMainCheckPoint();
			}
		}

		void ReleaseCar()
		{
			if (currentCar != null) {
				currentCar.GetComponent<CarLife>().OnDeath -= CarDestroyed;
			}
			currentCar = null;
			CheckpointsCars.I.MainCheckPoint.Enter -= Delivered;
		}

		void Delivered()
		{
			CompleteMission();
		}

		void CarDestroyed(GameObject sender)
		{
			FailMission();
		}

		void PlayerIsDead(GameObject sender)
		{
			FailMission();
		}

		void ChangeTime(TimeSpan newTimer)
		{
			info.CurrentTimer = newTimer;
			OnChange();
			// A countdown ends with OSMTimeController passing exactly zero, so this test catches
			// it.
			if (info.CurrentTimer.TotalSeconds <= 0) {
				FailMission();
			}
		}

		protected override void EndMission()
		{
			ReleaseCar();
			UIControlViewer.inst.OnGetOutOfCar -= ExitCar;
			UIControlViewer.inst.OnGetInCar -= EnterCar;
			Player.PlayerHealth.OnDeath -= PlayerIsDead;
			CheckPointArrow.Instance.Clear();
			MiniMapDrawer.Instance.RemoveTarget();

			if (info.TypeMissionMod == OSMTypeMissionMod.Timed) {
				OSMTimeController.I.DeactivateTimer();
				OSMTimeController.I.TimedEvent -= ChangeTime;
			}
			// Deals a fresh random course with the checkpoint hidden, ready for the next mission.
			CheckpointsCars.I.GetNewCourse();
		}
	}
}
