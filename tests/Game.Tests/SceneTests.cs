// The title and the way into a round and back.
using BayatGames.SaveGameFree;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Drives the title scene and the way into the round scene "second" and back, through keys, clicks
/// and dwells, checking the static fields each scene sets. The first fact saves settings before the
/// start to show they are read on the first start only, while the BGM switch lasts into a start
/// made by Play.Again. The second fact checks the mode values each start button sets, and that a
/// dwell cut short starts nothing.
/// </summary>
public class SceneTests
{
    [Fact]
    public void J1_Title_opens_with_options_loaded_once_and_BGM_following_the_switch() => Play.Run(() =>
    {
        // These saved keys come back at the start as Panel_num 2 and Playback_time 60.
        SaveGame.Save<int>("Setting_pn", 2);
        SaveGame.Save<int>("Setting_pt", 60);
        G.StartAccepted();
        GameHost.Frames(10);
        Assert.Equal("TitleScene", SceneManager.GetActiveScene().name);
        Assert.Equal(30, Application.targetFrameRate);
        Assert.Equal(2, Option_Manager.Panel_num);
        Assert.Equal(60f, Option_Manager.Playback_time);
        var bgm = GameHost.Get<AudioSource>("Title_BGM");
        Assert.True(bgm.isPlaying);

        GameHost.Key(KeyCode.O);
        GameHost.Click(TitleScene.Options + "/General_Panel/BGM_Btn");
        // BGMPlay flips on the click; the title source stops one frame later.
        Assert.False(BGMBtn.BGMPlay);
        GameHost.Frames(1);
        Assert.False(bgm.isPlaying);
        GameHost.Click(TitleScene.Options + "/General_Panel/BGM_Btn");
        GameHost.Frames(1);
        Assert.True(bgm.isPlaying);

        // Saved options are read on the first start only: a round and back keeps the values in use.
        SaveGame.Save<int>("Setting_pt", 90);
        // The 90 saved just before is not applied: after a round and back, Playback_time is still
        // 60.
        GameHost.Click(TitleScene.Options + "/Back_Btn");
        GameHost.Key(KeyCode.S);
        Assert.True(G.Until(() => SceneManager.GetActiveScene().name == "second"));
        GameHost.Key(KeyCode.T);
        Assert.True(G.Until(() => SceneManager.GetActiveScene().name == "TitleScene"));
        Assert.Equal(60f, Option_Manager.Playback_time);
        GameHost.Key(KeyCode.O);
        // BGM is left off here, so the start inside Play.Again finds it off and keeps the title
        // silent.
        GameHost.Click(TitleScene.Options + "/General_Panel/BGM_Btn");
        Assert.False(BGMBtn.BGMPlay);

        // The next start keeps the player's BGM off, so the title stays silent.
        Play.Again(() =>
        {
            G.StartAccepted();
            GameHost.Frames(10);
            Assert.False(GameHost.Get<AudioSource>("Title_BGM").isPlaying);
        });
    });

    [Fact]
    public void J7_Start_buttons_load_the_round_with_their_mode() => Play.Run(() =>
    {
        G.StartAccepted();
        GameHost.Hover("Canvas/Normal_Button", 3.1f);
        GameHost.Frames(2);
        Assert.Equal("second", SceneManager.GetActiveScene().name);
        // The image button sets mode 3 and Panel_Mode with fifteen panels, numbered 0 to 14.
        Assert.Equal(3, shateki_manege.Mode);
        Assert.Equal("Panel_Mode", TitleManager.Shateki_mode);
        Assert.Equal(15, Create_Panel.Panel_Max);
        Assert.NotNull(GameObject.Find("Target_Panel (14)"));
        GameHost.Key(KeyCode.Escape);
        Assert.True(G.Until(() => SceneManager.GetActiveScene().name == "TitleScene"));

        GameHost.Frames(2);
        GameHost.Hover("Canvas/Easy_Button", 3.1f);
        GameHost.Frames(2);
        Assert.Equal("second", SceneManager.GetActiveScene().name);
        Assert.Equal(2, shateki_manege.Mode);
        Assert.Equal("Default", TitleManager.Shateki_mode);
        // The easy button sets mode 2 and Default with 16 targets and no picture panels.
        Assert.Equal(16, shateki_manege.Target_Total);
        Assert.Null(GameObject.Find("Target_Panel (0)"));
        GameHost.Key(KeyCode.T);
        Assert.True(G.Until(() => SceneManager.GetActiveScene().name == "TitleScene"));

        // A dwell cut short starts nothing.
        GameHost.Frames(2);
        // 2 s falls short of the 3.1 s dwell that starts a round.
        GameHost.Hover("Canvas/Easy_Button", 2f);
        GameHost.Frames(2);
        Assert.Equal("TitleScene", SceneManager.GetActiveScene().name);

        // A click on this button enters the round within one frame, with no dwell.
        GameHost.Click("Canvas/Start_Normal_Button");
        GameHost.Frames(1);
        Assert.Equal("second", SceneManager.GetActiveScene().name);
        Assert.Equal("Panel_Mode", TitleManager.Shateki_mode);
        GameHost.Key(KeyCode.T);
        Assert.True(G.Until(() => SceneManager.GetActiveScene().name == "TitleScene"));
        G.NoExceptions();
    });
}
