using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests;

/// <summary>Each test starts from an empty scene, clean preferences and default settings.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Reset();
        MainMenuManager.soundSt = MainMenuManager.SoundSt.On;
        MainMenuManager.vibrationSt = MainMenuManager.VibrationSt.On;
    }

    /// <summary>A new scene object holding a T, under parent if one is given.</summary>
    protected static T Add<T>(string name = null, GameObject parent = null) where T : Component
    {
        var g = new GameObject(name ?? typeof(T).Name);
        if (parent != null) g.transform.parent = parent.transform;
        return typeof(T) == typeof(Transform) ? (T)(Component)g.transform : g.AddComponent<T>();
    }
}
