/*
 * Tests of separate scripts, each in a small scene built by the test itself with SceneTest.Add.
 * They cover reading item info, finding prefabs by name, hiding renderers by distance, fading
 * between music tracks, animator hashes, the pool of bullet-hit effects, a spinning loading
 * indicator and a scrolling material. Pooled records the effect copies in the order they wake, so
 * the pool test can tell which copy a hit used.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using OptimizeOnDistance;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

public class ScriptTests : SceneTest
{
    /// <summary>
    /// Put on the hit effect prefabs: lists the pooled copies in the order they are made.
    /// </summary>
    public class Pooled : MonoBehaviour
    {
        /// <summary>
        /// Static, so it outlives each test; the test that reads it clears it first.
        /// </summary>
        public static readonly List<GameObject> All = new List<GameObject>();

        /// <summary>
        /// The prefabs get no messages, so only copies are listed.
        /// </summary>
        void Awake() => All.Add(gameObject);
    }

    [Fact]
    public void ItemInfoReadsADocumentOrANamedTextAsset()
    {
        var xml = new XmlDocument();
        xml.LoadXml("<item x=\"3\" y=\"4\" level=\"2\" rows=\"5\"/>");
        var item = new ItemInfo(xml);
        // The cols attribute is missing and is read as 0.
        Assert.Equal(new[] { 3, 4, 2, 5, 0 }, new[] { item.x, item.y, item.level, item.rows, item.cols });

        Resources.Register("Items/item", new TextAsset("<item x=\"1\" cols=\"7\"/>"));
        // Given a string, ItemInfo loads the TextAsset registered under that path.
        item = new ItemInfo("Items/item");
        Assert.Equal(new[] { 1, 0, 7 }, new[] { item.x, item.y, item.cols });
    }

    [Fact]
    public void PrefabsDataGivesTheRegisteredPrefabAndLogsAnUnknownName()
    {
        GameObject unit = Resources.Register("Prefab/AIUnit", new GameObject("AIUnit"));
        // The prefab is found by its short name, though it was registered under Prefab/AIUnit.
        Assert.Same(unit, PrefabsData.Get("AIUnit"));

        TextWriter errors = Console.Error;
        var log = new StringWriter();
        // The error stream is caught so the log of the unknown name can be checked; the finally
        // puts it back.
        Console.SetError(log);
        try
        {
            Assert.Null(PrefabsData.Get("NoSuchThing"));
        }
        finally
        {
            Console.SetError(errors);
        }
        Assert.Contains("PrefabsData", log.ToString());
    }

    [Fact]
    public void RenderersFarFromWhatThePlayerControlsAreHiddenAndShownAgainNear()
    {
        Player player = Add<Player>("Player");
        var renderers = new Renderer[25];
        for (int i = 0; i < renderers.Length; i++)
        {
            var go = new GameObject("House" + i);
            go.SetActive(false);
            // Houses stand every 10 units, from x=0 to x=240, and each is drawn within 15 units.
            go.transform.position = new Vector3(10f * i, 0f, 0f);
            renderers[i] = go.AddComponent<Renderer>();
            go.AddComponent<RenderOnDistance>().Distance = 15f;
            go.SetActive(true);
        }
        Add<DisableRenderOnDistance>("Culling");

        Frames(1);
        // With the player at the origin, only x=0 and x=10 are within 15 units, so only houses 0
        // and 1 are shown.
        for (int i = 0; i < renderers.Length; i++) Assert.Equal(i <= 1, renderers[i].enabled);
        player.transform.position = new Vector3(240f, 0f, 0f);
        Frames(1);
        // At x=240, houses 23 and 24 (x=230 and 240) are within 15; house 22 at x=220 is 20 away
        // and hidden.
        for (int i = 0; i < renderers.Length; i++) Assert.Equal(i >= 23, renderers[i].enabled);
    }

    [Fact]
    public void MusicFadesTheCalmTrackInThenSwitchesOnSpaceOrSet()
    {
        // Both groups share one mixer, so each volume is read by its exposed name.
        var mixer = new AudioMixer();
        MusicGenerator music = Add<MusicGenerator>("Music", m =>
        {
            m.action = new AudioMixerGroup { audioMixer = mixer };
            m.no_action = new AudioMixerGroup { audioMixer = mixer };
        });
        // NaN marks a name the mixer was never given.
        float Volume(string name) => mixer.GetFloat(name, out float value) ? value : float.NaN;

        Frames(5, 1f);
        // -40 after five 1-second frames fits a rise from -80 of 8 per second; after eleven frames
        // the calm track is at 0 and the action track is at -80.
        Assert.Equal(-40f, Volume("NoActionVolume"), 3);
        Frames(6, 1f);
        Assert.Equal(0f, Volume("NoActionVolume"), 3);
        Assert.Equal(-80f, Volume("ActionVolume"), 3);

        // Space is held for this one frame only and switches to the action track.
        Engine.RunFrame(1f, KeyCode.Space);
        Frames(20, 1f);
        Assert.Equal(0f, Volume("ActionVolume"), 3);
        Assert.Equal(-80f, Volume("NoActionVolume"), 3);

        // Set(0) turns back to the calm track and Set(1) to the action track.
        music.Set(0f);
        Frames(20, 1f);
        Assert.Equal(0f, Volume("NoActionVolume"), 3);
        Assert.Equal(-80f, Volume("ActionVolume"), 3);

        music.Set(1f);
        Frames(20, 1f);
        Assert.Equal(0f, Volume("ActionVolume"), 3);
    }

    [Fact]
    public void AnimatorHashesHoldTheHashOfEachParameterName()
    {
        // Names and fields are paired by position: Forward with f_Forward, ChooseGunNumber with
        // f_ChooseGun, Reload_gun with t_Reload and so on.
        Assert.Equal(
            new[] { "Forward", "ChooseGunNumber", "Reload_gun", "Walking", "JumpOut", "Fear", "Idle" }.Select(Animator.StringToHash),
            new[] { AnimatorHashes.f_Forward, AnimatorHashes.f_ChooseGun, AnimatorHashes.t_Reload, AnimatorHashes.f_Walking, AnimatorHashes.t_JumpOut, AnimatorHashes.f_Fear, AnimatorHashes.f_Idle });
    }

    [Fact]
    public void BulletHitShowsTheEffectOfTheStruckSurfaceAndReusesTheOldestAfterFifteen()
    {
        // All is static, so copies left from an earlier test are cleared.
        Pooled.All.Clear();
        // The index in this array is the effect type: 0 is Wood, 1 Metal, 2 Concrete, 3 Dirt, 4
        // Sand and 5 Blood.
        var names = new[] { "Wood", "Metal", "Concrete", "Dirt", "Sand", "Blood" };
        Add<BulletHitPoolController>("Hits", pool =>
        {
            pool.HitPrefabs = Array.ConvertAll(names, name =>
            {
                GameObject effect = Resources.Register("Effects/" + name, new GameObject(name));
                effect.AddComponent<ParticleSystem>();
                effect.AddComponent<Pooled>();
                return effect;
            });
            pool.BloodPoolPrefab = Resources.Register("Effects/BloodPool", new GameObject("BloodPool"));
            new GameObject("Drops").AddComponent<ParticleSystem>().transform.SetParent(pool.BloodPoolPrefab.transform);
        });
        // The pool is expected to make 15 copies of each type in type order, so slot s of type t
        // is All[t * 15 + s].
        GameObject Shown(int type, int slot) => Pooled.All[type * 15 + slot];
        // Each hit puts a new Collider on the target and strikes it at the given point, facing up.
        void Hit(GameObject target, Vector3 point) => BulletHitPoolController.Instance.Hit(new RaycastHit
        {
            collider = target.AddComponent<Collider>(), point = point, normal = Vector3.up
        });

        var body = new GameObject("Body") { tag = "Player" };
        body.AddComponent<Healther>();
        Hit(body, new Vector3(1f, 0f, 0f));
        Hit(new GameObject("Door") { tag = "Player" }, new Vector3(2f, 0f, 0f));
        Hit(new GameObject("Man") { tag = "AI" }, new Vector3(3f, 0f, 0f));
        // A target tagged Player with a Healther gets Blood, and the first hit of a type goes to
        // slot 1, not 0.
        Assert.Equal(new Vector3(1f, 0f, 0f), Shown(5, 1).transform.position);
        Assert.True(Shown(5, 1).activeSelf);
        // A target tagged Player without a Healther gets Metal; a target tagged AI gets Blood in
        // the next slot.
        Assert.Equal(new Vector3(2f, 0f, 0f), Shown(1, 1).transform.position);
        Assert.Equal(new Vector3(3f, 0f, 0f), Shown(5, 2).transform.position);

        // An unknown tag gets Concrete; hits 1 to 14 fill slots 1 to 14.
        for (int i = 1; i <= 16; i++) Hit(new GameObject("Thing") { tag = "Unknown" }, new Vector3(0f, 0f, i));
        Assert.Equal(new Vector3(0f, 0f, 15f), Shown(2, 0).transform.position);
        // Hit 15 wraps to slot 0 and hit 16 reuses slot 1, which still held hit 1.
        Assert.Equal(new Vector3(0f, 0f, 16f), Shown(2, 1).transform.position);
    }

    [Fact]
    public void IndicatorSpinsWithUnscaledTimeWhileShown()
    {
        IndicatorLoading indicator = Add<IndicatorLoading>("Loading");
        indicator.GoLoading = true;
        // One frame of 0.5 seconds; a 90-degree turn fits 180 degrees per second of unscaled time.
        Frames(1, 0.5f);
        Quaternion turned = Quaternion.Euler(0f, 0f, 90f);
        // Only z and w are compared, as a turn about z alone leaves x and y at zero.
        Assert.Equal(turned.z, indicator.transform.rotation.z, 5);
        Assert.Equal(turned.w, indicator.transform.rotation.w, 5);
        indicator.GoLoading = false;
        // Setting the flag to false hides the object at once, with no frame run.
        Assert.False(indicator.gameObject.activeSelf);
    }

    [Fact]
    public void ArrowMaterialScrollsItsOwnOffsetAndWrapsPastOne()
    {
        // A renderer without the script, to show that only the arrow's own material moves.
        Renderer other = new GameObject("Other").AddComponent<Renderer>();
        Renderer arrow = Add<Renderer>("Arrow", r => r.gameObject.AddComponent<MoveYhisMaterial>());
        Frames(4, 0.3f);
        // Four frames of 0.3 seconds bring the offset to 1.2, which has not wrapped yet.
        Assert.Equal(1.2f, arrow.material.mainTextureOffset.y, 4);
        Frames(1, 0.3f);
        // The next frame sets it to exactly 0, not 1.5 or 0.5, so the wrap resets the offset
        // rather than taking one away.
        Assert.Equal(0f, arrow.material.mainTextureOffset.y);
        Assert.Equal(0f, other.material.mainTextureOffset.y);
    }
}
