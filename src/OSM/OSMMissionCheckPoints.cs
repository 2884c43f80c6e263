/*
 * Runs a courier mission in which the player drives a spawned car through a course of checkpoints.
 * AddMission spawns a random car at the main checkpoint with an icon above it, points the minimap
 * and the arrow at the car, and subscribes to car death, checkpoint entry, course finish, getting
 * in or out of a car, player death and, when timed, the timer tick. Getting into the car moves
 * guidance to the checkpoint, and getting out moves it back to the car. Each checkpoint reached
 * adds time. The course finish completes the mission, while the car's death, the player's death or
 * a timer at zero fails it. EndMission undoes the subscriptions, destroys the car and asks for a
 * new course.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
//Доставить машину

namespace OSM
{
	public class OSMMissionCheckPoints : OSMMissionTemplate
	{
		/// <summary>
		/// The spawned mission car. ExitCar and EnterCar compare the sender against it, so only
		/// this car changes guidance. EndMission destroys it.
		/// </summary>
		GameObject currentCar;

		public OSMMissionCheckPoints(OSMMissionInfo _info)
		{
			info = _info;
		}

		void CreateAuto()
		{
			// The integer overload of Random.Range excludes its upper bound, so prefab names run
			// from Car1 to Car11.
			currentCar = ObjectCreator.Instance.CreateFromNewPrefab("Car" + UnityEngine.Random.Range(1, 12));
			Transform icon = ObjectCreator.Instance.CreateFromNewPrefab("Icon").transform;
			icon.SetParent(currentCar.transform);
			// Set after parenting as a local position, so the icon stands 150 above the car and
			// moves with it.
			icon.localPosition = new Vector3(0f, 150f, 0f);
			icon.localScale = Vector3.one * 30f;
			currentCar.GetComponent<TSNavigation>().enabled = false;
			currentCar.GetComponent<TSTrafficAI>().enabled = false;
			currentCar.transform.position = CheckpointsCars.I.MainCheckPoint.transform.position;
			// The prefab may come back inactive, so it is switched on only after it has been
			// placed at the checkpoint.
			if (!currentCar.activeSelf) {
				currentCar.SetActive(true);
			}
		}

		protected override void AddMission()
		{
			if (info.TypeMissionMod == OSMTypeMissionMod.Timed) {
				OSMTimeController.I.ActivateTimer(info.CurrentTimer, false);
				OSMTimeController.I.TimedEvent += ChangeTime;
			}
			// The car must be created before the following lines, because each of them reads
			// currentCar.
			CreateAuto();
			MiniMapDrawer.Instance.SetTarget(currentCar.transform.position, MiniMapDrawer.Instance.iconForTarget);
			CheckPointArrow.Instance.AddTarget(currentCar.transform);
			currentCar.GetComponent<CarLife>().OnDeath += CarDestroyed;
			CheckpointsCars.I.MainCheckPoint.Enter += AddTime;
			CheckpointsCars.I.Finish += CompleteMission;
			UIControlViewer.inst.OnGetOutOfCar += ExitCar;
			UIControlViewer.inst.OnGetInCar += EnterCar;
			Player.PlayerHealth.OnDeath += PlayerIsDead;
			OnChange();
		}

		/// <summary>
		/// The handler unsubscribes itself first and marks the checkpoint reached. It adds the
		/// seconds to the next checkpoint, truncated by the int cast (12.7 gives 12). It
		/// resubscribes only while the course is unfinished, so reaching the last checkpoint leaves
		/// no handler attached.
		/// </summary>
		void AddTime()
		{
			CheckpointsCars.I.MainCheckPoint.Enter -= AddTime;
			CheckpointsCars.I.ReachedActiveMainCheckPoint();

			OSMTimeController.I.AddTimeToTimer(new TimeSpan(0, 0, (int)CheckpointsCars.I.GetTimeToNextCheckPoint()));

			if (!CheckpointsCars.I.IsFinish()) {
				CheckpointsCars.I.MainCheckPoint.Enter += AddTime;
			}
		}

		void PlayerIsDead(GameObject sender)
		{
			FailMission();
		}

		void ExitCar(GameObject sender)
		{
			// Only leaving the mission car matters. Guidance then switches back to the car and the
			// checkpoint is disabled until the player returns.
			if (sender == currentCar) {
				MiniMapDrawer.Instance.SetTarget(currentCar.transform.position, MiniMapDrawer.Instance.iconForTarget);
				CheckPointArrow.Instance.Remove(CheckpointsCars.I.MainCheckPoint.transform);
				CheckPointArrow.Instance.AddTarget(sender.transform);
				CheckpointsCars.I.DeactivateMainCheckPoint();
			}
		}

		void EnterCar(GameObject sender)
		{
			// Getting back into the mission car restores the checkpoint as the target and drops
			// the car from the arrow.
			if (sender == currentCar) {
				MiniMapDrawer.Instance.SetTarget(CheckpointsCars.I.MainCheckPoint.transform.position, MiniMapDrawer.Instance.iconForTarget);
				CheckPointArrow.Instance.Remove(sender.transform);
				CheckpointsCars.I.ActivateMainCheckPoint();
			}
		}

		void CarDestroyed(GameObject sender)
		{
			FailMission();
		}

		/// <summary>
		/// Stores each timer tick in the mission info so that listeners and GetTaskInfo can read
		/// it. A tick at or below zero fails the mission.
		/// </summary>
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
			// EndMission also runs on cancel, so the car reference is checked before its death
			// event is unhooked.
			if (currentCar != null) {
				currentCar.GetComponent<CarLife>().OnDeath -= CarDestroyed;
			}

			CheckPointArrow.Instance.Clear();
			CheckpointsCars.I.MainCheckPoint.Enter -= AddTime;
			CheckpointsCars.I.Finish -= CompleteMission;
			UIControlViewer.inst.OnGetOutOfCar -= ExitCar;
			UIControlViewer.inst.OnGetInCar -= EnterCar;
			BlackScreen.Instance.Show(1f);
			UIControlViewer.inst.GetOutCar();
			MiniMapDrawer.Instance.RemoveTarget();
			Player.PlayerHealth.OnDeath -= PlayerIsDead;
			ObjectCreator.Instance.DestroyObject(currentCar);

			if (info.TypeMissionMod == OSMTypeMissionMod.Timed) {
				OSMTimeController.I.DeactivateTimer();
				OSMTimeController.I.TimedEvent -= ChangeTime;
			}
			// Prepares the next checkpoint course after everything from this run has been torn
			// down.
			CheckpointsCars.I.GetNewCourse();
		}
	}
	
}
