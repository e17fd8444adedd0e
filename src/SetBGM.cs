/*
 * When the object wakes, loads the background clip that Selected_BGM holds for the current mode's
 * entry and plays it.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using TMPro;

public class SetBGM : MonoBehaviour
{

    /// <summary>
    /// Static, so every instance's AudioChange, AudioPlay and AudioStop act on the source of the
    /// most recent SetBGM to wake.
    /// </summary>
    static AudioSource audiosource;

    public void Awake()
    {
        audiosource = GetComponent<AudioSource>();
        AudioChange();
        AudioPlay();
    }
    public void AudioChange()
    {
        int scene_num = 0;
        scene_num = shateki_manege.Mode;

        // Modes 2 and 3 map to entries 1 and 2; other modes, such as 0 or 1, are used unchanged as
        // entry indices.
        if (scene_num == 2)
        {
            scene_num = 1;
        }
        else if (scene_num == 3)
        {
            scene_num = 2;
        }
        audiosource.clip = Selected_BGM.SetAudioClip(scene_num);
        if(audiosource.clip == null)
        {
            Debug.Log("Audio_null");
        }
        Debug.Log("AudioChange");
    }
    public void AudioPlay()
    {
        audiosource.Play();
    }
    public void AudioStop()
    {
        audiosource.Stop();
    }
    
}
