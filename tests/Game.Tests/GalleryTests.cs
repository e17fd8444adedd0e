// The shooting gallery (Default mode), its bonus round and the debug overlays.
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GalleryTests
{
    /// <summary>Starts the program, chooses the external eye tracker (the pointer aims) and starts the gallery with S.</summary>
    static void ToGallery()
    {
        G.StartAccepted();
        GameHost.Frames(5);
        GameHost.Key(KeyCode.O);
        GameHost.Click(TitleScene.Options + "/Display_Tab");
        GameHost.Click(TitleScene.Options + "/Display_Panel/CheckBox_External");
        GameHost.Click(TitleScene.Options + "/Back_Btn");
        GameHost.Key(KeyCode.S);
        Assert.True(G.Until(() => SceneManager.GetActiveScene().name == "second"));
        GameHost.Frames(3);
    }

    static GameObject Target(int i) => GameObject.Find($"Targets/Target ({i})");

    /// <summary>A dwelt shot that hits the target, which then falls through the checker.</summary>
    static void KnockDown(GameObject target)
    {
        GameHost.Collide(G.Shoot(target), target);
        GameHost.Collide(target, GameObject.Find("Checker"));
        GameHost.Wait(0.4f);
    }

    [Fact]
    public void J23_Gallery_targets_fall_to_dwelt_shots_within_the_clock() => Play.Run(() =>
    {
        ToGallery();
        var clock = GameHost.Get<Slider>("Canvas/Time_Slider");
        var bar = GameHost.Get<Image>("Canvas/Time_Slider/Fill");
        Assert.Equal(new Color(0, 255, 255), bar.color);
        Assert.Equal(1.2f, Target(0).transform.localScale.x, 3);

        KnockDown(Target(0));
        Assert.Equal(1, shateki_manege.Attack_count);
        Assert.Equal("targeted", Target(0).tag);
        Assert.Equal(2, shateki_manege.Drop_Counter);
        // A target that falls through the checker twice counts once.
        GameHost.Collide(Target(0), GameObject.Find("Checker"));
        Assert.Equal(2, shateki_manege.Drop_Counter);

        // The bullet menu: a dwell opens it, the spark bullet is chosen, and its shots use ammunition.
        GameHost.Hover("Canvas/Bullet_Change_Button", 1.1f);
        Assert.True(shateki_manege.Choose_Bullets);
        Assert.False(Target(1).GetComponent<Collider>().enabled);
        GameHost.Hover("Canvas/Choose_Bullets/Spark_Button", 1.3f);
        Assert.Equal(1, shateki_manege.Ball_type);
        Assert.False(shateki_manege.Choose_Bullets);
        Assert.True(Target(1).GetComponent<Collider>().enabled);
        var water = G.Shoot(Target(1));
        Assert.Equal("Water(Clone)", water.name);
        Assert.Equal(19, BUllet_Manage.Num_of_Bullet);
        GameHost.Collide(water, Target(1));
        GameHost.Collide(Target(1), GameObject.Find("Checker"));
        // Shown again, the menu takes a new dwell, even from a pointer that is there at once.
        GameHost.Hover("Canvas/Bullet_Change_Button", 1f);
        Assert.True(shateki_manege.Choose_Bullets);
        GameHost.Hover("Canvas/Choose_Bullets/Spark_Button", 0.1f);
        Assert.True(shateki_manege.Choose_Bullets);
        GameHost.Hover("Canvas/Choose_Bullets/Spark_Button", 1.3f);
        Assert.False(shateki_manege.Choose_Bullets);

        // The clock runs down from 120 s; its bar turns yellow below 85 s and red below 30 s.
        GameHost.Wait(37.6f);
        Assert.InRange(clock.value, 75f, 80f);
        Assert.Equal(new Color(255, 255, 0), bar.color);
        for (int i = 2; i < 15; i++) KnockDown(Target(i));
        Assert.True(GameHost.Get<AudioSource>("Clearbgm").isPlaying);
        var result = GameHost.Get<Text>("Canvas/Clear_txt");
        Assert.True(result.enabled);
        Assert.Matches(@"^RESULT:  6\d\.\ds$", result.text);
        Assert.True(GameHost.Find("Canvas/Title_btn").activeSelf);
        var stopped = clock.value;
        GameHost.Wait(1f);
        Assert.Equal(stopped, clock.value);
        G.NoExceptions();
    });

    /// <summary>Every target knocked down within 35 s: the bonus button shows.</summary>
    static void ClearQuickly()
    {
        for (int i = 0; i < 15; i++)
        {
            GameHost.Collide(Target(i), GameObject.Find("Checker"));
        }
        GameHost.Frames(2);
        Assert.True(GameHost.Find("Canvas/Bonus_btn").activeSelf);
        Assert.False(GameHost.Find("Canvas/Title_btn").activeSelf);
    }

    static GameObject Bonus(int i) => GameObject.Find($"Bonus_Stage/Bonus_Target ({i})");

    [Fact]
    public void J24_The_bonus_round_counts_down_fires_reloads_and_scores() => Play.Run(() =>
    {
        ToGallery();
        ClearQuickly();
        GameHost.Hover("Canvas/Bonus_btn", 1.3f);
        Assert.Equal(125.25f, GameObject.Find("Main Camera").transform.position.x);
        Assert.Equal(3, shateki_manege.Bonus_Manege);
        var count = GameHost.Get<Text>("Canvas/Count_down_txt");
        GameHost.Wait(1.5f);
        Assert.Equal("3", count.text);
        GameHost.Wait(2.6f);
        Assert.Equal(4, shateki_manege.Bonus_Manege);
        Assert.True(GameHost.Get<AudioSource>("Bonus_BGM").isPlaying);

        // The gun fires by itself until the ammunition runs out; the reload button refills it.
        GameHost.Wait(5f);
        Assert.Equal(0, BUllet_Manage.Num_of_Bullet);
        Assert.Equal(20, UnityEngine.Object.FindObjectsOfType<Ballfire>().Count(b => b.name == "Water(Clone)"));
        Assert.Equal("0/20", GameHost.Get<Text>("Canvas/Bullet_num").text);
        Assert.True(GameHost.Get<Image>("Canvas/Reload_Button").enabled);
        GameHost.Hover("Canvas/Reload_Button", 0.6f);
        Assert.Equal(20, BUllet_Manage.Num_of_Bullet);
        GameHost.Wait(2.1f);
        Assert.True(BUllet_Manage.Num_of_Bullet < 20);

        // Targets that fall are counted, and the count is shown when the 60 s are over.
        for (int i = 0; i < 12; i++) GameHost.Collide(Bonus(i), GameObject.Find("Bonus_Stage/Bonus_Counter"));
        GameHost.Collide(Bonus(0), GameObject.Find("Bonus_Stage/Bonus_Counter"));
        Assert.Equal(13, Bonus_Counter.drop_count);
        GameHost.Wait(52f);
        Assert.Equal(5, shateki_manege.Bonus_Manege);
        Assert.Equal("Finish!", count.text);
        GameHost.Wait(5f);
        Assert.Equal("Counts...  13!", count.text);
        Assert.True(GameHost.Find("Canvas/Title_btn").activeSelf);
        Assert.False(GameObject.Find("Bonus_Stage/Fireworks").GetComponent<ParticleSystem>().isPlaying);
        G.NoExceptions();

        // All 104 down ends the round at once, with fireworks.
        Play.Again(() =>
        {
            ToGallery();
            ClearQuickly();
            GameHost.Hover("Canvas/Bonus_btn", 1.3f);
            GameHost.Wait(4.2f);
            for (int i = 0; i < 104; i++) GameHost.Collide(Bonus(i), GameObject.Find("Bonus_Stage/Bonus_Counter"));
            Assert.Equal(5, shateki_manege.Bonus_Manege);
            Assert.True(GameObject.Find("Bonus_Stage/Fireworks").GetComponent<ParticleSystem>().isPlaying);
            GameHost.Wait(3f);
            Assert.Equal("Congratulation!", GameHost.Get<Text>("Canvas/Count_down_txt").text);
        });
    });

    [Fact]
    public void J31_Debug_overlays_show_the_round_state_and_memory() => Play.Run(() =>
    {
        ToGallery();
        GameHost.Frames(2);
        Assert.Matches(@"^mono:\d+/\d+ kb\((\d\d?|100)\.\d%\)\ntotal:\d+/\d+ kb\((\d\d?|100)\.\d%\)\n$", GameHost.Get<Text>("Canvas/Memory_txt").text);
        GameHost.Key(KeyCode.D);
        Assert.False(GameHost.Find("Canvas/Debug_BackGround").activeSelf);
        GameHost.Key(KeyCode.RightControl, KeyCode.RightShift, KeyCode.D);
        Assert.True(GameHost.Find("Canvas/Debug_BackGround").activeSelf);
        GameHost.Key(KeyCode.RightControl, KeyCode.RightShift, KeyCode.D);
        Assert.False(GameHost.Find("Canvas/Debug_BackGround").activeSelf);

        // In a picture round it lists the set's values.
        Play.Again(() =>
        {
            G.ToRound("Num_4");
            GameHost.Key(KeyCode.RightControl, KeyCode.RightShift, KeyCode.D);
            var text = GameHost.Get<TMP_Text>("Canvas/Debug_BackGround/Debug_Text").text;
            Assert.StartsWith("StaticVariableField.NextBool : False\n", text);
            Assert.Contains("\nCreate_Panel.Panel_Max : 4\n", text);
            Assert.Contains("\n謎の数式 1 or not　: 5\n", text);
            G.NoExceptions();
        });
    });
}
