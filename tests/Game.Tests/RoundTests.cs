// A round with your pictures (Panel_Mode in scene "second"): panels, shots, sets, videos, cameras, leaving.
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Plays rounds of the picture-panel mode and checks scene objects and the game's static fields
/// after each step. Each fact first writes resource files and stage rows with the G calls, then
/// goes into a round by a panel-count button name, sometimes after options are changed. It then
/// drives the round through the host's shots, collisions, hovers, keys, frames and waits, in an
/// order whose timing the assertions depend on. Panels are found by their numbered names or by tag.
/// A panel counts as dropped only after its collision with the floor is played. Device environment
/// variables are set around a fact and cleared in finally blocks, and Play.Again starts the game
/// again in the same folder for a second case.
/// </summary>
public class RoundTests
{
    /// <summary>
    /// Every option object lives under this prefix, so O + "Display_Panel/RespawnBtn" names a
    /// button on the options canvas.
    /// </summary>
    const string O = TitleScene.Options + "/";
    /// <summary>
    /// Header for four-figure stage rows: stage number, question, the file names for Fig.1 to Fig.4
    /// and four answer columns, with "@" closing the header line. A file name in the Answer.n
    /// column marks the picture of panel n−1 as right.
    /// </summary>
    const string Header4 = "Stage,Question.,Fig.1,Fig.2,Fig.3,Fig.4,Answer.1,Answer.2,Answer.3,Answer.4@\n";

    /// <summary>Four pictures in four sets, with answers and questions for the first two.</summary>
    static void FourPanels()
    {
        G.Picture("YOUR_RESOURCES/4Panels/red.png", 40, 20);
        G.Picture("YOUR_RESOURCES/4Panels/blue.png", 20, 40);
        G.Picture("YOUR_RESOURCES/4Panels/green.jpg", 30, 30);
        // Five rows give five sets. Row 1 puts red, blue, green and blue on panels 0 to 3 and
        // names red.png under Answer.1, so J21 scores panel 0 as right and panel 1 as wrong. Row 2
        // names blue.png under Answer.2. Rows 3 to 5 have no question and no answers.
        G.Stages("04Panels", Header4, "1,Which is red?,red.png,blue.png,green.jpg,blue.png,red.png,,,", "2,Which is blue?,green.jpg,blue.png,red.png,green.jpg,,blue.png,,",
            "3,,red.png,red.png,red.png,red.png,,,,", "4,,red.png,red.png,red.png,red.png,,,,", "5,,red.png,red.png,red.png,red.png,,,,");
    }

    /// <summary>
    /// Panel numbers start at 0, so a four-panel round has panels (0) to (3). Find returns null
    /// while a dropped panel has not come back yet.
    /// </summary>
    static GameObject Panel(int i) => GameObject.Find($"Target_Panel ({i})");

    /// <summary>A shot that hits, and the result shown to its end.</summary>
    static void Hit(GameObject target)
    {
        // The 2.2 s wait covers the result sign: J21 still sees it at 0.6 s and sees it gone at
        // 0.6 + 1.6 = 2.2 s.
        GameHost.Collide(G.Shoot(target), target);
        GameHost.Wait(2.2f);
    }

    /// <summary>
    /// Panels are dropped by their collision with the floor clone; Drop_Counter and respawns in J22
    /// only move after this call.
    /// </summary>
    static void Land(GameObject target) => GameHost.Collide(target, GameObject.Find("Floor(Clone)"));

