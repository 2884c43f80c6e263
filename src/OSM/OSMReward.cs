/*
 * Stores mission rewards as key-to-amount pairs and applies them in Get. Money goes to the
 * player's cash. Each ammo key adds to both the saved ammo count and the weapon store entry at
 * index 0 to 3. All other keys are skipped. Add uses Dictionary.Add, so adding the same key twice
 * throws ArgumentException.
 */
using System.Collections.Generic;
using UnityEngine;

namespace OSM
{
	public class OSMReward
	{
		public Dictionary<string, int> Rewards;

		public OSMReward()
		{
			Rewards = new Dictionary<string, int>();
		}

		public void Get()
		{
			foreach (string key in Rewards.Keys) {
				switch (key) {
				case "money":
					Player.Instance.GetComponent<MoneyOwner>().Cash += Rewards[key];
					break;
				case "gold":
					break;
				case "ammo_pistol":
					StaticData.PD.CountAmmoWeapons[0] += Rewards[key];
					StoreGun.Instance.PW[0].ChangeCountAmmo += Rewards[key];
					break;
				case "ammo_shotgun":
					StaticData.PD.CountAmmoWeapons[1] += Rewards[key];
					StoreGun.Instance.PW[1].ChangeCountAmmo += Rewards[key];
					break;
				case "ammo_m16":
					StaticData.PD.CountAmmoWeapons[2] += Rewards[key];
					StoreGun.Instance.PW[2].ChangeCountAmmo += Rewards[key];
					break;
				case "ammo_awp":
					StaticData.PD.CountAmmoWeapons[3] += Rewards[key];
					StoreGun.Instance.PW[3].ChangeCountAmmo += Rewards[key];
					break;
				case "weapon_":
					break;
				case "car_":
					break;
				}
			}
		}

		public void Add(string name, int count)
		{
			Rewards.Add(name, count);
		}
	}
}
