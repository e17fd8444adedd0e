// The title screen: navigation and keys, player profiles and each option, saved and restored.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using BayatGames.SaveGameFree;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Drives the title scene's options, licence, credit, shortcut and audio pages through GameHost and
/// checks each choice in three places: the static fields the program reads, the player's
/// SaveData.inf row, and the SaveGame keys or GeneralSetting.xml. Most tests then call Play.Again
/// to restart from the same files and show that the values come back.
/// </summary>
public class OptionTests
{
    /// <summary>
    /// Every options path below is built from this prefix, so a control moved to another panel
    /// needs only the panel constant changed.
    /// </summary>
    const string O = TitleScene.Options + "/";
    const string General = O + "General_Panel/";
    const string Display = O + "Display_Panel/";
    const string Gaze = O + "Gaze_Panel/";

    /// <summary>
    /// Row 0 of the player's file is the column header and row 1 holds the values. The indices used
    /// below are 0 background, 1 gun sound, 2 dwell time, 3 BGM on, 4 lock-on sound, 5 BGM name, 6
    /// status, 7 icons, 8 respawn on and 9 respawn time.
    /// </summary>
    static string[] PlayerRow(string player) => File.ReadAllLines($"YOUR_RESOURCES/Settings/{player}/{player}_SaveData.inf")[1].Split(',');

    /// <summary>
    /// Reads one child element of the general settings XML as text, so callers compare strings such
    /// as "True" or "4" and not typed values.
    /// </summary>
    static string Setting(string name) => XElement.Load("YOUR_RESOURCES/Settings/GeneralSetting.xml").Element(name).Value;

    /// <summary>
    /// GetFloat's success result is ignored and only the out value is returned: the exposed mixer
    /// level in decibels.
    /// </summary>
    static float Db(string channel) { TitleScene.Mixer.GetFloat(channel, out var v); return v; }

    static void OpenTab(string tab)
    {
        // The O key is sent only when the options canvas is not already enabled, so a test may
        // call this whether or not the options are open.
        if (!GameHost.Get<Canvas>("Option_Canvas").enabled) GameHost.Key(KeyCode.O);
        GameHost.Click(O + tab + "_Tab");
    }

