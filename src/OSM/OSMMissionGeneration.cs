/*
 * Generates random mission descriptions. GetInfo first sets shared defaults: a random mode, a
 * difficulty of 0 to 10 only when timed, an empty reward and the Ready state. It then calls a
 * per-ID filler that sets the type, target count, reward, timer and the English or Russian texts,
 * chosen by system language. Most fillers scale money by the square of (1 + difficulty/10) and
 * divide the time allowance by that same factor. GetConditionsPeopleKilling supplies the kill
 * filter for IDs 0 and 2, the two killing-people missions.
 */
using System;
using UnityEngine;

namespace OSM
{
	public class OSMMissionGeneration
	{
		/// <summary>
		/// ID 0 counts kills by a Player-tagged killer without a CarUserMover. ID 2 requires a
		/// Player-tagged killer whose CarUserMover is player-controlled. Victims tagged Player
		/// never count. Any other ID returns null.
		/// </summary>
		public static Predicate<InfoAboutDeathUnit> GetConditionsPeopleKilling(int ID)
		{
			Predicate<InfoAboutDeathUnit> Conditions = null;
			switch (ID) {
				case 0:
					Conditions = (InfoAboutDeathUnit infoDeath) => infoDeath.Killer != null && !infoDeath.Victim.CompareTag ("Player") && infoDeath.Killer.GetComponent<CarUserMover> () == null && infoDeath.Killer.CompareTag ("Player");
					break;
				case 2:
					Conditions = (infoDeath) => {
						CarUserMover carUserMover = infoDeath.Killer != null ? infoDeath.Killer.GetComponent<CarUserMover> () : null;
                        return infoDeath.Killer != null && !infoDeath.Victim.CompareTag("Player") && carUserMover != null && carUserMover.IsPlayerControlled() && infoDeath.Killer.CompareTag("Player");
					};
					break;
			}
			return Conditions;
		}

		public static OSMMissionInfo GetInfo(int ID)
		{
			
			OSMMissionInfo newInfo = CreateMission(ID);
			switch (ID) {
				case 0:
					Massacre(ref newInfo);
					break;
				case 1:
					CarSteal(ref newInfo);
					break;
				case 2:
					CrushTruck(ref newInfo);
					break;
				case 3:
					CourierJob(ref newInfo);
					break;
				case 4:
					Chaoswalk(ref newInfo);
					break;
			}
			return newInfo;
		}

		static OSMMissionInfo CreateMission(int ID)
		{
			OSMMissionInfo info = new OSMMissionInfo();
			info.ID = ID;
			// Range(0, 2) yields 0 or 1, which is cast to the mode enum.
			info.TypeMissionMod = (OSMTypeMissionMod)UnityEngine.Random.Range(0, 2);
			// An untimed mission keeps difficulty 0, so its factor stays at 1.
			info.Difficulty = info.TypeMissionMod == OSMTypeMissionMod.Timed ? UnityEngine.Random.Range(0, 11) : 0;
			info.Reward = new OSMReward();
			info.State = OSMMissionState.Ready;
			return info;
		}

		static void Massacre(ref OSMMissionInfo newInfo)
		{
			newInfo.TypeMission = OSMTypeMission.KillingPeople;
			newInfo.IsTarget = true;
			bool isTimed = newInfo.TypeMissionMod == OSMTypeMissionMod.Timed;
			// Range(2, 5) * 5 gives a target of 10, 15 or 20.
			newInfo.TargetCount = UnityEngine.Random.Range(2, 5) * 5;
			float difficultFloat = (1f + newInfo.Difficulty / 10f);
			// Example: difficulty 5 gives a factor of 1.5. With a target of 10, money is
			// ceil(10*10*2.25) = 225 and the time is ceil(10/1.5*10) + 30 = 67 + 30 = 97 seconds.
			newInfo.Reward.Add("money", Mathf.CeilToInt(10 * newInfo.TargetCount * difficultFloat * difficultFloat));
			int timeToComplete = Mathf.CeilToInt(10f / difficultFloat * newInfo.TargetCount) + 30;
			// An untimed mission gets a zero timer, and its description carries no seconds.
			newInfo.TargetTimer = isTimed ? new TimeSpan(0, 0, timeToComplete) : TimeSpan.Zero;
			newInfo.CurrentTimer = newInfo.TargetTimer;
			if (isTimed) {
				newInfo.Reward.Add("ammo_m16", newInfo.Difficulty * 2 + 10);
			}
			bool russianLanguage = Application.systemLanguage == SystemLanguage.Russian;
			newInfo.Name = russianLanguage ? "Массовое убийство" : "Massacre";
			string description = russianLanguage ? "Убей " + newInfo.TargetCount + " человек" : "Kill " + newInfo.TargetCount + " people";
			newInfo.Description = description + ((isTimed) ? (russianLanguage ? " за " + timeToComplete + " секунд" : " in " + timeToComplete + " seconds") : string.Empty);
			newInfo.AddInfo = russianLanguage ? "Убивай людей подручными средствами" : "Kill the people using improvised means";
		}

