/*
 * Stores the images, videos, correct answers and questions chosen on the image-select screen in
 * static lists and arrays grouped by panel count, so that the game scene can read them after the
 * scene changes. It also stores the current player, and setting PlayerNumber saves it at once.
 * Video thumbnails take two steps: Add_Thumbnail registers video names per panel count,
 * Check_Thumbnail matches them against an image list, and Get_Thumbnail_Path looks up the result.
 * Check_Thumbnail only sees videos registered before it is called.
 */
using System.Collections.Generic;
using System.IO;
using BayatGames.SaveGameFree;
using UnityEngine;

/// <summary>
/// 画像選択画面で選ばれた画像・動画、正解、問題文をパネル枚数ごとに保持し、ゲームシーンへ渡す。
/// 各リストの添字はドロップダウンの並び（ステージ×パネル）と同じ。
/// 動画のサムネイル（同じ名前の画像）もここに登録する。
/// </summary>
public class UseImageSelectManager : MonoBehaviour
{
    //現在のプレイヤー
    public static string PlayerName = "Guest";
    public static string PlayerName_for_Display = "Guest";
    private static int playerNumber;

    /// <summary>
    /// プレイヤー番号。変更するとセーブされ、次回起動時に PlayerDropDown が読み込む。
    /// </summary>
    public static int PlayerNumber
    {
        get { return playerNumber; }
        set
        {
            playerNumber = value;
            // Every assignment writes the save data, even when the value does not change.
            SaveGame.Save<int>("PlayerNumber", playerNumber);
        }
    }

    //1パネル：ステージごとの画像とそのパス
    public static List<Texture2D> OnePanelImages = new List<Texture2D>();
    public static List<string> UseImageURL_OnePanels = new List<string>();
    public static List<string> ImageName_OnePanels = new List<string>();

    //パネルごとの画像パス(file://)と画像名
    public static List<string> TwoPanelImages_Path = new List<string>();
    public static List<string> ThreePanelImages_Path = new List<string>();
    public static List<string> FourPanelImages_Path = new List<string>();
    public static List<string> NinePanelImages_Path = new List<string>();
    public static List<string> FifteenPanelImages_Path = new List<string>();

    public static List<string> UseImageName_TwoPanels = new List<string>();
    public static List<string> UseImageName_ThreePanels = new List<string>();
    public static List<string> UseImageName_FourPanels = new List<string>();
    public static List<string> UseImageName_NinePanels = new List<string>();
    public static List<string> UseImageName_FifteenPanels = new List<string>();

    public static List<string> ImageName_TwoPanels = new List<string>();
    public static List<string> ImageName_FourPanels = new List<string>();

    //正解の画像名 [ステージ][パネル]。空文字は正解なし
    public static string[][] CorrectImageName_TwoPanels = NewAnswers(5, 2);
    public static string[][] CorrectImageName_ThreePanels = NewAnswers(5, 3);
    public static string[][] CorrectImageName_FourPanels = NewAnswers(5, 4);
    public static string[][] CorrectImageName_NinePanels = NewAnswers(5, 9);
    /// <summary>
    /// The 15-panel mode has room for one stage, while the other modes have room for five.
    /// </summary>
    public static string[][] CorrectImageName_FifteenPanels = NewAnswers(1, 15);

    //ステージごとの問題文
    public static List<string> Question_OnePanels = new List<string>();
    public static List<string> Question_TwoPanels = new List<string>();
    public static List<string> Question_ThreePanels = new List<string>();
    public static List<string> Question_FourPanels = new List<string>();
    public static List<string> Question_NinePanels = new List<string>();
    public static List<string> Question_FifteenPanels = new List<string>();

    //サムネイルを探す動画の名前（拡張子なし）と、見つかったサムネイルのパス。キーはパネル枚数("1","2","3","4","9","15")
    private static Dictionary<string, HashSet<string>> videoName_dic = new Dictionary<string, HashSet<string>>();
    private static Dictionary<string, Dictionary<string, string>> thumbnail_dic = new Dictionary<string, Dictionary<string, string>>();

    /// <summary>
    /// Each slot is filled with "", so a missing answer reads as "no correct image" instead of
    /// null.
    /// </summary>
    private static string[][] NewAnswers(int stages, int panels)
    {
        string[][] answers = new string[stages][];
        for (int i = 0; i < stages; i++)
        {
            answers[i] = new string[panels];
            for (int j = 0; j < panels; j++)
            {
                answers[i][j] = "";
            }
        }
        return answers;
    }

    /// <summary>
    /// 動画を登録する。サムネイルは Check_Thumbnail で同じ名前の画像から決まる。
    /// </summary>
    public static void Add_Thumbnail(string panelNum, string videoName)
    {
        if (!videoName_dic.ContainsKey(panelNum))
        {
            videoName_dic.Add(panelNum, new HashSet<string>());
        }
        // The HashSet ignores a video that is registered twice.
        videoName_dic[panelNum].Add(videoName);
    }

    /// <summary>
    /// 画像一覧（名前→パス）から、登録済みの動画と同じ名前の画像をその動画のサムネイルにする。
    /// </summary>
    public static void Check_Thumbnail(string panelNum, Dictionary<string, string> images)
    {
        Dictionary<string, string> found = new Dictionary<string, string>();
        if (videoName_dic.ContainsKey(panelNum))
        {
            foreach (string videoName in videoName_dic[panelNum])
            {
                if (images.ContainsKey(videoName))
                {
                    found[videoName] = images[videoName];
                }
            }
        }
        // The map for this panel count is replaced as a whole, so thumbnails from an earlier check
        // are dropped, and videos without a matching image get no entry.
        thumbnail_dic[panelNum] = found;
    }

    /// <summary>
    /// 動画のサムネイル画像のパス。サムネイルがなければ null。
    /// </summary>
    public static string Get_Thumbnail_Path(string panelNum, string videoPath)
    {
        // The name is cut at its first dot. For example, "clip.final.mp4" becomes "clip", and that
        // key must match the image name registered in Check_Thumbnail.
        string videoName = Path.GetFileName(videoPath).Split('.')[0];
        if (thumbnail_dic.ContainsKey(panelNum) && thumbnail_dic[panelNum].ContainsKey(videoName))
        {
            return thumbnail_dic[panelNum][videoName];
        }
        // Callers get null both when Check_Thumbnail has not run for this panel count and when no
        // matching image was found.
        return null;
    }
}
