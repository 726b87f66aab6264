/*
 * Checks two menu features against the saved player data: the greeting collection, whose sets pay
 * a stars and gems prize once each, and the settings pop, whose music and sound toggles and
 * sliders change the MusicManager sources. Settings builds the settings pop with its VoicePanel
 * and the on and off children of each toggle, so both the first and the second session can show
 * it. The settings case ends with Engine.Reset and NewSession to prove the volumes are saved and
 * put back only when the settings pop is shown.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The menu's own settings and collections.</summary>
public class MenuTests : GameTest
{
    const int Gems = 3011, Stars = 3012;

    [Fact]
    public void EachFullyCollectedGreetingSetPaysItsPrizeOnceAndTheNextSetCanBeCollectedAndPaidToo()
    {
        StartToMenu();
        Pops().CloseAllPop();
        MainMenu();
        GreetingPanel panel = Wire<GreetingPanel>("greetings", g =>
        {
            g.panelParent = Child<UIGrid>(g, "grid").transform;
            g.prefab = Wire<GreetingUI>("word", prefab: true).gameObject;
            g.prize_Icon = new[] { Child<UISprite>(g, "icon0"), Child<UISprite>(g, "icon1") };
            g.prize_Num = new[] { Child<UILabel>(g, "num0"), Child<UILabel>(g, "num1") };
        });
        PlayerSession session = PlayerSession.getInstance();
        // Two sets in order: set 1 pays 1000 stars and 10 gems, set 2 pays 1500 stars and 15 gems,
        // and the second only becomes current once the first is paid.
        foreach ((int set, int stars, int gems) in new[] { (1, 1000, 10), (2, 1500, 15) })
        {
            Assert.Equal(set, session.GetGreetingValueType());
            // ToList copies the words first, so marking each word as collected does not disturb
            // the list being walked.
            foreach (GreetingValueModel word in session.GetGreetingValueList().ToList()) session.SaveGreetingIsGet(word.Id);
            panel.gameObject.SetActive(false);
            // Turning the panel off and on makes it show again over the fully collected set, so
            // the get button's label can change.
            panel.gameObject.SetActive(true);
            Frames(10);
            Assert.Equal("领取", panel.prize_GetButtonText.text);
            int before = Count(Stars), gemsBefore = Count(Gems);
            panel.prize_GetButton.SendMessage("OnClick");
            // The second click pays nothing: for set 1 with 1000 stars before, the count must be
            // 2000, not 3000.
            panel.prize_GetButton.SendMessage("OnClick");
            Assert.Equal((before + stars, gemsBefore + gems), (Count(Stars), Count(Gems)));
            // Once paid, the button goes back to the label shown for an unfinished set, and the
            // session moves on to the next set.
            Assert.Equal("未完成", panel.prize_GetButtonText.text);
        }
    }

    /// <summary>The settings pop, hidden, holding the VoicePanel with its two on/off buttons.</summary>
    static VoicePanel Settings(PopViewCloseControl pops)
    {
        // The settings pop starts hidden, as it would be on the start screen before its button is
        // pressed.
        pops.setting = new GameObject("setting");
        pops.setting.SetActive(false);
        return Wire<VoicePanel>("voice", v =>
        {
            v.transform.parent = pops.setting.transform;
            foreach (string button in new[] { "onOffMusicButton", "onOffVoiceButton" })
            {
                Transform t = Child<Transform>(v, button);
                // The "on" child is made first and "off" second, so GetChild(1) in the settings
                // case is the "off" mark.
                Child<Transform>(t, "on");
                Child<Transform>(t, "off");
                // Reflection sets the VoicePanel field whose name equals the button's name, so
                // each name in the array must match a public field exactly.
                typeof(VoicePanel).GetField(button).SetValue(v, t);
            }
        });
    }

    [Fact]
    public void TheStartScreensSettingsToggleMusicAndSoundAndTheirSlidersSetTheVolumesWhichComeBackInANewSession()
    {
        StartToMenu();
        VoicePanel voice = null;
        PopViewCloseControl pops = Pops(p => voice = Settings(p));
        Assert.True(pops.clickStartGame.activeSelf);
        Frames(1);
        pops.settingButton.SendMessage("OnClick");
        Frames(1);
        MusicManager music = MusicManager.GetInstance();
        PlayerInfo player = PlayerSession.getInstance().PlayerInfo;

        voice.onOffMusicButton.SendMessage("OnClick");
        voice.onOffVoiceButton.SendMessage("OnClick");
        // Both toggles turned off: the saved flags drop to 0 and the background source stops
        // playing.
        Assert.Equal((0, 0, false), (player.IsPlayAudio, player.IsPlayVoice, music.bgSource.isPlaying));
        Assert.True(voice.onOffMusicButton.GetChild(1).gameObject.activeSelf);
        voice.onOffMusicButton.SendMessage("OnClick");
        // A second press on the music toggle sets the flag back to 1 and restarts the background
        // source, while sound stays off.
        Assert.Equal((1, true), (player.IsPlayAudio, music.bgSource.isPlaying));

        var musicSlider = Child<UISlider>(voice, "musicSlider");
        var soundSlider = Child<UISlider>(voice, "soundSlider");
        EventDelegate.Add(musicSlider.onChange, voice.SetVolume);
        EventDelegate.Add(soundSlider.onChange, voice.SetVoiceVolume);
        musicSlider.value = 0.25f;
        soundSlider.value = 0.5f;
        // The music slider sets only the background source; the sound slider sets both the effect
        // and the hero sources, hence 0.5 twice.
        Assert.Equal((0.25f, 0.5f, 0.5f), (music.bgSource.volume, music.effectSource.volume, music.heroSource.volume));

        Engine.Reset();
        NewSession();
        StartToMenu();
        Pops(p => Settings(p));
        music = MusicManager.GetInstance();
        // In the fresh session the background volume is 1 until the settings pop is shown, and
        // only then are 0.25 and 0.5 read back from the saved data.
        Assert.Equal(1f, music.bgSource.volume);
        PopViewCloseControl.GetInstance().ShowPop(MenuPopEnum.Setting);
        Assert.Equal((0.25f, 0.5f), (music.bgSource.volume, music.effectSource.volume));
    }
}
