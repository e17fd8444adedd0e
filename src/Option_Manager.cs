/*
 * Holds game settings in static fields so every scene reads the same values, loading them from
 * SaveGameFree once per run. The static guard makes later Option_Manager instances skip the load,
 * so runtime changes and the BGM lists survive scene changes. Missing keys fall back to defaults:
 * 0 for the indices, 1 second for dwell time and 30 for playback time.
 */
using System.Collections.Generic;
using UnityEngine;

public class Option_Manager : MonoBehaviour
{
    public static int Panel_num;

    public static int Gun_Se;

    public static int Back_Ground_num;

    public static int Ball_type;

    public static float See_time;


    public static float Playback_time; //リプレイの時間
    public static int Played;

    public const string KEY_BACKGROUND_NUM = "Setting_bgn";
    public const string KEY_PANEL_NUM = "Setting_pn";
    public const string KEY_GUN_TYPE = "Setting_gs";
    public const string KEY_BULLET_TYPE = "Setting_bt";
    public const string KEY_DWELLTIME = "Setting_st";

    public const string KEY_PLAYBACKTIME = "Setting_pt"; //リプレイの時間キー

    public static List<AudioClip> playerBGM_clip_list;
    public static List<string> Create_wavFileName_list;
    public static int PlayBGMNum_int;
    public static bool GetBGM_bool;

    /// <summary>
    /// Static, so once set it stays true for every later Awake in the run.
    /// </summary>
    static bool onlyAwake_bool = false;
	void Awake () 
	{
        if(!onlyAwake_bool)
            {
                Back_Ground_num=BayatGames.SaveGameFree.SaveGame.Load<int>(KEY_BACKGROUND_NUM,0);
                Panel_num=BayatGames.SaveGameFree.SaveGame.Load<int>(KEY_PANEL_NUM,0);
                Gun_Se=BayatGames.SaveGameFree.SaveGame.Load<int>(KEY_GUN_TYPE,0);
                Ball_type=BayatGames.SaveGameFree.SaveGame.Load<int>(KEY_BULLET_TYPE,0);
                See_time=BayatGames.SaveGameFree.SaveGame.Load<float>(KEY_DWELLTIME,1.0f);

                // Loaded as an int and widened into the float field; the default 30 becomes 30f.
                Playback_time=BayatGames.SaveGameFree.SaveGame.Load<int>(KEY_PLAYBACKTIME,30);//リプレイの時間
                
                playerBGM_clip_list= new List<AudioClip>();
                Create_wavFileName_list= new List<string>();
                onlyAwake_bool = true;

            }

        Debug.Log("パネルの数："+Panel_num);
	}
	
	void Start()
	{

	}

	void Update()
	{
        
	}
	
}
