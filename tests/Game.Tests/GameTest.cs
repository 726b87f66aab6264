using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the engine anew, with its own save folder, a new session and the game server on this machine.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        NewDataFolder();
        Engine.Reset();
        NewSession();
        NetworkUtil.HTTP_SERVER_URL = "http://127.0.0.1:9/";
    }

    /// <summary>An empty save folder of its own, as a new device has; the engine reads it at its next reset.</summary>
    protected static void NewDataFolder()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N")));
    }

    /// <summary>The game server stand-in on a free port of this machine, with the game pointed at it.</summary>
    protected static GameServer StartServer()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        NetworkUtil.HTTP_SERVER_URL = "http://127.0.0.1:" + port + "/";
        return new GameServer(port);
    }

    /// <summary>As a new start of the game: the session is read again from the saved PlayerPrefs; the plain singletons and the purchase callbacks are made anew.</summary>
    protected static void NewSession()
    {
        typeof(PlayerSession).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        RiskLevelController._instance = null;
        typeof(AllowProduceItem).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        BuyAndRechargeUtil.myDoClosePopFuc = null;
        BuyAndRechargeUtil.myDoSMSSuccessOnceAgainPopFuc = null;
        typeof(GameAssetPool).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    /// <summary>The start: the first scene, then frames through the logo and the login until the Menu level is loaded.</summary>
    protected static void StartToMenu()
    {
        Player.LoadFirstScene();
        for (int i = 0; i < 60 * 30 && Application.loadedLevelName != "Menu"; i++)
        {
            Engine.Frame(1f / 60f);
            // A request to the game server takes real time, which the frames do not.
            if (LoadingController.Instance.loginProxy != null && LoadingController.Instance.loginProxy.GetIsBusy()) System.Threading.Thread.Sleep(1);
        }
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    /// <summary>How many of the item the player holds.</summary>
    protected static int Count(int itemId) { return PlayerSession.getInstance().GetItemModelById(itemId).getCount(); }

    /// <summary>A component a scene object holds on an object not shown yet.</summary>
    protected static T Idle<T>() where T : Component
    {
        var go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        return go.AddComponent<T>();
    }

    protected static T Child<T>(Component parent, string name) where T : Component
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    /// <summary>The menu's pops, as the Menu scene holds them; set fills the pops a test opens.</summary>
    protected static PopViewCloseControl Pops(Action<PopViewCloseControl> set = null)
    {
        return Wire<PopViewCloseControl>("pops", p =>
        {
            p.goldBoxPanel = p.goldBoxPanelEveryDuty = Idle<GoldBoxPanel>();
            p.settingButtonSelect = p.challengeButtonSelect = Idle<ButtonSelect>();
            p.showHeroUnlockSuccess = Wire<ShowUnlockHeroSuccess>("unlocked").gameObject;
            set?.Invoke(p);
        });
    }

    /// <summary>The main menu panel, its buttons and the hero lock points of its eight heroes.</summary>
    protected static MainMenuPanel MainMenu()
    {
        return Wire<MainMenuPanel>("menu", m =>
        {
            m.rankAndRedenvelopesButtonSelect = m.superMaketButtonSelect = m.challengeButtonSelect = m.settingButtonSelect = Idle<ButtonSelect>();
            m.showHero_PetTips = Idle<HeroPetTipsPanel>();
            for (int i = 0; i < 8; i++) m.heroLockPointList.Add(Child<Transform>(m, "lock" + i).gameObject);
        });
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