    [Fact]
    public void J6_Title_navigation_and_keys() => Play.Run(() =>
    {
        G.StartAccepted();
        GameHost.Frames(20);
        GameHost.Key(KeyCode.O);
        Assert.True(GameHost.Get<Canvas>("Option_Canvas").enabled);
        Assert.False(GameHost.Get<Canvas>("Canvas").enabled);
        GameHost.Click(O + "Back_Btn");
        Assert.False(GameHost.Get<Canvas>("Option_Canvas").enabled);
        Assert.True(GameHost.Get<Canvas>("Canvas").enabled);

        GameHost.Click("Canvas/Credit_Btn");
        Assert.True(GameHost.Find("CreditCanvas").activeSelf);
        // While the credits show, the main camera object is switched off and Camera.main resolves
        // to the credit camera.
        Assert.False(GameHost.Find("Main Camera").activeSelf);
        Assert.Equal("Credit Camera", Camera.main.name);
        GameHost.Key(KeyCode.T);
        Assert.False(GameHost.Find("CreditCanvas").activeSelf);
        Assert.True(GameHost.Find("Main Camera").activeSelf);
        GameHost.Click("Canvas/Credit_Btn");
        GameHost.Click("CreditCanvas/Back_Btn");
        Assert.True(GameHost.Find("Main Camera").activeSelf);

        GameHost.Key(KeyCode.P);
        Assert.True(GameHost.Get<Canvas>("Shortcut_Canvas").enabled);
        // The shortcut page pauses the game by setting the time scale to 0, and closing it sets
        // the scale back to 1.
        Assert.Equal(0f, Time.timeScale);
        GameHost.Key(KeyCode.P);
        Assert.False(GameHost.Get<Canvas>("Shortcut_Canvas").enabled);
        Assert.Equal(1f, Time.timeScale);

        GameHost.Key(KeyCode.C);
        // Single also proves that exactly one screenshot was written, because each test starts
        // fresh with an empty folder.
        var shot = Directory.GetFiles("YOUR_RECORD/ScreenShot", "*.png").Single();
        var png = File.ReadAllBytes(shot);
        // A PNG file has an 8-byte signature, then the IHDR length and type, so the width is the
        // big-endian integer in bytes 16 to 19.
        Assert.Equal(Screen.width, png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19]);

        // Reset to defaults: the current player's settings go back.
        GameHost.Key(KeyCode.O);
        GameHost.Click(General + "DwellTime_Up");
        GameHost.Click(General + "Black_btn");
        // One step up from the default 1.0 gives 1.1, and the player's row is rewritten at once
        // without any save button.
        Assert.Equal("1.1", PlayerRow("Guest")[2]);
        GameHost.Click(O + "Default_Btn");
        // Answering No leaves the black background chosen above, which is number 1.
        GameHost.Click(O + "Default_Dialog/No_Btn");
        Assert.Equal(1, Option_Manager.Back_Ground_num);
        GameHost.Click(O + "Default_Btn");
        GameHost.Click(O + "Default_Dialog/Yes_Btn");
        // The reset is checked only after 0.6 s, because the asserts below run after that wait.
        GameHost.Wait(0.6f);
        Assert.Equal(1.0f, Option_Manager.See_time);
        Assert.Equal(0, Option_Manager.Back_Ground_num);
        Assert.Equal(new[] { "0", "0", "1.0" }, PlayerRow("Guest").Take(3));

        // A question field with the focus holds the keys back; once it loses the focus they work.
        GameHost.Click(O + "Num_4");
        Assert.True(GameHost.Get<Canvas>("ImageSelectCanvas").enabled);
        // While the question field has the focus, the P key must not open the shortcut page. After
        // Submit takes the focus away, P works again.
        GameHost.Focus(TitleScene.Pages + "/4PanelCanvas/Dropdown_Parent/Stage1/Question1");
        GameHost.Key(KeyCode.P);
        Assert.False(GameHost.Get<Canvas>("Shortcut_Canvas").enabled);
        GameHost.Type("Which is red?");
        GameHost.Submit();
        GameHost.Frames(2);
        GameHost.Key(KeyCode.P);
        Assert.True(GameHost.Get<Canvas>("Shortcut_Canvas").enabled);
        GameHost.Key(KeyCode.P);
        GameHost.Click("ImageSelectCanvas/Back_Option_Btn");
        GameHost.Click(O + "Back_Btn");
        GameHost.Key(KeyCode.O);
        Assert.True(GameHost.Get<Canvas>("Option_Canvas").enabled);
        GameHost.Click(O + "Back_Btn");

        GameHost.Key(KeyCode.E);
        // The quit is delayed: right after E no quit has been requested, and 0.6 s later one has.
        Assert.False(Engine.QuitRequested);
        GameHost.Wait(0.6f);
        Assert.True(Engine.QuitRequested);

        // Escape quits even with the options open.
        Play.Again(() =>
        {
            G.StartAccepted();
            GameHost.Key(KeyCode.O);
            GameHost.Key(KeyCode.Escape);
            GameHost.Wait(0.6f);
            Assert.True(Engine.QuitRequested);
        });
    });

    [Fact]
    public void J8_Player_profiles_are_created_loaded_and_kept() => Play.Run(() =>
    {
        G.StartAccepted();
        var players = new[] { "Guest", "01_MOMOTARO", "02_URASHIMATARO", "03_ISSUNBOUSHI", "04_KINTARO", "05_KAGUYAHIME", "06_OTOHIME", "07_HIKOBOSHI", "08_ORIHIME", "09_GONGITUNE", "10_JUGEMU" };
        // A fresh start creates all eleven profiles with the same ten default columns, including
        // the respawn time 5.5.
        foreach (var p in players) Assert.Equal(new[] { "0", "0", "1.0", "true", "true", "Default", "True", "True", "False", "5.5" }, PlayerRow(p));

        GameHost.Key(KeyCode.O);
        GameHost.Select(O + "Player_Dropdown", 2);
        Assert.Equal("02_URASHIMATARO", UseImageSelectManager.PlayerName);
        Assert.Equal("Player :02.URASHIMATARO", GameHost.Get<TMP_Text>(O + "Player_Text").text);
        GameHost.Click(General + "White_btn");
        GameHost.Click(General + "DwellTime_Up");
        // White is background 2. Only the chosen player's row changes, and the Guest row below
        // still holds 0.
        Assert.Equal(new[] { "2", "0", "1.1" }, PlayerRow("02_URASHIMATARO").Take(3));
        Assert.Equal("0", PlayerRow("Guest")[0]);

        GameHost.Select(O + "Player_Dropdown", 0);
        Assert.Equal(0, Option_Manager.Back_Ground_num);
        Assert.Equal(1.0f, GameHost.Get<Slider>(General + "DwellTime_Slider").value);
        GameHost.Select(O + "Player_Dropdown", 2);
        Assert.Equal(2, Option_Manager.Back_Ground_num);
        Assert.Equal(1.1f, GameHost.Get<Slider>(General + "DwellTime_Slider").value, 3);

        // An older file with five columns loads, the missing settings taking their defaults.
        File.WriteAllText("YOUR_RESOURCES/Settings/03_ISSUNBOUSHI/03_ISSUNBOUSHI_SaveData.inf", "Background,Guns,DwellTime,BGM,LockonSE\n3,1,2.5,false,true\n");
        // The respawn time is set to 8 first, so the 5.5 seen after loading can only come from the
        // default filling the missing column.
        StaticVariableField.RespawnTime_flo = 8f;
        GameHost.Select(O + "Player_Dropdown", 3);
        Assert.Equal(3, Option_Manager.Back_Ground_num);
        Assert.Equal(1, Option_Manager.Gun_Se);
        Assert.Equal(2.5f, Option_Manager.See_time);
        Assert.False(BGMBtn.BGMPlay);
        Assert.Equal(5.5f, StaticVariableField.RespawnTime_flo);
        GameHost.Select(O + "Player_Dropdown", 2);

        // Saved where the culture writes a decimal comma, the row keeps its columns and reads back.
        var culture = System.Globalization.CultureInfo.CurrentCulture;
        // This copy of the invariant culture writes a decimal comma. If a float were written with
        // it, the comma-separated row would gain an extra column and the value would be split in
        // two.
        var comma = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.InvariantCulture.Clone();
        comma.NumberFormat.NumberDecimalSeparator = ",";
        System.Globalization.CultureInfo.CurrentCulture = comma;
        try
        {
            GameHost.Click(General + "DwellTime_Up");
            var row = PlayerRow("02_URASHIMATARO");
            // Both floats still come out with a point (1.1 + 0.1 = 1.2), the row stays at 10
            // columns, and reloading the player reads 1.2 back.
            Assert.Equal(new[] { "1.2", "5.5" }, new[] { row[2], row[9] });
            Assert.Equal(10, row.Length);
            GameHost.Select(O + "Player_Dropdown", 0);
            GameHost.Select(O + "Player_Dropdown", 2);
            Assert.Equal(1.2f, Option_Manager.See_time, 3);
        }
        finally { System.Globalization.CultureInfo.CurrentCulture = culture; }

        Play.Again(() =>
        {
            G.StartAccepted();
            // After a restart the dropdown, the player name and that player's background all come
            // back as player 2.
            Assert.Equal(2, GameHost.Get<TMP_Dropdown>(O + "Player_Dropdown").value);
            Assert.Equal("02_URASHIMATARO", UseImageSelectManager.PlayerName);
            Assert.Equal(2, Option_Manager.Back_Ground_num);
        });
    });

    [Fact]
    public void J9_Dwell_time_moves_in_steps_within_its_limits() => Play.Run(() =>
    {
        G.StartAccepted();
        GameHost.Key(KeyCode.O);
        var slider = GameHost.Get<Slider>(General + "DwellTime_Slider");
        for (int i = 0; i < 3; i++) GameHost.Click(General + "DwellTime_Up");
        // The dwell time moves 0.1 per click: 1.0 plus three clicks is 1.3. It is saved to the
        // slider, the label, the Setting_st key and the row.
        Assert.Equal(1.3f, Option_Manager.See_time, 4);
        Assert.Equal(1.3f, slider.value, 4);
        Assert.Equal("1.3s", GameHost.Get<Text>(General + "DwellTime_Text").text);
        Assert.Equal(1.3f, SaveGame.Load<float>("Setting_st"), 4);
        Assert.Equal("1.3", PlayerRow("Guest")[2]);

        // Every step can be chosen with the slider; it snaps down to the step.
        foreach (var v in new[] { 1.3f, 2.1f, 0.7f })
        {
            GameHost.Slide(General + "DwellTime_Slider", v);
            Assert.Equal(v, Option_Manager.See_time, 4);
        }
        // Slider values snap down to the 0.1 step: 2.57 becomes 2.5, and 2.5 is also the value
        // saved.
        GameHost.Slide(General + "DwellTime_Slider", 2.57f);
        Assert.Equal(2.5f, Option_Manager.See_time, 4);
        Assert.Equal("2.5", PlayerRow("Guest")[2]);

        // At the lower limit the minus button changes nothing.
        GameHost.Slide(General + "DwellTime_Slider", 0.2f);
        // 0.2 is the lowest value, so the minus button leaves it at 0.2.
        GameHost.Click(General + "DwellTime_Down");
        Assert.Equal(0.2f, Option_Manager.See_time, 4);

        // The arrow keys on the dwell-time page.
        GameHost.Click(General + "See_Time_Btn");
        Assert.True(GameHost.Get<Canvas>("See_Time_Canvas").enabled);
        // On the dwell-time page each right arrow adds a step and each left arrow removes one: 0.2
        // → 0.3 → 0.4, then back to 0.3.
        GameHost.Key(KeyCode.RightArrow);
        GameHost.Key(KeyCode.RightArrow);
        Assert.Equal(0.4f, Option_Manager.See_time, 4);
        GameHost.Key(KeyCode.LeftArrow);
        Assert.Equal(0.3f, Option_Manager.See_time, 4);
        Assert.Equal(0.3f, SaveGame.Load<float>("Setting_st"), 4);
        // Its buttons choose a time and mark it.
        GameHost.Click("See_Time_Canvas/See_Time_txt/See_Time_1.6f");
        Assert.Equal(1.6f, Option_Manager.See_time, 4);
        // The chosen time's button is marked by turning it mid grey.
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f), GameHost.Get<Image>("See_Time_Canvas/See_Time_txt/See_Time_1.6f").color);

        // The round's gaze judge takes the dwell time, and the in-game arrows move it on.
        GameHost.Key(KeyCode.S);
        Assert.True(G.Until(() => SceneManager.GetActiveScene().name == "second"));
        GameHost.Frames(2);
        // In the round the gaze judge's eye_time starts at the saved 1.6. The up arrow raises it
        // to 1.7 and saves that too.
        Assert.Equal(1.6f, Mouse_on_judge.eye_time, 4);
        GameHost.Key(KeyCode.UpArrow);
        Assert.Equal(1.7f, Mouse_on_judge.eye_time, 4);
        Assert.Equal(1.7f, SaveGame.Load<float>("Setting_st"), 4);
    });

    [Fact]
    public void J10_J11_J12_Shot_sound_lock_on_sound_and_background_are_kept() => Play.Run(() =>
    {
        G.StartAccepted();
        GameHost.Key(KeyCode.O);
        var gun = GameHost.Get<Image>(General + "Gun_Image");
        // Each row is button, gun sound number, ball type and gun sprite. The ball type does not
        // equal the sound number: sounds 1, 2 and 3 map to balls 3, 4 and 5, and the default sound
        // 0 maps to ball 0.
        foreach (var (button, se, ball, sprite) in new[] { ("Sound_shootgun_btn", 1, 3, "Gun_ShootGun"), ("Sound_Pon_btn", 2, 4, "Gun_Pon"), ("None_btn", 3, 5, "Gun_None"), ("Sound_Default_btn", 0, 0, "Gun_Default") })
        {
            GameHost.Click(General + button);
            Assert.Equal(se, Gun_SE_Select.Gun_SE_Num);
            Assert.Equal(ball, shateki_manege.Ball_type);
            Assert.Equal(sprite, gun.sprite.name);
            Assert.Equal(se.ToString(), PlayerRow("Guest")[1]);
        }
        // The shoot gun is chosen last, so the restart below can check that it was kept.
        GameHost.Click(General + "Sound_shootgun_btn");

        Assert.True(LockOnSE_Btn.LockOnSE_play);
        GameHost.Click(General + "LockOnSE_Btn");
        Assert.False(LockOnSE_Btn.LockOnSE_play);
        // Turning the lock-on sound off writes the text False into column 4.
        Assert.Equal("False", PlayerRow("Guest")[4]);

        GameHost.Click(General + "Black_btn");
        Assert.Equal(1, Option_Manager.Back_Ground_num);
        GameHost.Click(General + "Gray_btn");
        Assert.Equal(3, Option_Manager.Back_Ground_num);
        // The background is stored twice, under the Setting_bgn key and in column 0 of the
        // player's row. Both must hold 3.
        Assert.Equal(3, SaveGame.Load<int>("Setting_bgn"));
        Assert.Equal("3", PlayerRow("Guest")[0]);

        Play.Again(() =>
        {
            G.StartAccepted();
            Assert.Equal(1, Option_Manager.Gun_Se);
            Assert.Equal(3, shateki_manege.Ball_type);
            Assert.False(LockOnSE_Btn.LockOnSE_play);
            Assert.Equal(3, Option_Manager.Back_Ground_num);
            GameHost.Key(KeyCode.S);
            Assert.True(G.Until(() => SceneManager.GetActiveScene().name == "second"));
            GameHost.Frames(2);
            // With the gray background the stall model is hidden and the background canvas shows
            // the Back_Gray sprite.
            Assert.False(GameHost.Find("Yatai").activeSelf);
            Assert.Equal("Back_Gray", GameHost.Get<Image>("BackGround_Canvas/BackGround/Image").sprite.name);
            Assert.True(GameHost.Find("BackGround_Canvas/BackGround").activeSelf);
            // The shoot gun takes the gun's place and fires bubbles where the gaze dwells.
            Assert.False(GameHost.Find("SAR").activeSelf);
            GameHost.Key(KeyCode.X);
            Assert.True(G.Until(() => StaticVariableField.GazeEnabled_bool));
            Assert.Equal("Bubble(Clone)", G.Shoot(GameObject.Find("Targets/Target (0)")).name);
        });
    });

    /// <summary>An MP3 file of silence: MPEG-1 layer III frames (128 kbit/s, 44.1 kHz, stereo) with empty data.</summary>
    static void WriteSilentMp3(string path, int frames)
    {
        // Each frame is a 4-byte header followed by zero bytes. At 128 kbit/s and 44.1 kHz a layer
        // III frame is 144 × 128000 / 44100 ≈ 417.96 bytes, written here as 417.
        using var f = File.Create(path);
        for (int i = 0; i < frames; i++)
        {
            var frame = new byte[417];
            frame[0] = 0xFF; frame[1] = 0xFB; frame[2] = 0x90; frame[3] = 0x00;
            f.Write(frame);
        }
    }

    static void WriteWav(string path, float seconds)
    {
        // The file is 22050 Hz, mono, 16-bit, so the byte rate is 44100 and each sample takes 2
        // bytes. The RIFF size is 36 plus the data length.
        int samples = (int)(22050 * seconds);
        using var w = new BinaryWriter(File.Create(path));
        w.Write("RIFF".ToCharArray()); w.Write(36 + samples * 2); w.Write("WAVEfmt ".ToCharArray());
        w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(22050); w.Write(44100); w.Write((short)2); w.Write((short)16);
        w.Write("data".ToCharArray()); w.Write(samples * 2); w.Write(new byte[samples * 2]);
    }

    [Fact]
    public void J13_BGM_files_are_imported_chosen_and_played() => Play.Run(() =>
    {
        Directory.CreateDirectory("YOUR_RESOURCES/BGM");
        WriteSilentMp3("YOUR_RESOURCES/BGM/Forest.mp3", 100);
        WriteWav("YOUR_RESOURCES/BGM/Beach.wav", 3f);
        // A text file in the BGM folder must not appear in the song list.
        File.WriteAllText("YOUR_RESOURCES/BGM/notes.txt", "not a song");
        G.StartAccepted();
        GameHost.Frames(10);
        // The built-in song comes first, and only the two audio files are listed: the text file is
        // skipped.
        Assert.Equal(new[] { "EyeMoT_DefaultBGM", "Beach", "Forest" }, Option_Manager.Create_wavFileName_list);
        Assert.Equal(3f, Option_Manager.playerBGM_clip_list[1].length, 2);
        // An MP3 layer III frame holds 1152 samples, so 100 frames at 44.1 kHz last 100 × 1152 /
        // 44100 ≈ 2.61 s.
        Assert.Equal(100 * 1152 / 44100f, Option_Manager.playerBGM_clip_list[2].length, 1);
        // The MP3 is converted into a WAV next to it and the MP3 is removed. In the standard WAV
        // header, byte 22 holds the channel count (1) and byte 24 the sample rate (44100).
        var wav = File.ReadAllBytes("YOUR_RESOURCES/BGM/Forest.wav");
        Assert.Equal(44100, BitConverter.ToInt32(wav, 24));
        Assert.Equal(1, BitConverter.ToInt16(wav, 22));
        Assert.False(File.Exists("YOUR_RESOURCES/BGM/Forest.mp3"));

        // Per player: the option's list, saved in the player's file.
        GameHost.Key(KeyCode.O);
        GameHost.Select(General + "BGM_Dropdown", 2);
        Assert.Equal(2, Option_Manager.PlayBGMNum_int);
        // The per-player BGM is saved by name in column 5, not by its index in the list.
        Assert.Equal("Forest", PlayerRow("Guest")[5]);

        // Per scene: the entry for the picture round.
        var entry = GameHost.Find(General + "BGM_Entries").GetComponentsInChildren<TMP_Dropdown>()[2];
        // Each scene has its own dropdown, and the third one is for the picture round. Its first
        // option is spelt Defalt_BGM, and its choice is saved under a key ending in that scene's
        // name.
        Assert.Equal(new[] { "Defalt_BGM", "Beach", "Forest" }, entry.options.Select(o => o.text));
        entry.value = 1;
        GameHost.Frames(2);
        Assert.Equal("Beach", SaveGame.Load<string>("bgm_name_dataYour Images"));
        // Picking an entry starts a preview, and leaving the options stops it and brings back the
        // title music.
        Assert.True(GameHost.Get<AudioSource>("Preview_BGM").isPlaying);
        GameHost.Click(O + "Back_Btn");
        Assert.False(GameHost.Get<AudioSource>("Preview_BGM").isPlaying);
        Assert.True(GameHost.Get<AudioSource>("Title_BGM").isPlaying);

        GameHost.Hover("Canvas/Normal_Button", 3.1f);
        GameHost.Frames(2);
        var bgm = GameHost.Get<AudioSource>("playbgm");
        Assert.Equal("Forest", bgm.clip.name);
        Assert.True(bgm.isPlaying);
        // The round plays the player's song (Forest), while the scene entry returned by
        // SetAudioClip(2) is still Beach.
        Assert.Equal("Beach", Selected_BGM.SetAudioClip(2).name);

        // BGM off silences the title and the round.
        GameHost.Key(KeyCode.T);
        Assert.True(G.Until(() => SceneManager.GetActiveScene().name == "TitleScene"));
        GameHost.Frames(2);
        GameHost.Key(KeyCode.O);
        // BGM off stops the title music at once, and the round's player then does not start.
        GameHost.Click(General + "BGM_Btn");
        GameHost.Frames(1);
        Assert.False(GameHost.Get<AudioSource>("Title_BGM").isPlaying);
        GameHost.Click(O + "Back_Btn");
        GameHost.Hover("Canvas/Normal_Button", 3.1f);
        GameHost.Frames(2);
        Assert.False(GameHost.Get<AudioSource>("playbgm").isPlaying);

        Play.Again(() =>
        {
            G.StartAccepted();
            GameHost.Frames(10);
            // After a restart both choices come back: the player's caption Forest and the scene
            // entry at index 1.
            Assert.Equal("Forest", GameHost.Get<TMP_Dropdown>(General + "BGM_Dropdown").captionText.text);
            Assert.Equal(1, GameHost.Find(General + "BGM_Entries").GetComponentsInChildren<TMP_Dropdown>()[2].value);
        });
    });

    [Fact]
    public void J14_Volume_and_mute_set_the_mixer_and_are_kept() => Play.Run(() =>
    {
        G.StartAccepted();
        GameHost.Frames(5);
        GameHost.Click("Canvas/AudioSetting_Btn");
        const string bgm = "AudioSetting_Canvas/Base_Panel/BGM_Panel/";
        const string se = "AudioSetting_Canvas/Base_Panel/SE_Panel/";
        // The volume slider starts at 100 and moves 10 per click (the SE Up click stays at 100).
        // The mixer level is sqrt(v/100) × 80 − 80: for 90 this is 0.9487 × 80 − 80 ≈ −4.1 dB.
        GameHost.Click(bgm + "Down_Btn");
        Assert.Equal(90f, GameHost.Get<Slider>(bgm + "Slider").value);
        Assert.Equal(Mathf.Sqrt(0.9f) * 80 - 80, Db("BGM"), 3);
        Assert.Equal("90", GameHost.Get<TMP_Text>(bgm + "Value_Text").text);
        GameHost.Click(se + "Up_Btn");
        Assert.Equal(100f, GameHost.Get<Slider>(se + "Slider").value);
        GameHost.Slide(se + "Slider", 25);
        // For a value of 25: sqrt(0.25) = 0.5, and 0.5 × 80 − 80 = −40 dB.
        Assert.Equal(-40f, Db("SE"), 3);

        // The mute button steps: BGM muted, SE muted, both, none.
        var mute = GameHost.Get<Image>("Canvas/Mute_Btn");
        // The mute button cycles through BGM muted, SE muted and both muted, and each step sets
        // the mixer to −80 dB. The first step leaves SE at −40. The second step puts BGM back at
        // −4.1 dB and mutes SE.
        GameHost.Click("Canvas/Mute_Btn");
        GameHost.Frames(3);
        Assert.Equal(-80f, Db("BGM"), 3);
        Assert.Equal(-40f, Db("SE"), 3);
        Assert.Equal("Mute_BGM", mute.sprite.name);
        GameHost.Click("Canvas/Mute_Btn");
        GameHost.Frames(3);
        Assert.Equal(Mathf.Sqrt(0.9f) * 80 - 80, Db("BGM"), 3);
        Assert.Equal(-80f, Db("SE"), 3);
        GameHost.Click("Canvas/Mute_Btn");
        GameHost.Frames(3);
        Assert.Equal(-80f, Db("BGM"), 3);
        Assert.Equal("Mute_Both", mute.sprite.name);

        Play.Again(() =>
        {
            G.StartAccepted();
            GameHost.Frames(10);
            // Mute state 3 is restored after a restart and shows as a BGM slider of 0. One more
            // click ends the mute and brings back the saved 90 and 25, with SE at −40 dB.
            Assert.Equal(0f, GameHost.Get<Slider>(bgm + "Slider").value);
            Assert.Equal(3, AudioSetting_Canvas.num_static);
            Assert.Equal("Mute_Both", GameHost.Get<Image>("Canvas/Mute_Btn").sprite.name);
            GameHost.Click("Canvas/Mute_Btn");
            GameHost.Frames(3);
            Assert.Equal(90f, GameHost.Get<Slider>(bgm + "Slider").value);
            Assert.Equal(25f, GameHost.Get<Slider>(se + "Slider").value);
            Assert.Equal(-40f, Db("SE"), 3);
        });
    });

    [Fact]
    public void J15_Display_and_flow_options() => Play.Run(() =>
    {
        G.StartAccepted();
        GameHost.Frames(20);
        OpenTab("Display");
        // Next-stage arrow: after a reset one click still toggles once.
        GameHost.Click(Display + "NextStageEnableBtn");
        Assert.False(StaticVariableField.NextStageBtn_Enable_Flag);
        GameHost.Click(O + "Default_Btn");
        GameHost.Click(O + "Default_Dialog/Yes_Btn");
        GameHost.Wait(1.2f);
        Assert.True(StaticVariableField.NextStageBtn_Enable_Flag);
        GameHost.Click(Display + "NextStageEnableBtn");
        Assert.False(StaticVariableField.NextStageBtn_Enable_Flag);
        GameHost.Click(Display + "NextStageDwellBtn");
        Assert.False(StaticVariableField.NextStageBtn_Dwell_Flag);
        // Passing true as the default means a false result can only come from a value that was
        // saved under the player's key.
        Assert.False(SaveGame.Load<bool>("NextStageDwellBtnGuest", true));

        GameHost.Click(Display + "StatusBtn");
        GameHost.Click(Display + "IconBtn");
        Assert.False(StaticVariableField.StatusEnabled);
        Assert.False(StaticVariableField.IconEnabled);
        // Status and icons go into columns 6 and 7 as False.
        Assert.Equal(new[] { "False", "False" }, PlayerRow("Guest").Skip(6).Take(2));

        // Respawn: on, and its time steps past 2.0 s.
        GameHost.Click(Display + "RespawnBtn");
        Assert.True(StaticVariableField.RespawnEnabled);
        // 1.9 plus two 0.1 steps gives 2.1, so the step size stays the same past 2.0. The value is
        // saved to the label and to columns 8 and 9.
        GameHost.Slide(Display + "RespawnTime_Slider", 1.9f);
        GameHost.Click(Display + "RespawnTime_Up");
        GameHost.Click(Display + "RespawnTime_Up");
        Assert.Equal(2.1f, StaticVariableField.RespawnTime_flo, 3);
        Assert.Equal("2.1s", GameHost.Get<Text>(Display + "Respawn_Count").text);
        Assert.Equal("True", PlayerRow("Guest")[8]);
        Assert.Equal(2.1f, float.Parse(PlayerRow("Guest")[9]), 3);

        // Replay and its length, 3 to 180 s.
        GameHost.Click(Display + "PlaybackBtn");
        Assert.True(StaticVariableField.PlaybackEnabled);
        Assert.True(SaveGame.Load<bool>("PbB"));
        GameHost.Click(Display + "Playback_Up");
        // The replay length moves in coarse steps on its buttons. The slider snaps down to whole
        // seconds (4.6 → 4), and 3 s is the lower limit, so two downs from 4 leave it at 3.
        Assert.Equal(40f, Option_Manager.Playback_time);
        GameHost.Slide(Display + "Playback_Slider", 4.6f);
        Assert.Equal(4f, Option_Manager.Playback_time);
        GameHost.Click(Display + "Playback_Down");
        GameHost.Click(Display + "Playback_Down");
        Assert.Equal(3f, Option_Manager.Playback_time);
        Assert.Equal(3f, SaveGame.Load<float>("Setting_pt"));

        // Assessment is kept per player.
        GameHost.Click(Display + "Assessment_Btn");
        Assert.True(AssessmentMode.Assessment);
        // Assessment belongs to the player: player 1 shows it off, and going back to player 0
        // shows it on again.
        GameHost.Select(O + "Player_Dropdown", 1);
        Assert.False(AssessmentMode.Assessment);
        GameHost.Select(O + "Player_Dropdown", 0);
        Assert.True(AssessmentMode.Assessment);

        GameHost.Click(Display + "Thumbnail_4_Btn");
        Assert.True(SaveGame.Load<bool>("thumbnail_4"));
        // With false as the default, this shows the 9-panel thumbnail key is unset or false after
        // only the 4-panel one was chosen.
        Assert.False(SaveGame.Load<bool>("thumbnail_9", false));
        GameHost.Click(Display + "Switch_Toggle");
        Assert.True(shateki_manege.SwitchMode);
        GameHost.Click(Display + "CheckBox_External");
        // The external tracker clears Is_SelectBlock and moves the check mark from the mouse box
        // to the external box.
        Assert.False(shateki_manege.Is_SelectBlock);
        Assert.True(GameHost.Get<Image>(Display + "CheckBox_External/Check").enabled);
        Assert.False(GameHost.Get<Image>(Display + "CheckBox_EyeMoTMouse/Check").enabled);
        GameHost.Click(Display + "XAxisBtn");
        Assert.True(XAxisBtn.XAxisMode);

        // Number of panels: the preview follows, and the layout's picture page opens.
        GameHost.Click(O + "Num_3");
        Assert.Equal(3, Option_Manager.Panel_num);
        Assert.Equal(3, SaveGame.Load<int>("Setting_pn"));
        // Choosing a layout sets Panel_num and Setting_pn, and opens that layout's picture page,
        // which has to be closed with its back button.
        Assert.True(GameHost.Get<Canvas>(TitleScene.Pages + "/3PanelCanvas").enabled);
        GameHost.Click("ImageSelectCanvas/Back_Option_Btn");
        GameHost.Click(O + "Num_9");
        GameHost.Frames(1);
        Assert.Equal("Panels_9", GameHost.Get<Image>(O + "PanelMode_Image").sprite.name);

        Play.Again(() =>
        {
            G.StartAccepted();
            GameHost.Frames(20);
            Assert.False(StaticVariableField.StatusEnabled);
            Assert.Equal(2.1f, StaticVariableField.RespawnTime_flo, 3);
            Assert.True(StaticVariableField.PlaybackEnabled);
            Assert.False(StaticVariableField.NextStageBtn_Enable_Flag);
            Assert.True(AssessmentMode.Assessment);
            Assert.True(XAxisBtn.XAxisMode);
            Assert.False(shateki_manege.Is_SelectBlock);
            Assert.Equal(1, Option_Manager.Panel_num);
        });
    });

    [Fact]
    public void J16_Gaze_trace_settings_are_kept_and_lines_follow_the_pointer() => Play.Run(() =>
    {
        G.StartAccepted();
        GameHost.Frames(20);
        // The trace setting lives in the general XML, not in the player's row, and starts as
        // false.
        Assert.Equal("false", Setting("GazeTraceEnable").ToLower());
        OpenTab("Gaze");
        GameHost.Click(Gaze + "GazeTrace_Btn");
        Assert.True(StaticVariableField.GazeTrace_Flag);
        // Its list shows each colour's swatch.
        GameHost.Click(Gaze + "GazeTrace_Color_Dropdown");
        // The open list shows a coloured swatch on each item. Item 2 is yellow, and index 4 sets
        // the trace colour to green.
        Assert.Equal(new Color(1, 1, 0), GameHost.Get<Image>(Gaze + "GazeTrace_Color_Dropdown/Dropdown List/Item 2: Yellow/Item Color").color);
        GameHost.Select(Gaze + "GazeTrace_Color_Dropdown", 4);
        Assert.Equal(new Color(0, 1, 0), StaticVariableField.GazeTrace_Color);
        GameHost.Click(Gaze + "GazeTrace_Time_Down");
        GameHost.Click(Gaze + "GazeTrace_Time_Down");
        GameHost.Click(Gaze + "GazeTrace_Time_Down");
        // Three clicks down lower the trace time to 1 s. One click up raises the width to 6.
        Assert.Equal(1f, StaticVariableField.GazeTrace_Time);
        GameHost.Click(Gaze + "GazeTrace_Width_Up");
        Assert.Equal(6f, StaticVariableField.GazeTrace_Width);
        // The XML holds all four values, with the colour stored as its dropdown index 4.
        Assert.Equal(new[] { "True", "1", "6", "4" }, new[] { "GazeTraceEnable", "GazeTraceTime", "GazeTraceWidth", "GazeTraceColor" }.Select(Setting));

        // With the trace on, the pointer's path is drawn as segments that go after the set time.
        GameHost.Click(O + "Back_Btn");
        GameHost.Wait(0.8f);
        var lines = GameHost.Find("GazeLine_Canvas").transform;
        for (int i = 0; i < 10; i++) { GameHost.Mouse(300 + 50 * i, 400 + 20 * i); GameHost.Frames(1); }
        // Each frame the pointer moves 50 px across and 20 px down, about 54 px, so a segment
        // wider than 40 px is one drawn from a pointer step and not a leftover.
        var first = Enumerable.Range(0, lines.childCount).Select(lines.GetChild).Where(s => s.GetComponent<RectTransform>().sizeDelta.x > 40).ToList();
        Assert.NotEmpty(first);
        // The segment's height is the width setting (6) and its colour is the chosen green.
        Assert.Equal(6f, first[0].GetComponent<RectTransform>().sizeDelta.y);
        Assert.Equal(new Color(0, 1, 0), GameHost.Get<Image>("GazeLine_Canvas/" + first[0].name).color);
        GameHost.Wait(2f);
        // After 2 s, longer than the 1 s trace time, every segment has been destroyed. Unity's ==
        // null is true for a destroyed object.
        Assert.All(first, s => Assert.True(s == null));

        Play.Again(() =>
        {
            G.StartAccepted();
            GameHost.Frames(20);
            Assert.True(StaticVariableField.GazeTrace_Flag);
            Assert.Equal(1f, GameHost.Get<Slider>(Gaze + "GazeTrace_Time_Slider").value);
            Assert.Equal(6f, GameHost.Get<Slider>(Gaze + "GazeTrace_Width_Slider").value);
            Assert.Equal(4, GameHost.Get<TMP_Dropdown>(Gaze + "GazeTrace_Color_Dropdown").value);
        });
    });

    [Fact]
    public void J17_Live_gaze_cursor_follows_the_helper_and_is_kept() => Play.Run(() =>
    {
        File.WriteAllText("gaze.txt", "500 300\n900 100\n");
        // The helper reads pointer positions from the file named by this variable, and the cursor
        // ends at the file's last point.
        Environment.SetEnvironmentVariable("EYEMOT_GAZE_FILE", Path.GetFullPath("gaze.txt"));
        try
        {
            G.StartAccepted();
            GameHost.Frames(20);
            var view = GameHost.Get<Canvas>("Gaze_Display/GazeView_Canvas");
            Assert.False(view.enabled);
            OpenTab("Gaze");
            GameHost.Key(KeyCode.Z);
            Assert.True(view.enabled);
            Assert.Equal("True", Setting("GazeView"));
            var icon = GameHost.Find("Gaze_Display/GazeView_Canvas/Move_Icon").transform;
            // The icon reaches x 900 and y Screen.height − 100, so the file's y is counted down
            // from the top of the screen.
            Assert.True(G.Until(() => icon.position.x == 900 && icon.position.y == Screen.height - 100));

            GameHost.Click(Gaze + "Icon_Large_Btn");
            Assert.Equal("Circle_Large", icon.GetComponent<Image>().sprite.name);
            // The large icon uses the Circle_Large sprite at a width of 130.
            Assert.Equal(130f, ((RectTransform)icon).sizeDelta.x);
            GameHost.Key(KeyCode.Z);
            Assert.False(view.enabled);
            Assert.Equal("OFF", GameHost.Get<TMP_Text>(Gaze + "GazeView_Text").text);
            // The switch slider does the same as the Z key: 1 shows the cursor and 0 hides it. The
            // image number saved in the XML follows the size button that was chosen.
            GameHost.Slide(Gaze + "GazeView_Switch", 1);
            Assert.True(view.enabled);
            Assert.Equal("1", Setting("GazeViewImageNumber"));
            GameHost.Click(Gaze + "Icon_Small_Btn");
            GameHost.Slide(Gaze + "GazeView_Switch", 0);
            Assert.Equal("0", Setting("GazeViewImageNumber"));
            GameHost.Slide(Gaze + "GazeView_Switch", 1);

            // The cursor is kept across scenes.
            GameHost.Click(O + "Back_Btn");
            GameHost.Key(KeyCode.S);
            Assert.True(G.Until(() => SceneManager.GetActiveScene().name == "second"));
            Assert.True(GameHost.Get<Canvas>("Gaze_Display/GazeView_Canvas").enabled);
            GameHost.Key(KeyCode.Z);
            Assert.False(GameHost.Get<Canvas>("Gaze_Display/GazeView_Canvas").enabled);
        }
        finally { Environment.SetEnvironmentVariable("EYEMOT_GAZE_FILE", null); }

        Play.Again(() =>
        {
            G.StartAccepted();
            GameHost.Frames(5);
            // The cursor was hidden last, in the second scene, so it starts hidden after a
            // restart, and the small icon chosen earlier is kept.
            Assert.False(GameHost.Get<Canvas>("Gaze_Display/GazeView_Canvas").enabled);
            Assert.Equal("Circle_Small", GameHost.Get<Image>("Gaze_Display/GazeView_Canvas/Move_Icon").sprite.name);
        });
    });
}