    [Fact]
    public void J21_Panels_show_the_pictures_and_a_dwelt_shot_is_judged() => Play.Run(() =>
    {
        FourPanels();
        G.ToRound("Num_4");
        // Sprite names carry no file extension, and panel i shows the Fig.(i+1) column of stage
        // row 1.
        Assert.Equal(new[] { "red", "blue", "green", "blue" }, Enumerable.Range(0, 4).Select(i => GameHost.Get<Image>($"Target_Panel ({i})/Canvas/Mask/Image").sprite.name));
        // The green picture was written with 30, 30, so its texture width here is 30.
        Assert.Equal(30, GameHost.Get<Image>("Target_Panel (2)/Canvas/Mask/Image").sprite.texture.width);
        var question = GameHost.Get<TextMeshProUGUI>("Canvas/Question_Text");
        Assert.Equal("Which is red?", question.text);

        // A dwell cut short fills the gauge part way and fires nothing.
        GameHost.Hover("Target_Panel (1)", Mouse_on_judge.eye_time / 2);
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<Ballfire>());
        // After the hover ends the gauge reads 0 again, so the part-way fill is not kept.
        Assert.Equal(0f, GameHost.Get<Image>("Target_Panel (1)/Canvas/Seegauge").fillAmount);

        // The marked picture is right: its sound, the sign and the score.
        var ball = G.Shoot(Panel(0));
        Assert.Equal("Normal(Clone)", ball.name);
        GameHost.Collide(ball, Panel(0));
        GameHost.Wait(0.6f);
        var sign = GameHost.Get<Image>("Canvas/FalsehoodImage");
        Assert.True(sign.enabled);
        Assert.Equal("Correct", sign.sprite.name);
        Assert.True(GameHost.Get<AudioSource>("CorrectSE_for_Panel").isPlaying);
        Assert.Equal("Score: 1", GameHost.Get<Text>("Canvas/Score_Text").text);
        GameHost.Wait(1.6f);
        Assert.False(sign.enabled);

        // Another picture is wrong.
        GameHost.Collide(G.Shoot(Panel(1)), Panel(1));
        GameHost.Wait(0.6f);
        Assert.Equal("Incorrect", sign.sprite.name);
        Assert.True(GameHost.Get<AudioSource>("Incorrect_SE").isPlaying);
        // A wrong answer adds nothing, so the score stays at the 1 from the right shot.
        Assert.Equal("Score: 1", GameHost.Get<Text>("Canvas/Score_Text").text);

        // The question's size keys.
        GameHost.Key(KeyCode.Quote);
        // Quote sets the question box height to 140, and each Minus takes 15 off: 140 − 2 × 15 =
        // 110, shown as question size 4.
        Assert.Equal(140f, ((RectTransform)question.transform).sizeDelta.y);
        GameHost.Key(KeyCode.Minus);
        GameHost.Key(KeyCode.Minus);
        Assert.Equal(110f, ((RectTransform)question.transform).sizeDelta.y);
        Assert.Equal("Question size: 4", GameHost.Get<Text>("Canvas/Shortcut_txt").text);
        G.NoExceptions();
    });

    /// <summary>
    /// Panels carry the tag "target" until hit and "targeted" after (J28), so both tags are
    /// gathered; the component filter leaves out other tagged objects.
    /// </summary>
    static GameObject[] Panels() => GameObject.FindGameObjectsWithTag("target").Concat(GameObject.FindGameObjectsWithTag("targeted"))
        .Where(p => p.GetComponent<PanelObjectContorol>() != null).ToArray();

    /// <summary>The panels that were pushed off land on the floor.</summary>
    static int LandPushed()
    {
        // Panels being pushed off move along +z (J22's last case shows z velocity 5), so a
        // positive z velocity picks them out before each is landed.
        var pushed = Panels().Where(p => p.GetComponent<Rigidbody>().velocity.z > 0).ToList();
        pushed.ForEach(Land);
        return pushed.Count;
    }

    [Fact]
    public void J22_Sets_drop_respawn_and_follow_one_another_to_the_last() => Play.Run(() =>
    {
        FourPanels();
        G.ToRound("Num_4", () =>
        {
            // Respawn is switched on and its time set to 2 s before the round starts, so the round
            // reads these values.
            GameHost.Click(O + "Display_Panel/RespawnBtn");
            GameHost.Slide(O + "Display_Panel/RespawnTime_Slider", 2f);
        });
        // The set count of 5 comes from the five stage rows.
        Assert.Equal("SET: 1/5", GameHost.Get<Text>("Canvas/Set_txt").text);

        // With respawn on, a hit panel that lands comes back after the respawn time.
        Hit(Panel(0));
        Land(Panel(0));
        // With respawn on, a landed panel is not counted as a drop.
        Assert.Equal(0, shateki_manege.Drop_Counter);
        // The respawn is timed from the landing: nothing at 1.5 s, the clone is back by 2.1 s,
        // after the 2 s respawn time.
        GameHost.Wait(1.5f);
        Assert.Null(GameObject.Find("Target_Panel (0)(Clone)"));
        GameHost.Wait(0.6f);
        var back = GameObject.Find("Target_Panel (0)(Clone)");
        // The respawned panel comes back at this fixed position, and imageName keeps its
        // extension, so it is cut at the dot before comparing.
        Assert.Equal(new Vector3(244.54f, 4.093f, 0), back.transform.position);
        Assert.Equal("red", back.GetComponent<PanelObjectContorol>().imageName.Split('.')[0]);

        // The arrow key ends the set: the panels left are pushed off and count as they land.
        GameHost.Key(KeyCode.RightArrow);
        GameHost.Wait(0.7f);
        // Four panels are pushed, the respawned one among them, 0.7 s after the arrow key.
        Assert.Equal(4, LandPushed());
        GameHost.Frames(3);
        // Three frames after the landings all four drops are counted, NextBool is set and the
        // arrow sprite turns to "Next".
        Assert.Equal(4, shateki_manege.Drop_Counter);
        Assert.True(StaticVariableField.NextBool);
        Assert.Equal("Next", GameHost.Get<Image>("Canvas/Press_Arrow").sprite.name);
        GameHost.Key(KeyCode.RightArrow);
        GameHost.Frames(2);
        // The second arrow press starts a fade; 2.5 s later set 2 has loaded row 2's question and
        // pictures.
        Assert.True(Fade_Controller.isFadeout);
        GameHost.Wait(2.5f);
        Assert.Equal(2, shateki_manege.Set_Counter);
        Assert.Equal("SET: 2/5", GameHost.Get<Text>("Canvas/Set_txt").text);
        Assert.Equal("Which is blue?", GameHost.Get<TextMeshProUGUI>("Canvas/Question_Text").text);
        Assert.Equal(new[] { "green", "blue", "red", "green" }, Enumerable.Range(0, 4).Select(i => GameHost.Get<Image>($"Target_Panel ({i})/Canvas/Mask/Image").sprite.name));

        // The arrow button does the same; the sets follow one another up to the last.
        for (int set = 2; set <= 5; set++)
        {
            // Sets 2 to 5 each get one arrow press and four landings. Only below set 5 is the
            // arrow pressed again to load the next set; after the fifth the clear screen shows
            // instead.
            Assert.Equal(set, shateki_manege.Set_Counter);
            GameHost.Click("Canvas/Press_Arrow");
            GameHost.Wait(0.7f);
            Assert.Equal(4, LandPushed());
            GameHost.Frames(3);
            if (set < 5)
            {
                GameHost.Click("Canvas/Press_Arrow");
                GameHost.Wait(2.5f);
            }
        }
        Assert.True(GameHost.Get<Text>("Canvas/Clear_txt").enabled);
        Assert.True(GameHost.Find("Canvas/Title_btn").activeSelf);
        // The clear screen shows its text, the title button and the clear BGM clip.
        Assert.Equal("Clear_YOURIMAGES_BGM", GameHost.Get<AudioSource>("Clearbgm").clip.name);
        G.NoExceptions();

        // The fifteen-panel layout in assessment: the arrow drops all panels at once.
        Play.Again(() =>
        {
            // The assessment button is pressed before the fifteen-panel round starts. One arrow
            // press and two frames give every panel a z velocity of 5, with no landing in between.
            G.ToRound("Num_15", () => GameHost.Click(O + "Display_Panel/Assessment_Btn"));
            Assert.Equal(15, Panels().Length);
            GameHost.Key(KeyCode.RightArrow);
            GameHost.Frames(2);
            Assert.All(Panels(), p => Assert.Equal(5f, p.GetComponent<Rigidbody>().velocity.z));
        });
    });

    [Fact]
    public void J25_A_hit_video_panel_plays_in_the_theatre_for_the_replay_length() => Play.Run(() =>
    {
        G.Movie("YOUR_RESOURCES/4Panels/clip.mp4", 10);
        G.Movie("YOUR_RESOURCES/4Panels/empty.mp4", 0);
        G.Picture("YOUR_RESOURCES/4Panels/red.png", 20, 20);
        // Row 1 puts the 10 s clip on panel 0 and the zero-length movie on panel 2.
        G.Stages("04Panels", Header4, "1,,clip.mp4,red.png,empty.mp4,red.png,,,,", "2,,red.png,red.png,red.png,red.png,,,,",
            "3,,red.png,red.png,red.png,red.png,,,,", "4,,red.png,red.png,red.png,red.png,,,,", "5,,red.png,red.png,red.png,red.png,,,,");
        G.ToRound("Num_4", () =>
        {
            // Replay is switched on and its length set to 3 s before the round starts.
            GameHost.Click(O + "Display_Panel/PlaybackBtn");
            GameHost.Slide(O + "Display_Panel/Playback_Slider", 3f);
        });
        // A movie panel hides its still image and plays in its VideoImage player instead.
        Assert.False(GameHost.Find("Target_Panel (0)/Canvas/Mask/Image").activeSelf);
        Assert.True(G.Until(() => GameHost.Get<UnityEngine.Video.VideoPlayer>("Target_Panel (0)/Canvas/Mask/VideoImage").isPlaying));

        // The hit movie opens the theatre and plays for the replay length (3 s of its 10 s).
        GameHost.Collide(G.Shoot(Panel(0)), Panel(0));
        // VideoPlayed is set at the collision itself, before any wait.
        Assert.True(shateki_manege.VideoPlayed);
        var theater = GameHost.Get<UnityEngine.Video.VideoPlayer>("TheaterCanvas/VideoTheater");
        // The theatre plays the file from the game folder that holds the resources.
        Assert.EndsWith("/YOUR_RESOURCES/4Panels/clip.mp4", theater.url);
        GameHost.Wait(1.1f);
        Assert.True(theater.isPlaying);
        Assert.True(GameHost.Find("TheaterCanvas/VideoTheater/Stop_Btn").activeSelf);
        Assert.False(GameHost.Get<AudioSource>("playbgm").isPlaying);
        // Still playing at 1.1 + 2.8 = 3.9 s after the hit and stopped by 4.2 s; the round's BGM
        // is paused for that span and plays again after.
        GameHost.Wait(2.8f);
        Assert.True(theater.isPlaying);
        GameHost.Wait(0.3f);
        Assert.False(theater.isPlaying);
        Assert.False(shateki_manege.VideoPlayed);
        Assert.False(GameHost.Find("TheaterCanvas/VideoTheater/Stop_Btn").activeSelf);
        Assert.True(GameHost.Get<AudioSource>("playbgm").isPlaying);
        // A movie that played leaves the error dialog closed.
        Assert.False(GameHost.Get<Canvas>("ErrorDialog").enabled);

        // A movie that plays for no time at all brings up the error dialog.
        GameHost.Collide(G.Shoot(Panel(2)), Panel(2));
        // 1.2 s after the zero-length movie is hit, VideoPlayed is clear again and the error
        // dialog is open.
        GameHost.Wait(1.2f);
        Assert.False(shateki_manege.VideoPlayed);
        Assert.True(GameHost.Get<Canvas>("ErrorDialog").enabled);
        Assert.StartsWith("This video could not be played.", GameHost.Get<TextMeshProUGUI>("ErrorDialog/Message").text);
        G.NoExceptions();
    });

    [Fact]
    public void J26_The_single_panel_switches_to_each_camera_and_back() => Play.Run(() =>
    {
        G.Picture("YOUR_RESOURCES/1Panels/tree.png", 40, 30);
        G.Picture("YOUR_RESOURCES/1Panels/sea.png", 30, 40);
        G.Movie("YOUR_RESOURCES/1Panels/tall.mp4", 10, 360, 640);
        // One figure column per row, so each of the five sets shows a single picture or movie.
        G.Stages("01Panels", "Stage,Question.,Fig.1@\n", "1,,sea.png,", "2,,tree.png,", "3,,tall.mp4,", "4,,sea.png,", "5,,sea.png,");
        // Two camera names split by ';' fill buttons 1 and 2, and button 3 shows "None" and cannot
        // be pressed. The variable is cleared in the finally block so later starts see no cameras.
        Environment.SetEnvironmentVariable("WEBCAM_DEVICES", "Front;Side");
        try
        {
            G.ToRound("Num_1");
            var panel = GameHost.Get<MeshRenderer>("Prefab_Panel_Ex");
            Assert.Equal("sea", panel.material.mainTexture.name);
            Assert.Equal("[1]:Front", GameHost.Get<Text>("WebCamCanvas/WebCam_Btn1/Text").text);
            Assert.Equal("[2]:Side", GameHost.Get<Text>("WebCamCanvas/WebCam_Btn2/Text").text);
            Assert.Equal("None", GameHost.Get<Text>("WebCamCanvas/WebCam_Btn3/Text").text);
            Assert.False(GameHost.Get<Button>("WebCamCanvas/WebCam_Btn3").interactable);

            // Alpha1 puts a playing WebCamTexture named "Front" on the panel. Alpha2 stops it and
            // shows "Side", and the active camera's button turns to (1, 0.6, 0.6) while the others
            // stay white.
            GameHost.Key(KeyCode.Alpha1);
            var camera = Assert.IsType<WebCamTexture>(panel.material.mainTexture);
            Assert.Equal("Front", camera.name);
            Assert.True(camera.isPlaying);
            GameHost.Key(KeyCode.Alpha2);
            Assert.False(camera.isPlaying);
            Assert.Equal("Side", panel.material.mainTexture.name);
            Assert.Equal(new UnityEngine.Color(1f, 1f, 1f), GameHost.Get<Image>("WebCamCanvas/WebCam_Btn1").color);
            Assert.Equal(new UnityEngine.Color(1f, 0.6f, 0.6f), GameHost.Get<Image>("WebCamCanvas/WebCam_Btn2").color);

            // The camera showing, pressed again, gives the picture back; a third camera is not there.
            GameHost.Click("WebCamCanvas/WebCam_Btn2");
            Assert.Equal("sea", panel.material.mainTexture.name);
            // Giving the picture back also stops the camera texture kept in Create_Panel.
            Assert.False(Create_Panel.webCamTexture.isPlaying);
            GameHost.Key(KeyCode.Alpha3);
            // With only two devices, Alpha3 leaves the picture on the panel.
            Assert.Equal("sea", panel.material.mainTexture.name);

            // Turned off at once, the camera stays off; one that has not started within half a
            // second is started anew, and the new one shows.
            GameHost.Key(KeyCode.Alpha1);
            GameHost.Key(KeyCode.Alpha1);
            GameHost.Wait(0.6f);
            // Two quick presses turn the camera on and off again, so after 0.6 s the picture is
            // still shown.
            Assert.Equal("sea", panel.material.mainTexture.name);
            GameHost.Key(KeyCode.Alpha1);
            // The camera is stopped from outside; 0.6 s later a playing texture is in the static
            // field and is the very object on the panel.
            Create_Panel.webCamTexture.Stop();
            GameHost.Wait(0.6f);
            Assert.True(Create_Panel.webCamTexture.isPlaying);
            Assert.Same(Create_Panel.webCamTexture, panel.material.mainTexture);

            // The next picture (an empty replay ends at once) stops the camera; the same button starts it again.
            void NextSet()
            {
                // The first arrow press ends the set; the second, once Press_Arrow is active,
                // loads the next one, and 3 s lets it show.
                GameHost.Key(KeyCode.RightArrow);
                Assert.True(G.Until(() => GameHost.Find("Canvas/Press_Arrow").activeSelf, 20));
                GameHost.Key(KeyCode.RightArrow);
                GameHost.Wait(3f);
            }
            NextSet();
            // The change of set stops the camera and shows set 2's tree; Alpha1 starts the camera
            // again.
            Assert.Equal("tree", panel.material.mainTexture.name);
            GameHost.Key(KeyCode.Alpha1);
            Assert.True(Assert.IsType<WebCamTexture>(panel.material.mainTexture).isPlaying);

            // A portrait movie keeps its shape.
            NextSet();
            Assert.True(G.Until(() => GameHost.Get<UnityEngine.Video.VideoPlayer>("Prefab_Panel_Ex").isPlaying));
            GameHost.Frames(2);
            // For the 360 × 640 movie the width is scaled by 360/640: 1.6875 × 0.5625 =
            // 0.94921875, with height 1 and depth 1.6875.
            Assert.Equal(new Vector3(1.6875f * 360 / 640, 1, 1.6875f), panel.transform.localScale);
            G.NoExceptions();
        }
        finally { Environment.SetEnvironmentVariable("WEBCAM_DEVICES", null); }
    });

    /// <summary>
    /// Compares with the active scene's name; these facts move between "TitleScene" and "second".
    /// </summary>
    static bool InScene(string name) => G.Until(() => SceneManager.GetActiveScene().name == name);

    /// <summary>Every panel of the fifteen-panel round lands after the clock has passed 35 s: the end buttons show.</summary>
    static void EndRound()
    {
        // The 36 s wait passes the round's 35 s; landing every panel and three frames then bring
        // up the end buttons.
        GameHost.Wait(36f);
        foreach (var p in Panels()) Land(p);
        GameHost.Frames(3);
        Assert.True(GameHost.Find("Canvas/Title_btn").activeSelf);
    }

    [Fact]
    public void J27_A_round_is_left_by_dwell_click_or_key_keeping_the_shot() => Play.Run(() =>
    {
        G.ToRound("Num_15", () =>
        {
            GameHost.Click(O + "General_Tab");
            // The shot sound chosen here shows up after the R restart as Ball_type 4 and
            // Gun_SE_Num 2.
            GameHost.Click(O + "General_Panel/Sound_Pon_btn");
        });
        // Unity's == makes a destroyed object equal null, so a round that reloads is seen as this
        // reference turning null.
        var round = GameObject.Find("Allmanege");

        // R restarts the round with the chosen shot sound and projectile.
        GameHost.Key(KeyCode.R);
        Assert.True(G.Until(() => round == null));
        Assert.Equal("second", SceneManager.GetActiveScene().name);
        Assert.Equal(4, shateki_manege.Ball_type);
        Assert.Equal(2, Gun_SE_Select.Gun_SE_Num);
        round = GameObject.Find("Allmanege");
        // The restart button reloads the round and keeps Ball_type 4 as R does.
        GameHost.Click("Canvas/Restart_Btn");
        Assert.True(G.Until(() => round == null));
        Assert.Equal(4, shateki_manege.Ball_type);

        // T, H and Escape, and the back button, go to the title.
        foreach (var key in new[] { KeyCode.T, KeyCode.H, KeyCode.Escape })
        {
            // Each key leaves for the title, and a 3.1 s dwell on Normal_Button goes back into a
            // round.
            GameHost.Key(key);
            Assert.True(InScene("TitleScene"));
            GameHost.Hover("Canvas/Normal_Button", 3.1f);
            Assert.True(InScene("second"));
        }
        GameHost.Click("Canvas/Back_Title_Btn");
        Assert.True(InScene("TitleScene"));
        GameHost.Key(KeyCode.O);
        GameHost.Click(O + "General_Panel/Sound_Default_btn");
        GameHost.Click(O + "Back_Btn");
        GameHost.Hover("Canvas/Normal_Button", 3.1f);
        Assert.True(InScene("second"));

        // At the end: a dwell on the restart button starts again, one cut short does nothing.
        EndRound();
        GameHost.Hover("Canvas/Exit_btn", 2f);
        GameHost.Hover("Canvas/Title_btn", 2f);
        // The 2 s dwells on the exit and title buttons are cut short, so no quit is asked for; the
        // 3.1 s dwells below act.
        Assert.False(Engine.QuitRequested);
        round = GameObject.Find("Allmanege");
        GameHost.Hover("Canvas/Re_btn", 3.1f);
        Assert.True(G.Until(() => round == null));
        Assert.Equal("second", SceneManager.GetActiveScene().name);
        Assert.Equal(0, shateki_manege.Ball_type);
        EndRound();
        GameHost.Hover("Canvas/Title_btn", 3.1f);
        Assert.True(InScene("TitleScene"));
        GameHost.Hover("Canvas/Normal_Button", 3.1f);
        Assert.True(InScene("second"));
        EndRound();
        GameHost.Hover("Canvas/Exit_btn", 3.1f);
        // A full dwell on the exit button asks the engine to quit.
        Assert.True(Engine.QuitRequested);
        G.NoExceptions();
    });

    /// <summary>A pseudo-terminal: the game opens its far end as the vibration device's serial port; the test reads what was sent.</summary>
    sealed class Terminal : IDisposable
    {
        /// <summary>
        /// libc calls for the master side of a pseudo-terminal.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("libc")] static extern int posix_openpt(int flags);
        [System.Runtime.InteropServices.DllImport("libc")] static extern int grantpt(int fd);
        [System.Runtime.InteropServices.DllImport("libc")] static extern int unlockpt(int fd);
        [System.Runtime.InteropServices.DllImport("libc")] static extern IntPtr ptsname(int fd);
        [System.Runtime.InteropServices.DllImport("libc")] static extern int read(int fd, byte[] buffer, int count);
        [System.Runtime.InteropServices.DllImport("libc")] static extern int close(int fd);
        /// <summary>
        /// The master is opened as the field is set up, before the constructor runs.
        /// </summary>
        readonly int fd = posix_openpt(0x2 | 0x100 | 0x800);

        /// <summary>
        /// grantpt and unlockpt have to run before the far end can be opened by its name.
        /// </summary>
        public Terminal() { grantpt(fd); unlockpt(fd); }
        /// <summary>
        /// ptsname gives the path of the far end, which the game gets through VIBEMAN_PORT.
        /// </summary>
        public string Name => System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ptsname(fd));
        public string Read()
        {
            var buffer = new byte[256];
            // One read of at most 256 bytes; a result of 0 or less gives an empty string rather
            // than an exception.
            int n = read(fd, buffer, buffer.Length);
            return n > 0 ? System.Text.Encoding.ASCII.GetString(buffer, 0, n) : "";
        }
        /// <summary>
        /// The using declaration in J28 closes the master when the fact ends.
        /// </summary>
        public void Dispose() => close(fd);
    }

    [Fact]
    public void J28_A_hit_pulses_the_switch_box_and_sends_the_vibration() => Play.Run(() =>
    {
        FourPanels();
        using var vibration = new Terminal();
        // The switch box "device" is a plain file in the game folder, so its lines can be read
        // back after the hit.
        Environment.SetEnvironmentVariable("SWITCHBOX_DEVICE", Path.GetFullPath("switchbox.txt"));
        Environment.SetEnvironmentVariable("VIBEMAN_PORT", vibration.Name);
        try
        {
            G.ToRound("Num_4");
            var ball = G.Shoot(Panel(0));
            GameHost.Frames(1);
            // The shot alone, one frame on, sends "9" to the vibration port, before any collision.
            Assert.Equal("9", vibration.Read());
            GameHost.Collide(ball, Panel(0));
            GameHost.Wait(0.4f);
            // The hit writes four lines, "1", "0", "1", "0", to the switch box file and tags the
            // panel "targeted".
            Assert.Equal(new[] { "1", "0", "1", "0" }, File.ReadAllLines("switchbox.txt"));
            Assert.Equal("targeted", Panel(0).tag);

            // A second ball on the same panel pulses nothing more.
            GameHost.Wait(2f);
            // A copy of the ball hitting the already targeted panel adds no lines, so the count
            // stays at 4.
            GameHost.Collide(UnityEngine.Object.Instantiate(ball), Panel(0));
            GameHost.Wait(0.4f);
            Assert.Equal(4, File.ReadAllLines("switchbox.txt").Length);
        }
        finally
        {
            // Both are cleared before the restart, so the next start has no switch box.
            Environment.SetEnvironmentVariable("SWITCHBOX_DEVICE", null);
            Environment.SetEnvironmentVariable("VIBEMAN_PORT", null);
        }

        // With no box and a vibration port that is not there, the round goes on.
        Environment.SetEnvironmentVariable("VIBEMAN_PORT", "/dev/no-such-port");
        try
        {
            // The port named does not exist, yet the hit is still judged right and nothing is
            // thrown.
            Play.Again(() =>
            {
                G.ToRound("Num_4");
                GameHost.Collide(G.Shoot(Panel(0)), Panel(0));
                GameHost.Wait(0.6f);
                Assert.Equal("Correct", GameHost.Get<Image>("Canvas/FalsehoodImage").sprite.name);
                G.NoExceptions();
            });
        }
        finally { Environment.SetEnvironmentVariable("VIBEMAN_PORT", null); }
    });
}
