/*
 * Keeps a public static on/off flag and shows it as one of two sprites. Start loads the flag from
 * save data, where a missing save means off. Each click flips the flag, saves it at once, swaps
 * the sprite and plays a sound.
 */
using BayatGames.SaveGameFree;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// X軸（横方向だけ）で狙うモードのオンオフボタン。状態は "XAxisMode" に保存する。
/// </summary>
public class XAxisBtn : MonoBehaviour
{
    public static bool XAxisMode;

    [SerializeField] private Sprite OnBtnImage;
    [SerializeField] private Sprite OffBtnImage;
    [SerializeField] private AudioSource SelectSE;

    const string KEY = "XAxisMode";

    private Image thisBtn;

    void Start()
    {
        thisBtn = GetComponent<Image>();
        XAxisMode = SaveGame.Load<bool>(KEY, false);
        thisBtn.sprite = XAxisMode ? OnBtnImage : OffBtnImage;
    }

    public void ClickedXAxisBtn()
    {
        // Start must have run first, because it caches the Image that the sprite is set on.
        XAxisMode = !XAxisMode;
        SaveGame.Save<bool>(KEY, XAxisMode);
        thisBtn.sprite = XAxisMode ? OnBtnImage : OffBtnImage;
        Debug.Log("XAxisMode : " + (XAxisMode ? "ON" : "OFF"));
        SelectSE.PlayOneShot(SelectSE.clip);
    }
}