		static void CrushTruck(ref OSMMissionInfo newInfo)
		{
			newInfo.TypeMission = OSMTypeMission.KillingPeople;
			newInfo.IsTarget = true;
			bool isTimed = newInfo.TypeMissionMod == OSMTypeMissionMod.Timed;
			// The target is 20 to 50. Example: a target of 20 at difficulty 0 gives 200 money and
			// ceil(5*20) + 60 = 160 seconds.
			newInfo.TargetCount = UnityEngine.Random.Range(20, 51);
			float difficultFloat = (1f + newInfo.Difficulty / 10f);
			newInfo.Reward.Add("money", Mathf.CeilToInt(10 * newInfo.TargetCount * difficultFloat * difficultFloat));
			int timeToComplete = Mathf.CeilToInt(5f / difficultFloat * newInfo.TargetCount) + 60;
			newInfo.TargetTimer = isTimed ? new TimeSpan(0, 0, timeToComplete) : TimeSpan.Zero;
			newInfo.CurrentTimer = newInfo.TargetTimer;
			if (isTimed) {
				newInfo.Reward.Add("ammo_m16", newInfo.Difficulty * 5 + 10);
			}
			bool russianLanguage = Application.systemLanguage == SystemLanguage.Russian;
			newInfo.Name = russianLanguage ? "Размажь их!" : "Road Monster!";
			string description = russianLanguage ? "Раздави автомобилем " + newInfo.TargetCount + " человек" : "Crush " + newInfo.TargetCount + " people using car";
			newInfo.Description = description + ((isTimed) ? (russianLanguage ? " за " + timeToComplete + " секунд" : " in " + timeToComplete + " seconds") : string.Empty);
			newInfo.AddInfo = russianLanguage ? "Дави людей автомобилем" : "Сrush people using car";
		}

		static void CarSteal(ref OSMMissionInfo newInfo)
		{
			newInfo.TypeMission = OSMTypeMission.StealingCars;
			newInfo.IsTarget = true;
			bool isTimed = newInfo.TypeMissionMod == OSMTypeMissionMod.Timed;
			newInfo.TargetCount = 1;
			float difficultFloat = (1f + newInfo.Difficulty / 10f);
			// Gives 30, 35 or 40. The value serves only as a multiplier for money and time.
			// Example: 30 at difficulty 10 (factor 2) gives ceil(10*30*4) = 1200 money and
			// ceil(10/2*30) = 150 seconds.
			int distancePoints = UnityEngine.Random.Range(6, 9) * 5;
			newInfo.Reward.Add("money", Mathf.CeilToInt(10 * distancePoints * difficultFloat * difficultFloat));
			int timeToComplete = Mathf.CeilToInt(10f / difficultFloat * distancePoints);
			newInfo.TargetTimer = isTimed ? new TimeSpan(0, 0, timeToComplete) : TimeSpan.Zero;
			newInfo.CurrentTimer = newInfo.TargetTimer;
			if (isTimed) {
				newInfo.Reward.Add("ammo_m16", newInfo.Difficulty * 2 + 10);
			}
			bool russianLanguage = Application.systemLanguage == SystemLanguage.Russian;
			newInfo.Name = russianLanguage ? "Угон автомобиля" : "Car Steal";
			string description = russianLanguage ? "Угони автомобиль" : "Theft of the auto";
			newInfo.Description = description + ((isTimed) ? (russianLanguage ? " за " + timeToComplete + " секунд." : " in " + timeToComplete + " seconds.") : ".");
			newInfo.Description += russianLanguage ? " И доставь в пункт назначения" : " And deliver to the destination";
			newInfo.AddInfo = russianLanguage ? "Угони автомобиль" : "Theft of the auto";
		}

