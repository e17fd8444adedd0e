/*
 * Switches from the options canvas to the image-select canvas and has the controller open the page
 * for a panel mode. The mode name is looked up in modeNames, and its index picks the matching
 * entry of panelCanvases, so both arrays must stay in the same order.
 */
using UnityEngine;

/// <summary>
/// 設定画面から画像選択画面を開くボタン。パネル枚数ごとのページを ImageSelectCanvasController で開く。
/// </summary>
public class SelectImageBtn : MonoBehaviour
{
    [SerializeField] private Canvas optionCanvas;
    [SerializeField] private Canvas imageSelectCanvas;
    [SerializeField] private ImageSelectCanvasController imageSelectCanvasController;

    //ページのCanvas。modeNames と同じ順番（1, 2, 3, 4, 9, 15パネル）
    [SerializeField] private Canvas[] panelCanvases;

    private static string[] modeNames = { "1Panels", "2Panels", "3Panels", "4Panels", "9Panels", "15Panels" };

    /// <summary>
    /// mode（"1Panels"～"15Panels"）のページを開く。それ以外のmodeでは何もしない。
    /// </summary>
    public void Clicked(string mode)
    {
        // IndexOf returns -1 for an unknown mode. "9Panels" gives 4, which selects
        // panelCanvases[4].
        int index = System.Array.IndexOf(modeNames, mode);
        if (index < 0)
        {
            return;
        }

        optionCanvas.enabled = false;
        imageSelectCanvas.enabled = true;
        imageSelectCanvasController.Open_ImageCanvas(panelCanvases[index]);
    }

    /// <summary>
    /// 開いているページを閉じる。
    /// </summary>
    public void Close_ImageCanvas()
    {
        imageSelectCanvasController.Close();
    }
}
