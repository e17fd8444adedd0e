/*
 * Saves a screenshot as a PNG in the current player's record folder, creating that folder first
 * when it does not exist.
 */
using System.IO;
using UnityEngine;

/// <summary>
/// スクリーンショットを YOUR_RECORD/プレイヤー名/ファイル名.png に保存する。
/// </summary>
public class SnapScreenShot : MonoBehaviour
{
    public void CaptureScreen(string fileName)
    {
        string dirPath = Application.dataPath + "/../YOUR_RECORD/" + LoadSaveData.PlayerName_str + "/";
        if (!Directory.Exists(dirPath))
        {
            Directory.CreateDirectory(dirPath);
        }
        // Unity captures the screen at the end of the frame, so the file appears after this call
        // returns.
        ScreenCapture.CaptureScreenshot(dirPath + fileName + ".png");
    }
}