		static void Chaoswalk(ref OSMMissionInfo newInfo)
		{
			// Survival is always timed and re-rolls its own difficulty, replacing the value from
			// CreateMission.
			newInfo.IsTarget = false;
			newInfo.TypeMission = OSMTypeMission.Survival;
			newInfo.TypeMissionMod = OSMTypeMissionMod.Timed;
			newInfo.Difficulty = UnityEngine.Random.Range(0, 11);
			// TargetCount 2 to 5 appears in the text as the pursuit star level.
			newInfo.TargetCount = UnityEngine.Random.Range(2, 6);
			// The time is 120 to 300 seconds. Example: difficulty 3 and count 4 give 174 seconds,
			// 696 money and 4*4*4 = 64 ammo.
			int timeToComplete = Mathf.CeilToInt(18 * newInfo.Difficulty + 120);
			newInfo.TargetTimer = new TimeSpan(0, 0, timeToComplete);
			newInfo.CurrentTimer = newInfo.TargetTimer;
			newInfo.Reward.Add("money", timeToComplete * newInfo.TargetCount);
			newInfo.Reward.Add("ammo_m16", (newInfo.Difficulty + 1) * newInfo.TargetCount * newInfo.TargetCount);
			bool russianLanguage = Application.systemLanguage == SystemLanguage.Russian;
			newInfo.Name = russianLanguage ? "Прогулка под свинцовым дождём" : "It's raining lead";
			newInfo.Description = russianLanguage ? "Продержись живым " + timeToComplete + " секунд при приследовании в " + newInfo.TargetCount + " звездах" : "Stay alive for " + timeToComplete + " seconds under " + newInfo.TargetCount + "-star pursuit";
			newInfo.AddInfo = russianLanguage ? "Переживи полицейскую облаву" : "Survive the manhunt";
		}

		static void CourierJob(ref OSMMissionInfo newInfo)
		{
			newInfo.TypeMission = OSMTypeMission.Courier;
			// A courier mission is always timed and re-rolls difficulty, overriding CreateMission.
			newInfo.TypeMissionMod = OSMTypeMissionMod.Timed;
			newInfo.Difficulty = UnityEngine.Random.Range(0, 11);
			newInfo.TargetCount = 1;
			float difficultFloat = (1f + newInfo.Difficulty / 10f);
			// Range(1, 2) always returns 1, so there are always 4 checkpoints.
			int checkPointsCount = UnityEngine.Random.Range(1, 2) * 4;
			newInfo.Reward.Add("money", Mathf.CeilToInt(50 * checkPointsCount * difficultFloat * difficultFloat));
			// Example: difficulty 0 gives 200 money and 30 + 40 = 70 seconds. Difficulty 10 gives
			// 800 money and 30 + 20 = 50 seconds.
			int timeToComplete = 30 + Mathf.CeilToInt(10f / difficultFloat * checkPointsCount);
			newInfo.TargetTimer = new TimeSpan(0, 0, timeToComplete);
			newInfo.CurrentTimer = newInfo.TargetTimer;
			newInfo.Reward.Add("ammo_m16", newInfo.Difficulty * 2 + 10);
			bool russianLanguage = Application.systemLanguage == SystemLanguage.Russian;
			newInfo.Name = russianLanguage ? "Доставка" : "Courier Job";
			string description = russianLanguage ? "Найди автомобиль с грузом" : "Get the car witn cargo";
			newInfo.Description = description + ((russianLanguage) ? " за " + timeToComplete + " секунд. Доставь в пункт назначения" : " in " + timeToComplete + " seconds. Deliver it to the pickup point");
			newInfo.AddInfo = russianLanguage ? "Доставь автомобиль с грузом" : "Deliver it to the pickup point";
		}
	}
	
}
