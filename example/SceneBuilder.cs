using OSM;
using UnityEngine;

/// <summary>
/// Builds the scene the engine would load, from the project's own components: the player, the
/// camera, the UI and mission objects, and blank placeholder prefabs under the paths PrefabsData
/// gives. Inspector fields are set while an object is inactive; activating it runs Awake.
/// </summary>
public static class SceneBuilder
{
    public static Tracker Camera { get; private set; }

    public static void Build()
    {
        for (int i = 1; i <= 11; i++)
        {
            GameObject car = Resources.Register("Cars/PrefabCars/Car" + i, new GameObject("Car" + i) { tag = "Car" });
            car.AddComponent<CarUserMover>();
            car.AddComponent<CarLife>();
            car.AddComponent<TSNavigation>();
            car.AddComponent<TSTrafficAI>();
        }
        Resources.Register("Temp/Icon", new GameObject("Icon"));

        GameObject player = Inactive("Player");
        player.tag = "Player";
        player.AddComponent<Player>();
        player.AddComponent<Healther>();
        player.AddComponent<MoneyOwner>();
        player.AddComponent<Weapon>();
        player.AddComponent<Damager>();
        player.SetActive(true);

        Camera = Inactive("Camera").AddComponent<Tracker>();
        Camera.gameObject.SetActive(true);

        GameObject ui = Inactive("UI");
        ui.AddComponent<UIControlViewer>();
        ui.AddComponent<MiniMapDrawer>().iconForTarget = new Texture2D();
        ui.AddComponent<StoreGun>();
        MissionController labels = ui.AddComponent<MissionController>();
        labels.MissionCompleteLabel = Inactive("MissionCompleteLabel");
        labels.MissionFailLabel = Inactive("MissionFailLabel");
        ui.AddComponent<CheckPointArrow>().Arrow = new GameObject("Arrow");
        ui.AddComponent<BlackScreen>().Screen = Inactive("BlackScreen");
        ui.SetActive(true);

        GameObject missions = Inactive("Missions");
        missions.AddComponent<OSMMissionControl>();
        missions.AddComponent<OSMTimeController>();
        missions.AddComponent<ObjectCreator>();
        CheckpointsCars checkpoints = missions.AddComponent<CheckpointsCars>();
        checkpoints.MainCheckPoint = new GameObject("MainCheckPoint").AddComponent<CheckPoint>();
        checkpoints.Points = new Transform[6];
        for (int i = 0; i < checkpoints.Points.Length; i++)
        {
            checkpoints.Points[i] = new GameObject("Point" + i).transform;
            checkpoints.Points[i].position = new Vector3(100f * i, 0f, 200f);
        }
        missions.SetActive(true);
    }

    static GameObject Inactive(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }
}
