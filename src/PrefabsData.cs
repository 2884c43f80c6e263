/*
 * Turns a short string key into a GameObject prefab stored under a Resources folder. Get passes
 * the key to GetPath, which maps it through a fixed switch to a path relative to Resources, and
 * then loads that path with Resources.Load. Nothing is cached, so each call loads by path again.
 * To add a prefab, add a case here, because the key is never used as a path on its own.
 */
using System.Collections.Generic;
using UnityEngine;

public class PrefabsData
{
    private static Dictionary<string, int> eq;

    /// <summary>
    /// Returns null when the loaded asset is not a GameObject, so callers should check the result
    /// before using it.
    /// </summary>
    public static GameObject Get(string indexer)
    {
        // The path has no file extension and is relative to a Resources folder. For example,
        // "Car3" becomes "Cars/PrefabCars/Car3".
        Object prefab = Resources.Load(GetPath(indexer));
        // The "as" cast gives null instead of throwing when the object is missing or has another
        // type.
        return prefab as GameObject;
    }

    /// <summary>
    /// Case-sensitive lookup from a key to a Resources path. A key that is not listed reports an
    /// error and yields an empty string instead of throwing.
    /// </summary>
    private static string GetPath(string name)
    {
        string returnValue;

        switch (name)
        {
        case "AIUnit":              returnValue = "Prefab/AIUnit";break;
        case "SliderHP":            returnValue = "Prefab/SliderHP"; break;
        case "MiniGame":            returnValue = "Prefab/MiniGame"; break;
        case "Money":               returnValue = "Prefab/Money"; break;
        // Several keys do not match their asset names: "CheckPoint", "Man" and "TargetMarker" load
        // MiniMisCheckPoint, TaxiMan and targeter. Renaming an asset means editing the string on
        // the right, not the key.
        case "CheckPoint":          returnValue = "Prefab/MiniMisCheckPoint"; break;
        case "Man":                 returnValue = "Prefab/TaxiMan"; break;
        case "LookTut":             returnValue = "Prefab/LookTut"; break;
        case "WalkTut":             returnValue = "Prefab/WalkTut"; break;
        case "WalkTut2":            returnValue = "Prefab/WalkTut2"; break;
        case "TargTut":             returnValue = "Prefab/TargTut"; break;
        case "ShootTut":            returnValue = "Prefab/ShootTut"; break;
        case "ShootTut2":           returnValue = "Prefab/ShootTut2"; break;
        case "ShootTut3":           returnValue = "Prefab/ShootTut3"; break;
        case "MoveTut":             returnValue = "Prefab/MoveTut"; break;
        case "JumpTut":             returnValue = "Prefab/JumpTut"; break;
        case "TargetMarker":        returnValue = "Prefab/targeter"; break;
        case "PistolCash":          returnValue = "Prefab/PistolCash"; break;
        case "CheckPointArrow":     returnValue = "Prefab/CheckPointArrow"; break;
        case "IconMiniMap":         returnValue = "Prefab/IconMiniMap"; break;
        case "LookTutMain":         returnValue = "Prefab/LookTutMain"; break;
        case "WalkTutMain":         returnValue = "Prefab/WalkTutMain"; break;
        case "TakenMoneyView":      returnValue = "Prefab/TakenMoneyView"; break;
                
        // Car keys run only from Car1 to Car11, so a key built from a higher number such as
        // "Car12" falls to the default branch.
        case "Car1":                returnValue = "Cars/PrefabCars/Car1"; break;
        case "Car2":                returnValue = "Cars/PrefabCars/Car2"; break;
        case "Car3":                returnValue = "Cars/PrefabCars/Car3"; break;
        case "Car4":                returnValue = "Cars/PrefabCars/Car4"; break;
        case "Car5":                returnValue = "Cars/PrefabCars/Car5"; break;
        case "Car6":                returnValue = "Cars/PrefabCars/Car6"; break;
        case "Car7":                returnValue = "Cars/PrefabCars/Car7"; break;
        case "Car8":                returnValue = "Cars/PrefabCars/Car8"; break;
        case "Car9":                returnValue = "Cars/PrefabCars/Car9"; break;
        case "Car10":               returnValue = "Cars/PrefabCars/Car10"; break;
        case "Car11":               returnValue = "Cars/PrefabCars/Car11"; break;
                
        // Wrecked keys shorten the asset name: "Car_W4" loads Car_Wrecked4. Each CarN has a
        // matching Car_WN, so a new car needs both cases.
        case "Car_W1":              returnValue = "Cars/WreckedCars/Car_Wrecked1"; break;
        case "Car_W2":              returnValue = "Cars/WreckedCars/Car_Wrecked2"; break;
        case "Car_W3":              returnValue = "Cars/WreckedCars/Car_Wrecked3"; break;
        case "Car_W4":              returnValue = "Cars/WreckedCars/Car_Wrecked4"; break;
        case "Car_W5":              returnValue = "Cars/WreckedCars/Car_Wrecked5"; break;
        case "Car_W6":              returnValue = "Cars/WreckedCars/Car_Wrecked6"; break;
        case "Car_W7":              returnValue = "Cars/WreckedCars/Car_Wrecked7"; break;
        case "Car_W8":              returnValue = "Cars/WreckedCars/Car_Wrecked8"; break;
        case "Car_W9":              returnValue = "Cars/WreckedCars/Car_Wrecked9"; break;
        case "Car_W10":             returnValue = "Cars/WreckedCars/Car_Wrecked10"; break;
        case "Car_W11":             returnValue = "Cars/WreckedCars/Car_Wrecked11"; break;

        case "CarEngineFire":       returnValue = "Cars/VisualEffects/CarEngineFire"; break;
        case "CarEngineSmoke":      returnValue = "Cars/VisualEffects/CarEngineSmoke"; break;
        // Explosion and Sparks live under Game rather than Cars, unlike the two engine effects
        // above.
        case "Explosion":           returnValue = "Game/VisualEffects/Explosion"; break;
        case "Sparks":              returnValue = "Game/VisualEffects/Sparks"; break;

        case "Icon":                returnValue = "Temp/Icon"; break;
        case "QuestGiverNPC_0":     returnValue = "NPC/Prefabs/QuestGiverNPC_0"; break;
        case "Mission_TutorMainLevel": returnValue = "GameRailsBeginPlay/Prefabs/Mission_TutorMainLevel"; break;
                
        // The error text points to a CountCars constant, since unknown car numbers are a likely
        // cause. Get still passes the empty string on to Resources.Load.
        default: returnValue = string.Empty;
            EditorDebugError.AnyError(typeof(PrefabsData), "GetPath's name not exist. If Cars, check \"public const int CountCars\"", true);
            break;
        }
        return returnValue;
    }
}
