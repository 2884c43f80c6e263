/*
 * Tests of cars and car missions in the built scene: getting in and out of a car, the courier run,
 * car stealing, and failure when the car is destroyed. The constructor builds the scene and marks
 * each car prefab with Spawned, so the car a mission copies can be found afterwards. It then runs
 * one frame and records the mission events this test sees, in order. The tests move cars straight
 * onto checkpoints rather than driving them, and then run frames so the mission notices.
 */
using System.Collections.Generic;
using OSM;
using UnityEngine;
using Xunit;

public class CarTests : SceneTest
{
    /// <summary>
    /// Put on the car prefabs, so a test finds the car a mission makes.
    /// </summary>
    public class Spawned : MonoBehaviour
    {
        /// <summary>
        /// Holds whichever copy woke last, so a test must read it right after the call that makes
        /// the car it wants.
        /// </summary>
        public static GameObject Last;

        void Awake() => Last = gameObject;
    }

    /// <summary>
    /// Outcomes in the order they were raised, so a test can check both which outcomes came and how
    /// many.
    /// </summary>
    readonly List<string> events = new List<string>();
    /// <summary>
    /// Latest info given by MissionUpdate; null until the first update arrives.
    /// </summary>
    OSMMissionInfo last;

    public CarTests()
    {
        SceneBuilder.Build();
        // Covers every prefab from Car1 to Car11, since a mission may copy any of them.
        for (int i = 1; i <= 11; i++)
        {
            // Off the origin, so an icon placed in world space would not stand above the car.
            PrefabsData.Get("Car" + i).transform.position = new Vector3(5f, 0f, 5f);
            // Copies made from the prefab carry Spawned and set Last when they wake.
            PrefabsData.Get("Car" + i).AddComponent<Spawned>();
        }
        Frames(1);
        OSMMissionControl.MissionUpdate += info => last = info;
        OSMMissionControl.MissionComplete += info => events.Add("complete");
        OSMMissionControl.MissionFail += () => events.Add("fail");
    }

    /// <summary>
    /// The checkpoint a car mission shows; tests check whether it is active and move cars onto it.
    /// </summary>
    static CheckPoint Checkpoint => CheckpointsCars.I.MainCheckPoint;

    /// <summary>
    /// A copy of Car1 with no rotation; it also carries Spawned, so it replaces Spawned.Last.
    /// </summary>
    static GameObject NewCar(Vector3 position) => Object.Instantiate(PrefabsData.Get("Car1"), position, Quaternion.identity);

    /// <summary>
    /// The rotation the arrow should have if it points at the target, computed from the arrow's own
    /// position, for comparison with its real rotation.
    /// </summary>
    static Quaternion ArrowTowards(Transform target) =>
        Quaternion.LookRotation(target.position - CheckPointArrow.Instance.Arrow.transform.position);

    [Fact]
    public void GettingInHandsControlToTheCarAndGettingOutGivesItBack()
    {
        // A second player removes itself and leaves the first one's references alone.
        Add<Player>("Player");
        GameObject car = NewCar(new Vector3(10f, 0f, 0f));
        UIControlViewer.inst.GetInCar(car);
        // The car is moved after getting in, so the frame shows whether the camera and the player
        // follow it.
        car.transform.position = new Vector3(50f, 0f, 0f);
        Frames(1);

        Assert.Equal(car.transform.position, SceneBuilder.Camera.transform.position);
        Assert.False(Player.PlayerGameObject.activeSelf);
        Assert.False(Player.Instance.gameObject.activeSelf);
        Assert.True(car.CompareTag("Player"));
        // The hidden player's transform is expected at x=40, ten units short of the car at x=50,
        // not at the car's own position.
        Assert.Equal(new Vector3(40f, 0f, 0f), Player.PlayerTransform.position);

        UIControlViewer.inst.GetOutCar();
        Frames(1);
        Assert.Equal(Player.PlayerTransform, Player.CurrentObjectPlayerControl);
        Assert.True(Player.PlayerGameObject.activeSelf);
        // After getting out, the camera is expected at the player's position, not at the car's.
        Assert.Equal(new Vector3(40f, 0f, 0f), SceneBuilder.Camera.transform.position);
        Assert.True(car.CompareTag("Car"));
    }

