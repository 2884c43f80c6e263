using System;
using OSM;
using UnityEngine;

// Does the engine's part: builds the scene, starts one mission as a quest giver would, runs
// simulated frames without waiting and prints what OSMMissionControl reports. A mission still
// running after ten simulated minutes is cancelled.
SceneBuilder.Build();
bool running = true;
OSMMissionControl.MissionStart += info => Console.WriteLine("Mission started: " + info.Name + ". " + info.Description);
OSMMissionControl.MissionComplete += info => Console.WriteLine("Mission complete: " + info.Name + ", cash " + Player.PlayerMoney.Cash);
OSMMissionControl.MissionFail += () => Console.WriteLine("Mission failed");
OSMMissionControl.MissionCancel += () => Console.WriteLine("Mission cancelled");
OSMMissionControl.MissionEnd += () => running = false;

OSMMissionControl.StartMission(OSMMissionControl.GetNewMission());
const float step = 0.5f;
for (int frame = 0; running && frame < 1200; frame++)
{
    MissionTaskInfo task = new MissionTaskInfo();
    if (frame % 60 == 0 && OSMMissionControl.GetTaskInfo(ref task))
        Console.WriteLine("Progress " + task.Progress + ", reward " + string.Join(", ", task.Reward) + (task.Timed ? ", time left " + task.Timer : ""));
    Engine.RunFrame(step);
}
if (running)
    OSMMissionControl.CancelMission();
Engine.UnloadScene();
