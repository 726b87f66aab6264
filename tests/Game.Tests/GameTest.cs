using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the engine anew, with its own save folder, a new session and the game server on this machine.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        string data = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", data);
        Engine.Reset();
        NewSession();
        NetworkUtil.HTTP_SERVER_URL = "http://127.0.0.1:9/";
    }

    /// <summary>As a new start of the game: the session is read again from the saved PlayerPrefs; the plain singletons are made anew.</summary>
    protected static void NewSession()
    {
        typeof(PlayerSession).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        RiskLevelController._instance = null;
        typeof(AllowProduceItem).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(GameAssetPool).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    protected static void Frames(int count, float deltaTime = 1f / 60f)
    {
        for (int i = 0; i < count; i++) Engine.Frame(deltaTime);
    }

    /// <summary>Builds an object with T as a scene or a prefab would: each unset public object field gets a child of its type.</summary>
    protected static T Wire<T>(string name, Action<T> set = null, bool prefab = false) where T : Component
    {
        var go = new GameObject(name);
        go.SetActive(false);
        T component = go.AddComponent<T>();
        set?.Invoke(component);
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type t = f.FieldType;
            if (f.GetValue(component) == null && t.IsArray) f.SetValue(component, Array.CreateInstance(t.GetElementType(), 0));
            bool wired = t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t) && !t.IsAbstract;
            if (!wired || (f.GetValue(component) as UnityEngine.Object) != null) continue;
            var child = new GameObject(f.Name);
            child.transform.parent = go.transform;
            f.SetValue(component, t == typeof(GameObject) ? child : t == typeof(Transform) ? child.transform : (object)child.AddComponent(t));
        }
        if (prefab) Engine.Prefab(go); else go.SetActive(true);
        return component;
    }
}
