/*
 * Tests of how missions are made and run through OSMMissionControl: the id of each type, the
 * timer, reward and text of a mission in English and Russian, which kills count, and how timers,
 * the player's death and cancelling end a mission. The constructor builds the scene, runs one
 * frame and records each outcome event, with end as its own entry. That lets the tests check
 * order: complete, fail or cancel comes first, then end. Most assertions need no frames, because
 * kills and deaths are expected to report at once.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using OSM;
using UnityEngine;
using Xunit;

public class MissionTests : SceneTest
{
    readonly List<string> events = new List<string>();
    OSMMissionInfo last;

    public MissionTests()
    {
        SceneBuilder.Build();
        Frames(1);
        OSMMissionControl.MissionUpdate += info => last = info;
        OSMMissionControl.MissionComplete += info => events.Add("complete");
        OSMMissionControl.MissionFail += () => events.Add("fail");
        OSMMissionControl.MissionCancel += () => events.Add("cancel");
        OSMMissionControl.MissionEnd += () => events.Add("end");
    }

    /// <summary>
    /// A new person tagged AI; 100 damage is expected to kill it, and the second Damage argument
    /// says who did the killing.
    /// </summary>
    static Healther Person() => new GameObject("Man") { tag = "AI" }.AddComponent<Healther>();

    [Fact]
    public void GetNewMissionGivesEveryMissionAndGetInfoFillsItInBothLanguages()
    {
        var types = new Dictionary<int, OSMTypeMission>();
        // Draws are random, so up to 500 are made, stopping once five distinct ids have been seen;
        // if one is never seen, the indexing below throws.
        for (int i = 0; i < 500 && types.Count < 5; i++)
        {
            OSMMissionInfo info = OSMMissionControl.GetNewMission();
            types[info.ID] = info.TypeMission;
        }
        // Ids 0 to 4 are expected to give KillingPeople, StealingCars, KillingPeople, Courier and
        // Survival.
        Assert.Equal(new[] { OSMTypeMission.KillingPeople, OSMTypeMission.StealingCars, OSMTypeMission.KillingPeople, OSMTypeMission.Courier, OSMTypeMission.Survival },
            new[] { types[0], types[1], types[2], types[3], types[4] });

        OSMMissionInfo massacre = Info(0, OSMTypeMissionMod.Timed);
        float d = 1f + massacre.Difficulty / 10f;
        // For example, difficulty 5 gives d = 1.5; with 10 targets that is ceil(10 / 1.5 * 10) +
        // 30 = 67 + 30 = 97 seconds.
        int seconds = (int)Math.Ceiling(10f / d * massacre.TargetCount) + 30;
        Assert.Contains(massacre.TargetCount, new[] { 10, 15, 20 });
        Assert.Equal(OSMMissionState.Ready, massacre.State);
        Assert.Equal(TimeSpan.FromSeconds(seconds), massacre.CurrentTimer);
        // With the same numbers the money is ceil(10 * 10 * 1.5 * 1.5) = 225, and the M16 ammo
        // below is 5 * 2 + 10 = 20.
        Assert.Equal((int)Math.Ceiling(10 * massacre.TargetCount * d * d), massacre.Reward.Rewards["money"]);
        Assert.Equal(massacre.Difficulty * 2 + 10, massacre.Reward.Rewards["ammo_m16"]);
        Assert.Equal("Massacre", massacre.Name);
        Assert.Equal("Kill " + massacre.TargetCount + " people in " + seconds + " seconds", massacre.Description);
        // A mission of the normal kind has no target time.
        Assert.Equal(TimeSpan.Zero, Info(2, OSMTypeMissionMod.Normal).TargetTimer);

        CultureInfo culture = CultureInfo.CurrentUICulture;
        // GetInfo is expected to choose the text by the current UI culture; the finally restores
        // it for the later tests.
        CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
        try
        {
            OSMMissionInfo survival = OSMMissionGeneration.GetInfo(4);
            // For example, difficulty 5 gives 210 seconds, and with 3 stars the money is 630.
            int time = 18 * survival.Difficulty + 120;
            Assert.Equal(OSMTypeMissionMod.Timed, survival.TypeMissionMod);
            Assert.Equal(time * survival.TargetCount, survival.Reward.Rewards["money"]);
            Assert.Equal("Прогулка под свинцовым дождём", survival.Name);
            Assert.Equal("Продержись живым " + time + " секунд при приследовании в " + survival.TargetCount + " звездах", survival.Description);
        }
        finally
        {
            CultureInfo.CurrentUICulture = culture;
        }
    }

    [Fact]
    public void MassacreCountsOnlyThePlayersKillsOnFootAndPaysOnCompletion()
    {
        OSMMissionInfo info = Info(0, OSMTypeMissionMod.Timed);
        // Slot 2 is read from both the saved data and the store beforehand, so the M16 reward can
        // be checked as an increase.
        int ammo = StaticData.PD.CountAmmoWeapons[2], storeAmmo = StoreGun.Instance.PW[2].ChangeCountAmmo;
        OSMMissionControl.StartMission(info);

        // A kill by anyone other than the player does not count.
        Person().Damage(100, new GameObject("Stranger"));
        Assert.Equal(0, last.CurrentCount);
        for (int i = 0; i < info.TargetCount; i++) Person().Damage(100, Player.PlayerGameObject);

        // The last kill completes the mission at once, with no frame run.
        Assert.Equal(new[] { "complete", "end" }, events);
        Assert.True(MissionController.Instance.MissionCompleteLabel.activeSelf);
        // Cash is expected to equal the reward alone, so the fresh scene's player starts with no
        // cash.
        Assert.Equal(info.Reward.Rewards["money"], Player.PlayerMoney.Cash);
        Assert.Equal(ammo + info.Reward.Rewards["ammo_m16"], StaticData.PD.CountAmmoWeapons[2]);
        Assert.Equal(storeAmmo + info.Reward.Rewards["ammo_m16"], StoreGun.Instance.PW[2].ChangeCountAmmo);
    }

    [Fact]
    public void RoadMonsterCountsOnlyDeathsUnderTheCarThePlayerDrives()
    {
        OSMMissionControl.StartMission(Info(2, OSMTypeMissionMod.Normal));
        GameObject car = UnityEngine.Object.Instantiate(PrefabsData.Get("Car1"));

        // Kills by the car while nobody drives it and kills by the player on foot must both be
        // ignored.
        Person().Damage(100, car);
        Person().Damage(100, Player.PlayerGameObject);
        Assert.Equal(0, last.CurrentCount);
        UIControlViewer.inst.GetInCar(car);
        Person().Damage(100, car);
        Assert.Equal(1, last.CurrentCount);
        // Cancelled so the mission does not stay running while the scene is unloaded.
        OSMMissionControl.CancelMission();
    }

    [Fact]
    public void TimedMissionFailsAtZeroAndAnyMissionFailsWhenThePlayerDies()
    {
        OSMMissionInfo info = Info(0, OSMTypeMissionMod.Timed);
        OSMMissionControl.StartMission(info);
        // Steps of 1 second stop one second short of the target; for example, a 97-second timer
        // gets 96 frames and must still be running.
        Frames((int)info.TargetTimer.TotalSeconds - 1, 1f);
        Assert.Empty(events);
        Frames(2, 1f);
        Assert.Equal(TimeSpan.Zero, last.CurrentTimer);
        // The timer stops at zero rather than going below it, and the fail comes before end.
        Assert.Equal(new[] { "fail", "end" }, events);
        Assert.True(MissionController.Instance.MissionFailLabel.activeSelf);

        events.Clear();
        OSMMissionControl.StartMission(Info(0, OSMTypeMissionMod.Normal));
        // The player's death fails even a mission without a timer, with no frame run.
        Player.PlayerHealth.Damage(100, null);
        Assert.Equal(new[] { "fail", "end" }, events);
    }

    [Fact]
    public void CancelEndsTheMissionAndTaskInfoIsGivenOnlyWhileItRuns()
    {
        OSMMissionInfo info = Info(0, OSMTypeMissionMod.Timed);
        OSMMissionControl.StartMission(info);
        // Fifteen frames of 0.1 seconds take 1.5 seconds off the timer.
        Frames(15);

        var task = new MissionTaskInfo();
        // GetTaskInfo fills the task and returns true while a mission runs.
        Assert.True(OSMMissionControl.GetTaskInfo(ref task));
        Assert.Equal("Massacre", task.Name);
        Assert.Equal(info.Reward.Rewards["money"].ToString(), task.Reward[0]);
        Assert.Equal(0f, task.Progress);
        Assert.True(task.Timed);
        // The timer text is expected to hold the target time less the 1.5 seconds that ran.
        Assert.Equal(OSMTimeController.TimeToString(info.TargetTimer - TimeSpan.FromSeconds(1.5)), task.Timer);

        OSMMissionControl.CancelMission();
        Assert.Equal(new[] { "cancel", "end" }, events);
        // After the cancel, GetTaskInfo returns false.
        Assert.False(OSMMissionControl.GetTaskInfo(ref task));
    }

    [Fact]
    public void SurvivalCompletesWhenTimeRunsOutWithThePlayerAliveAndFailsOnDeath()
    {
        OSMMissionInfo info = OSMMissionGeneration.GetInfo(4);
        OSMMissionControl.StartMission(info);
        // One frame more than the target time; the player stays alive and the mission completes
        // rather than fails.
        Frames((int)info.TargetTimer.TotalSeconds + 1, 1f);
        Assert.Equal(new[] { "complete", "end" }, events);
        Assert.Equal(info.Reward.Rewards["money"], Player.PlayerMoney.Cash);

        events.Clear();
        // A fresh survival mission, so the death below is checked separately from the run that
        // completed.
        OSMMissionControl.StartMission(OSMMissionGeneration.GetInfo(4));
        Player.PlayerHealth.Damage(100, null);
        Assert.Equal(new[] { "fail", "end" }, events);
    }

    [Fact]
    public void TimerTextGivesMinutesAndSeconds()
    {
        // Two minutes five seconds is written with two digits each for minutes and seconds.
        Assert.Equal("02:05", OSMTimeController.TimeToString(new TimeSpan(0, 2, 5)));
    }
}
