/*
 * Holds the single active one-shot mission statically and turns its callbacks into static events.
 * StartMission raises MissionPreStart, builds the mission class matching info.TypeMission, hooks
 * its Change and ChangeState and starts it. On Complete, Fail or Cancel the mission is unhooked
 * and cleared before the matching event and MissionEnd are raised. GetTaskInfo copies a snapshot
 * of the running mission for display. OnDestroy clears the mission and every static subscriber.
 */
using System;
using UnityEngine;

namespace OSM
{
	public class OSMMissionControl : MonoBehaviour
	{
		static OneShotMission mission;

		void OnDestroy()
		{
			mission = null;
			MissionComplete = null;
			MissionUpdate = null;
			MissionStart = null;
			MissionEnd = null;
			MissionCancel = null;
			MissionFail = null;
			MissionPreStart = null;
		}

		/// <summary>
		/// Returns false and leaves Info untouched unless a mission exists and is in the Start
		/// state. Rewards are copied as amounts only, in dictionary enumeration order.
		/// </summary>
		public static bool GetTaskInfo(ref MissionTaskInfo Info)
		{
			if (mission != null) {
				OSMMissionInfo info = mission.Info;
				if (info.State == OSMMissionState.Start) {
					Info.ID = info.ID;
					Info.Name = info.Name;
					Info.Description = info.Description;
					int rewardCount = info.Reward.Rewards.Count;
					Info.Reward = new string[rewardCount];
					if (rewardCount > 0) {
						int i = 0;
						foreach (var keys in info.Reward.Rewards.Keys) {
							Info.Reward[i] = info.Reward.Rewards[keys].ToString();
							i++;
						}
					}
					// Progress is a fraction: for example, 3 kills out of 15 gives 0.2.
					Info.Progress = (float)info.CurrentCount / info.TargetCount;
					Info.Timed = info.TypeMissionMod == OSMTypeMissionMod.Timed;
					if (info.TypeMissionMod == OSMTypeMissionMod.Timed) {
						Info.Timer = OSMTimeController.TimeToString(info.CurrentTimer);
					}
					return true;
				} else {
					return false;
				}
			}
			return false;
		}

		public static event UnityEngine.Events.UnityAction<OSMMissionInfo> MissionStart;
		public static event UnityEngine.Events.UnityAction<OSMMissionInfo> MissionUpdate;
		public static event UnityEngine.Events.UnityAction<OSMMissionInfo> MissionComplete;
		public static event UnityEngine.Events.UnityAction MissionFail, MissionCancel, MissionEnd, MissionPreStart;

		public static void StartMission(OSMMissionInfo info)
		{

			if (MissionPreStart != null) {
				MissionPreStart();
			}

			switch (info.TypeMission) {
				case OSMTypeMission.KillingPeople:
					mission = new OSMMissionKillingPeople(info, OSMMissionGeneration.GetConditionsPeopleKilling(info.ID));
					break;
				case OSMTypeMission.StealingCars:
					mission = new OSMMissionCarSteal(info);
					break;
				case OSMTypeMission.Survival:
					mission = new OSMMissionChaosWalker(info);
					break;
				case OSMTypeMission.Courier:
					mission = new OSMMissionCheckPoints(info);
					break;
				
			}
			// The handlers must be attached before StartMission, because the Start state raises
			// ChangeState synchronously, and that is what fires MissionStart.
			mission.Change += OnChangeMission;
			mission.ChangeState += OnChangeMissionState;
			mission.StartMission();
		}

		public static void CancelMission()
		{
			mission.CancelMission();
		}

		static void OnChangeMission()
		{
			if (MissionUpdate != null) {
				MissionUpdate(mission.Info);
			}
		}

		static void OnChangeMissionState()
		{
			// info is captured before RemoveMission sets mission to null, so the reward and the
			// events can still use it.
			OSMMissionInfo info = mission.Info;
			if (info.State == OSMMissionState.Complete) {
				RemoveMission();
				MissionController.Instance.ShowMissionCompleteLabel();
				// On completion the reward is granted before MissionComplete and MissionEnd are
				// raised, in that order.
				info.Reward.Get();
				if (MissionComplete != null) {
					MissionComplete(info);
				}
				if (MissionEnd != null) {
					MissionEnd();
				}
			} else if (info.State == OSMMissionState.Fail) {
				RemoveMission();
				MissionController.Instance.ShowMissionFailLabel();
				if (MissionFail != null) {
					MissionFail();
				}
				if (MissionEnd != null) {
					MissionEnd();
				}
			} else if (info.State == OSMMissionState.Cancel) {
				RemoveMission();
				if (MissionCancel != null) {
					MissionCancel();
				}
				if (MissionEnd != null) {
					MissionEnd();
				}
			} else if (info.State == OSMMissionState.Start) {
				if (MissionStart != null) {
					MissionStart(mission.Info);
				}
			}
		}

		/// <summary>
		/// Detaches both handlers and clears the slot so that a later StartMission can create a
		/// fresh mission.
		/// </summary>
		static void RemoveMission()
		{
			mission.Change -= OnChangeMission;
			mission.ChangeState -= OnChangeMissionState;
			mission = null;
		}

		public static OSMMissionInfo GetNewMission()
		{
			// Range(0, 5) yields IDs 0 to 4, one for each case in GetInfo.
			return OSMMissionGeneration.GetInfo(UnityEngine.Random.Range(0, 5));
		}
	}
}
