/*
 * Holds the settings and playback state shared between scenes as static fields. Static fields are
 * not reset when a scene loads, so a value set in the title options stays in effect during the
 * game and result scenes. No instance members exist, so the class is only used through its type
 * name.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// シーンをまたいで共有する設定と状態の置き場。
/// </summary>
public class StaticVariableField : MonoBehaviour
{
    //視線誘導（軌跡表示）のオンオフ・色・表示時間・太さ（タイトルの設定画面で読み込まれる）
    public static bool GazeTrace_Flag;
    /// <summary>
    /// The defaults are a red trace that is shown for 3 s and is 5 wide.
    /// </summary>
    public static Color GazeTrace_Color = new Color(1f, 0f, 0f);
    public static float GazeTrace_Time = 3f;
    public static float GazeTrace_Width = 5f;

    //視線の軌跡を再生中かどうか
    public static bool GazeTraceRunning;

    //視線入力（視線マウス）が有効かどうか
    public static bool GazeEnabled_bool;

    //視線の再生をスキップするかどうか（Skipボタンで立つ）
    public static bool SkipEyeTrace;

    //視線を表示する時間とその計測中かどうか
    public static float TraceTime;
    public static bool TraceTimeCountBool;

    //次のセットへ進む前の視線結果表示をするかどうか
    public static bool NextBool;

    //次へ矢印ボタンの画像の状態
    public static bool ArrowBtnState;

    //Cキーで切り替えるゲーム画面のCanvasの表示
    public static bool CanvasEnabled = true;

    //ステータス・アイコン表示
    public static bool StatusEnabled = true;
    public static bool IconEnabled = true;

    //動画の再生時間制限(リプレイ)を使うかどうか
    public static bool PlaybackEnabled;

    //リスポーンの有無とリスポーンまでの時間[s]
    public static bool RespawnEnabled;
    public static float RespawnTime_flo = 5.5f;

    //次のステージへ進むボタンの表示・注視での決定
    public static bool NextStageBtn_Enable_Flag = true;
    public static bool NextStageBtn_Dwell_Flag = true;

    //1パネルで動画を表示しているかどうか
    public static bool OnePanel_MovieMode;

    //パネルごとの滞留時間[s]と注視点の移動距離[px]（最大15パネル）。arrは評価モード用、arr2は通常モード用
    public static float[] DwellTime_flo_arr = new float[15];
    /// <summary>
    /// Each array has room for 15 panels and is indexed by panel, so every panel mode up to 15
    /// panels fits.
    /// </summary>
    public static float[] DwellTime_flo_arr2 = new float[15];
    public static float[] GazeDistance_flo_arr = new float[15];
    public static float[] GazeDistance_flo_arr2 = new float[15];

    //結果画像に表示した文字オブジェクト
    public static List<GameObject> textObj_list = new List<GameObject>();
}
