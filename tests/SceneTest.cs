using System;
using OSM;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A test's scene is unloaded after it, so the next one starts empty.
/// </summary>
public abstract class SceneTest : IDisposable
{
    public void Dispose() => Engine.UnloadScene();

    protected static void Frames(int count, float step = 0.1f)
    {
        for (int i = 0; i < count; i++) Engine.RunFrame(step);
    }

    // An object whose fields are set before it wakes, as the engine loads a scene.
    protected static T Add<T>(string name, Action<T> setup = null) where T : Component, new()
    {
        var go = new GameObject(name);
        go.SetActive(false);
        T component = go.AddComponent<T>();
        setup?.Invoke(component);
        go.SetActive(true);
        return component;
    }

    protected static OSMMissionInfo Info(int id, OSMTypeMissionMod mod)
    {
        OSMMissionInfo info;
        do info = OSMMissionGeneration.GetInfo(id); while (info.TypeMissionMod != mod);
        return info;
    }
}