    [Fact]
    public void CourierMissionNeedsTheWholeCourseEachTimeAndAddsTimeAtEachPoint()
    {
        // Made and cancelled first; the last assertion checks that it stays cancelled and sends no
        // event while the later runs go on.
        var cancelled = new OSMMissionCheckPoints(OSMMissionGeneration.GetInfo(3));
        cancelled.StartMission();
        cancelled.CancelMission();

        // The course is run twice, to show that a second run starts again from the first point.
        for (int run = 1; run <= 2; run++)
        {
            OSMMissionControl.StartMission(OSMMissionGeneration.GetInfo(3));
            GameObject car = Spawned.Last;
            // The car's first child is expected 150 units straight above the car.
            Assert.Equal(car.transform.position + new Vector3(0f, 150f, 0f), car.transform.GetChild(0).position);
            // The checkpoint stays hidden until the player is in the car.
            Assert.False(Checkpoint.gameObject.activeSelf);

            UIControlViewer.inst.GetInCar(car);
            Frames(1);
            System.TimeSpan before = last.CurrentTimer;
            Frames(1);
            // The timer is compared between the first and second frame after getting in, so growth
            // shows that time was added rather than only counting down.
            Assert.True(last.CurrentTimer > before, "time is added at the first point");

            UIControlViewer.inst.GetOutCar();
            Frames(1);
            Assert.False(Checkpoint.gameObject.activeSelf);
            // While the player is out of the car, the arrow is expected to point back at the car.
            Assert.Equal(ArrowTowards(car.transform), CheckPointArrow.Instance.Arrow.transform.rotation);
            UIControlViewer.inst.GetInCar(car);

            // The loop runs CourseLength - 1 times; with a course of 5 that is four jumps onto the
            // current checkpoint, and before each jump no new outcome may have come.
            for (int point = 1; point < CheckpointsCars.I.CourseLength; point++)
            {
                Assert.Equal(run - 1, events.Count);
                car.transform.position = Checkpoint.transform.position;
                Frames(1);
            }
            // Completion is expected only after one frame more than the jumps.
            Frames(1);
            Assert.Equal(run, events.Count);
        }
        Assert.Equal(new[] { "complete", "complete" }, events);
        // State of the mission cancelled at the start, which took no part in the two runs.
        Assert.Equal(OSMMissionState.Cancel, cancelled.Info.State);
    }

    [Fact]
    public void CarStealCompletesWhenTheStolenCarReachesTheDestination()
    {
        // Info(1, Normal) gives the car-stealing mission without a timer.
        OSMMissionControl.StartMission(Info(1, OSMTypeMissionMod.Normal));
        // Far from the checkpoint, so the mission can't be completed by standing still.
        GameObject car = NewCar(new Vector3(0f, 0f, -300f));
        Frames(1);
        // The checkpoint stays hidden until the player is in the car.
        Assert.False(Checkpoint.gameObject.activeSelf);

        UIControlViewer.inst.GetInCar(car);
        Frames(1);
        // Once in the car, the arrow is expected to point at the checkpoint.
        Assert.Equal(ArrowTowards(Checkpoint.transform), CheckPointArrow.Instance.Arrow.transform.rotation);
        Assert.Empty(events);
        car.transform.position = Checkpoint.transform.position;
        Frames(1);
        Assert.Equal(new[] { "complete" }, events);
    }

    [Fact]
    public void CarMissionsFailWhenTheCarIsDestroyed()
    {
        OSMMissionControl.StartMission(OSMMissionGeneration.GetInfo(3));
        // The failure is checked with no frame run, so it must be raised inside Damage itself.
        Spawned.Last.GetComponent<CarLife>().Damage(100f);
        Assert.Equal(new[] { "fail" }, events);

        OSMMissionControl.StartMission(Info(1, OSMTypeMissionMod.Normal));
        GameObject car = NewCar(new Vector3(0f, 0f, -300f));
        UIControlViewer.inst.GetInCar(car);
        // The stolen car counts once the player is in it, and damaging it fails the second mission
        // as well.
        car.GetComponent<CarLife>().Damage(100f);
        Assert.Equal(new[] { "fail", "fail" }, events);
    }
}
