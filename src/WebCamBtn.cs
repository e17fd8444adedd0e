/*
 * Each of three button handlers passes camera index 0, 1 or 2 to the linked Create_Panel, after
 * tinting the first Image found on this object or its children.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 1パネル表示のカメラボタン。押すとそのカメラに切り替え、もう一度押すと元の画像・動画に戻す。
/// </summary>
public class WebCamBtn : MonoBehaviour
{
    [SerializeField] private Create_Panel create_Panel;

    //押したボタンの色（切り替えで他のボタンは Create_Panel がオフの色に戻す）
    private Color onColor = new Color(1f, 0.6f, 0.6f);

    public void WebCam_1()
    {
        WebCam(0);
    }

    public void WebCam_2()
    {
        WebCam(1);
    }

    public void WebCam_3()
    {
        WebCam(2);
    }

    private void WebCam(int camNum)
    {
        //オフに戻すときは Create_Panel がすべてのボタンをオフの色にする
        GetComponentInChildren<Image>().color = onColor;
        create_Panel.WebCamStart(camNum);
    }
}
