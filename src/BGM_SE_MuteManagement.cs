/*
 * Drives the mute button that cycles two channels through the four mute states of
 * AudioSetting_Canvas. A click plays the select sound, calls AudioSetting_Canvas.MixerChange to
 * step num_static, waits two frames, then shows the sprite indexed by num_static. Inspector
 * references are copied to static fields so the static methods can use them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BGM_SE_MuteManagement : MonoBehaviour
{
    [SerializeField] AudioSource selectSE;
    [SerializeField] Button muteState_Button;
    [SerializeField] Sprite[] muteState_Sprite;
    static AudioSource staticSlectSE_AudioSource;
    static Image staticMuteState_Image;
    static Sprite[] staticmuteState_Sprite;
    // Start is called before the first frame update

    IEnumerator Start()
    {

        Debug.Log("呼んでる");
        muteState_Button.onClick.AddListener(() => StartCoroutine(MuteStateChange()));
        staticSlectSE_AudioSource = selectSE;
        staticMuteState_Image = muteState_Button.GetComponent<Image>();
        staticmuteState_Sprite = muteState_Sprite;

        // This delay lets AudioSetting_Canvas.NumCheck, which waits a single end of frame, set
        // num_static first when both start together.
        yield return new WaitForEndOfFrame();
        yield return new WaitForSeconds(0.1f);
        yield return new WaitForEndOfFrame();
        MuteStateImageCheck();

    }
    public static IEnumerator MuteStateChange()
    {
        staticSlectSE_AudioSource.Play();
        AudioSetting_Canvas.MixerChange();
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        MuteStateImageCheck();
    }

    public static void MuteStateImageCheck()
    {
        // Needs four sprites, one for each num_static value from 0 to 3.
        staticMuteState_Image.sprite = staticmuteState_Sprite[AudioSetting_Canvas.num_static];
        Debug.Log("AudioSetting_Canvas.num_static::" + AudioSetting_Canvas.num_static.ToString());
    }   
}
