/*
 * Drives game components through Engine.Frame to check frame-timed behavior: a coroutine that
 * calls back, a lifetime counted in scaled time, deferred destruction and a level load. It ends
 * with one config-string split.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EngineTests : GameTest
{
    [Fact]
    public void GoldBoxOpenRunsItsCoroutineOnFramesThenCallsBack()
    {
        var box = new GameObject("box").AddComponent<GoldBoxOpen>();
        box.goldBoxCover = new GameObject("cover");
        box.goldBoxGameObjcet = new GameObject("middle");
        bool opened = false;
        box.OpenGoldBoxAnimation(() => opened = true);
        Frames(30);
        Assert.False(opened);
        // Local Euler x wraps into [0, 360) from an angle within ±90°, so a value above 180 means
        // the cover tilted the negative way; for example, -30° reads 330.
        Assert.True(box.goldBoxCover.transform.localEulerAngles.x > 180f);
        Frames(15);
        Assert.True(opened);
    }

    [Fact]
    public void BossComingHidesItselfAfterItsLifeTimeOfScaledTime()
    {
        var go = new GameObject("boss coming");
        go.SetActive(false);
        go.AddComponent<BossComingComponent>().lifeTime = 0.5f;
        go.SetActive(true);
        // 20 frames are 0.33 s, under the 0.5 s lifetime; with timeScale 0 the next 30 frames add
        // nothing; 15 more frames bring it to 0.58 s and it hides.
        Frames(20);
        Assert.True(go.activeSelf);
        Time.timeScale = 0f;
        Frames(30);
        Assert.True(go.activeSelf);
        Time.timeScale = 1f;
        Frames(15);
        Assert.False(go.activeSelf);
    }

    [Fact]
    public void DestroyedObjectEqualsNullAtTheEndOfTheFrameAndKeptObjectsSurviveALevelLoad()
    {
        var kept = new GameObject("kept");
        Object.DontDestroyOnLoad(kept);
        var scene = new GameObject("scene");
        var child = new GameObject("child");
        child.transform.parent = scene.transform;
        AsyncOperation load = Application.LoadLevelAsync("Menu");
        Frames(3);
        Assert.True(load.isDone);
        Assert.Equal("Menu", Application.loadedLevelName);
        // The load destroys every object not kept, and the child goes with its parent.
        Assert.True(scene == null && child == null);
        Assert.True(kept);
        Object.Destroy(kept);
        // Destroy takes effect only at the frame's end, so the object still counts as alive until
        // Frames(1).
        Assert.True(kept);
        Frames(1);
        Assert.True(kept == null);
    }

    [Fact]
    public void SplitsAConfigStringIntoADictionary()
    {
        Dictionary<int, int> prices = MySpliteStringUtil.SpliteStringToDic_Int_Int("1,10;2,20", ';', ',');
        Assert.Equal(new Dictionary<int, int> { { 1, 10 }, { 2, 20 } }, prices);
    }
}
