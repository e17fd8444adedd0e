using UnityEngine;

/// <summary>
/// シーンをまたいで共有する設定と状態の置き場。
/// </summary>
public class StaticVariableField : MonoBehaviour
{
    //Cキーで切り替えるゲーム画面のCanvasの表示
    public static bool CanvasEnabled = true;

    //視線入力（視線マウス）が有効かどうか
    public static bool GazeEnabled_bool;

    //視線の軌跡を再生中かどうか
    public static bool GazeTraceRunning;

    //動画の再生時間制限(リプレイ)を使うかどうか
    public static bool PlaybackEnabled;
}
