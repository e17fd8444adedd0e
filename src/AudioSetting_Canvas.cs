/*
 * Manages the volume sliders of several mixer channels and a four-state mute cycle for channels 0
 * and 1. Start wraps each volume panel in an AudioSetting. That object loads or creates a saved
 * AudioProfile under "AUDIO_PROFILE_" plus the channel's mixer name. From then on, every slider
 * move, step button or mute toggle updates the profile, saves it, refreshes the panel's icon and
 * text, and writes the level to the AudioMixer. The mixer, sprites, names and AudioSetting array
 * sit in static fields so the static MixerChange, called from BGM_SE_MuteManagement, can reach
 * them. num_static records which of channels 0 and 1 are muted, and that class uses it to pick the
 * mute button's sprite.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;


public class AudioSetting_Canvas : MonoBehaviour
{

    [SerializeField] GameObject backbutton;
    [SerializeField] GameObject audiosettingbutton;
    [SerializeField] GameObject base_panel;
    /// <summary>
    /// One panel per mixer channel, with panel i paired with mix_name[i], so mix_name needs at
    /// least as many entries. Each panel must contain a Slider and at least two TextMeshProUGUI and
    /// two Image components.
    /// </summary>
    [SerializeField] GameObject[] volume_panels;
    [SerializeField] AudioMixer aud_mixer;
    /// <summary>
    /// Volume icons from quietest to loudest; VolumeImage_Change reads indices 0 to 3, so four are
    /// needed.
    /// </summary>
    [SerializeField] Sprite[] vol_images;
    [SerializeField] string[] mix_name;

    /// <summary>
    /// Static copies filled in Start. Each Start overwrites them, so with several instances the
    /// latest one is what MixerChange and AudioSetting use.
    /// </summary>
    static AudioSetting[] audiosetting;
    static Sprite[] volumeimages;
    static AudioMixer audiomixer;

    static string[] mixName_static;

    /// <summary>
    /// Mute state of channels 0 and 1: 0 means neither is muted, 1 only channel 0, 2 only channel
    /// 1, 3 both. MixerChange steps it 0, 1, 2, 3, then back to 0, and BGM_SE_MuteManagement uses
    /// it as a sprite index.
    /// </summary>
    public static int num_static;
    /// <summary>
    /// Keeps ValueChange from running until the AudioSetting array is fully built; before that its
    /// entries are null.
    /// </summary>
    bool complete = false;
    [SerializeField] AudioSource slider_se_AudioSource;
    void Start()
    {
        mixName_static = mix_name;

        // The slider sound source is silent for the first second (LateManage restores it), which
        // covers the slider values assigned while the panels are constructed below.
        slider_se_AudioSource.volume = 0;


        volumeimages = vol_images;
        audiomixer = aud_mixer;
        int len = volume_panels.Length;
        audiosetting = new AudioSetting[len];
        for (int i = 0; i < len; i++)
        {
            // Each constructor loads or creates the channel's profile and applies its level to the
            // mixer at once through VolumeImage_Change.
            audiosetting[i] = new AudioSetting(volume_panels[i], i, mix_name[i]);
        }
        complete = true;
        StartCoroutine(LateManage());

        StartCoroutine(NumCheck());

    }
    IEnumerator LateManage()
    {
        yield return new WaitForSeconds(1f);
        slider_se_AudioSource.volume = 1;

    }
    /// <summary>
    /// Waits one end of frame, derives num_static from the mute flags of channels 0 and 1, then
    /// refreshes the mute button sprite a frame later. Needs at least two panels. Example: channel
    /// 0 unmuted and channel 1 muted gives 2.
    /// </summary>
    IEnumerator NumCheck()
    {
        yield return new WaitForEndOfFrame();
        if (audiosetting[0].ap.mixer_mute)
        {
            if (audiosetting[1].ap.mixer_mute)
            {
                num_static = 3;
            }
            else
            {
                num_static = 1;
            }
        }
        else
        {
            if (audiosetting[1].ap.mixer_mute)
            {
                num_static = 2;
            }
            else
            {
                num_static = 0;
            }
        }

        yield return new WaitForEndOfFrame();
        BGM_SE_MuteManagement.MuteStateImageCheck();
    }

    /// <summary>
    /// Advances the mute cycle by one step. In build index 0 the live AudioSetting objects are
    /// changed. Each flag is first set to the opposite of the target because Slider_Mute toggles
    /// it, so the toggle lands on the target and also moves the slider and the mixer. In other
    /// scenes the profiles are loaded from storage, set directly, applied to the mixer and saved
    /// back, and no slider is touched.
    /// </summary>
    public static void MixerChange()
    {
        string audioprofile = "AUDIO_PROFILE_";
        float mixer_num = 0;

        Debug.Log("UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex:" + UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex.ToString());
        if (num_static == 0)
        {
            // Target state 1: flags are set so the toggles below mute channel 0 and restore
            // channel 1.
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 0)
            {
                audiosetting[0].ap.flag_change(false);
                audiosetting[1].ap.flag_change(true);
                // Slider_Mute saves each profile and pushes the level to the mixer, so this branch
                // needs no separate save.
                audiosetting[0].Slider_Mute();
                audiosetting[1].Slider_Mute();
            }
            else
            {
                // mixer_num is still 0 here, so channel 0 gets -80 dB. Its saved mixer_volume is
                // kept for a later restore.
                AudioProfile ap = BayatGames.SaveGameFree.SaveGame.Load<AudioProfile>(audioprofile + mixName_static[0]);
                ap.flag_change(true);
                float value = mixer_num / 100f;
                // Maps a 0 to 100 level onto -80 to 0 dB along a square-root curve. A level of 25
                // gives 0.25, whose root is 0.5, and 0.5 * 80 - 80 = -40 dB; a level of 100 gives
                // 0 dB.
                float valueb = Mathf.Sqrt(value) * 80f - 80f;
               
                Debug.Log("set_value" + value.ToString());
                // A false return is logged and the same call is made once more; the result of the
                // second call is only logged.
                bool b = audiomixer.SetFloat(ap.mixer_name, valueb);//set
                if (b)
                {
                    Debug.Log("set_Float:" + b.ToString());

                }
                else
                {
                    Debug.Log("set_Float:" + b.ToString());

                    b = audiomixer.SetFloat(ap.mixer_name, valueb);
                    Debug.Log("re_set_Float:" + b.ToString());


                }

                // Saved under the profile's own mixer_name, which matches the load key when
                // AudioSetting created the profile with that mix name.
                BayatGames.SaveGameFree.SaveGame.Save(audioprofile + ap.mixer_name, ap);

                AudioProfile ap2 = BayatGames.SaveGameFree.SaveGame.Load<AudioProfile>(audioprofile + mixName_static[1]);
                // Channel 1 is unmuted at its saved level.
                float mixer_num2 = ap2.mixer_volume;
                ap2.flag_change(false);
                float value2 = mixer_num2 / 100f;
                float valueb2 = Mathf.Sqrt(value2) * 80f - 80f;

                Debug.Log("set_value" + value2.ToString());
                bool b2 = audiomixer.SetFloat(ap2.mixer_name, valueb2);//set
                if (b2)
                {
                    Debug.Log("set_Float:" + b2.ToString());

                }
                else
                {
                    Debug.Log("set_Float:" + b2.ToString());

                    b2 = audiomixer.SetFloat(ap2.mixer_name, valueb2);
                    Debug.Log("re_set_Float:" + b2.ToString());


                }

                BayatGames.SaveGameFree.SaveGame.Save(audioprofile + ap2.mixer_name, ap2);
            }
            // Set only after both channels are handled; BGM_SE_MuteManagement reads it two frames
            // later for the button sprite.
            num_static = 1;

        }
        else if (num_static == 1)
        {


            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 0)
            {
                // Target state 2: the toggles restore channel 0 and mute channel 1.
                audiosetting[0].ap.flag_change(true);
                audiosetting[1].ap.flag_change(false);
                audiosetting[0].Slider_Mute();
                audiosetting[1].Slider_Mute();
            }
            else
            {
                AudioProfile ap = BayatGames.SaveGameFree.SaveGame.Load<AudioProfile>(audioprofile + mixName_static[0]);
                // Channel 0 returns to its saved level.
                mixer_num = ap.mixer_volume;//save
                ap.flag_change(false);
                float value = mixer_num / 100f;
                float valueb = Mathf.Sqrt(value) * 80f - 80f;
               
                Debug.Log("set_value" + value.ToString());
                bool b = audiomixer.SetFloat(ap.mixer_name, valueb);//set
                if (b)
                {
                    Debug.Log("set_Float:" + b.ToString());

                }
                else
                {
                    Debug.Log("set_Float:" + b.ToString());

                    b = audiomixer.SetFloat(ap.mixer_name, valueb);
                    Debug.Log("re_set_Float:" + b.ToString());


                }

                BayatGames.SaveGameFree.SaveGame.Save(audioprofile + ap.mixer_name, ap);

                AudioProfile ap2 = BayatGames.SaveGameFree.SaveGame.Load<AudioProfile>(audioprofile + mixName_static[1]);
                // Channel 1 is driven to -80 dB and flagged muted, while its saved mixer_volume
                // stays unchanged.
                float mixer_num2 = 0;
                ap2.flag_change(true);
                float value2 = mixer_num2 / 100f;
                float valueb2 = Mathf.Sqrt(value2) * 80f - 80f;

                Debug.Log("set_value" + value2.ToString());
                bool b2 = audiomixer.SetFloat(ap2.mixer_name, valueb2);//set
                if (b2)
                {
                    Debug.Log("set_Float:" + b2.ToString());

                }
                else
                {
                    Debug.Log("set_Float:" + b2.ToString());

                    b2 = audiomixer.SetFloat(ap2.mixer_name, valueb2);
                    Debug.Log("re_set_Float:" + b2.ToString());


                }

                BayatGames.SaveGameFree.SaveGame.Save(audioprofile + ap2.mixer_name, ap2);
            }
            num_static = 2;
        }
        else if (num_static == 2)
        {
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 0)
            {
                // Target state 3: both flags are false, so both toggles mute.
                audiosetting[0].ap.flag_change(false);
                audiosetting[1].ap.flag_change(false);
                audiosetting[0].Slider_Mute();
                audiosetting[1].Slider_Mute();
            }
            else
            {
                AudioProfile ap = BayatGames.SaveGameFree.SaveGame.Load<AudioProfile>(audioprofile + mixName_static[0]);
                // Both channels go to -80 dB here, with their saved volumes untouched.
                mixer_num = 0;//save
                ap.flag_change(true);
                float value = mixer_num / 100f;
                float valueb = Mathf.Sqrt(value) * 80f - 80f;
               
                Debug.Log("set_value" + value.ToString());
                bool b = audiomixer.SetFloat(ap.mixer_name, valueb);//set
                if (b)
                {
                    Debug.Log("set_Float:" + b.ToString());

                }
                else
                {
                    Debug.Log("set_Float:" + b.ToString());

                    b = audiomixer.SetFloat(ap.mixer_name, valueb);
                    Debug.Log("re_set_Float:" + b.ToString());


                }

                BayatGames.SaveGameFree.SaveGame.Save(audioprofile + ap.mixer_name, ap);

                AudioProfile ap2 = BayatGames.SaveGameFree.SaveGame.Load<AudioProfile>(audioprofile + mixName_static[1]);
                float mixer_num2 = 0;
                ap2.flag_change(true);
                float value2 = mixer_num2 / 100f;
                float valueb2 = Mathf.Sqrt(value2) * 80f - 80f;

                Debug.Log("set_value" + value2.ToString());
                bool b2 = audiomixer.SetFloat(ap2.mixer_name, valueb2);//set
                if (b2)
                {
                    Debug.Log("set_Float:" + b2.ToString());

                }
                else
                {
                    Debug.Log("set_Float:" + b2.ToString());

                    b2 = audiomixer.SetFloat(ap2.mixer_name, valueb2);
                    Debug.Log("re_set_Float:" + b2.ToString());


                }

                BayatGames.SaveGameFree.SaveGame.Save(audioprofile + ap2.mixer_name, ap2);
            }
            num_static = 3;

        }
        else if (num_static == 3)
        {
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 0)
            {
                // Target state 0: both flags are true, so both toggles unmute and restore the
                // saved levels.
                audiosetting[0].ap.flag_change(true);
                audiosetting[1].ap.flag_change(true);
                audiosetting[0].Slider_Mute();
                audiosetting[1].Slider_Mute();
            }
            else
            {
                AudioProfile ap = BayatGames.SaveGameFree.SaveGame.Load<AudioProfile>(audioprofile + mixName_static[0]);
                // Both channels are restored from their saved mixer_volume values.
                mixer_num = ap.mixer_volume ;//save
                ap.flag_change(false);
                float value = mixer_num / 100f;
                float valueb = Mathf.Sqrt(value) * 80f - 80f;

                Debug.Log("set_value" + value.ToString());
                bool b = audiomixer.SetFloat(ap.mixer_name, valueb);//set
                if (b)
                {
                    Debug.Log("set_Float:" + b.ToString());

                }
                else
                {
                    Debug.Log("set_Float:" + b.ToString());

                    b = audiomixer.SetFloat(ap.mixer_name, valueb);
                    Debug.Log("re_set_Float:" + b.ToString());


                }

                BayatGames.SaveGameFree.SaveGame.Save(audioprofile + ap.mixer_name, ap);

                AudioProfile ap2 = BayatGames.SaveGameFree.SaveGame.Load<AudioProfile>(audioprofile + mixName_static[1]);
                float mixer_num2 = ap2.mixer_volume;
                ap2.flag_change(false);
                float value2 = mixer_num2 / 100f;
                float valueb2 = Mathf.Sqrt(value2) * 80f - 80f;

                Debug.Log("set_value" + value2.ToString());
                bool b2 = audiomixer.SetFloat(ap2.mixer_name, valueb2);//set
                if (b2)
                {
                    Debug.Log("set_Float:" + b2.ToString());

                }
                else
                {
                    Debug.Log("set_Float:" + b2.ToString());

                    b2 = audiomixer.SetFloat(ap2.mixer_name, valueb2);
                    Debug.Log("re_set_Float:" + b2.ToString());


                }

                BayatGames.SaveGameFree.SaveGame.Save(audioprofile + ap2.mixer_name, ap2);
            }
            num_static = 0;
        }
        Debug.Log("num_static::" + num_static.ToString());

    }

    /// <summary>
    /// Slider change handler for panel num, where num indexes the AudioSetting array in
    /// volume_panels order.
    /// </summary>
    public void ValueChange(int num)
    {
        if (complete)
        {
            Debug.Log("here");
            Debug.Log(audiosetting.Length);
            audiosetting[num].Slider_ValueChange();

        }
    }
    /// <summary>
    /// Moves panel num's slider down by 10; the Slider clamps the result to its own range.
    /// </summary>
    public void ValueDown_Button(int num)
    {
        audiosetting[num].Slider_ValueChange_Button(false);
    }
    public void ValueUp_Button(int num)
    {
        audiosetting[num].Slider_ValueChange_Button(true);
    }
    public void MuteButton(int num)
    {
        audiosetting[num].Slider_Mute();
    }
    /// <summary>
    /// Closes the panel and re-derives num_static, since slider changes made while it was open may
    /// have muted or unmuted channels.
    /// </summary>
    public void BackButton_Push()
    {
        base_panel.SetActive(false);
        backbutton.SetActive(false);
        audiosettingbutton.SetActive(true);
        StartCoroutine(NumCheck());
    }

    public void BackButton2_Push()
    {
        base_panel.SetActive(false);
        backbutton.SetActive(false);
        audiosettingbutton.SetActive(false);
    }
    /// <summary>
    /// Opens the panel with its back button; AudioSettingButton2_Push opens it without one.
    /// </summary>
    public void AudioSettingButton_Push()
    {
        base_panel.SetActive(true);
        backbutton.SetActive(true);
        audiosettingbutton.SetActive(false);
    }
    public void AudioSettingButton2_Push()
    {
        base_panel.SetActive(true);
        backbutton.SetActive(false);
        audiosettingbutton.SetActive(false);
    }




    /// <summary>
    /// Binds one volume panel to one saved AudioProfile. It is built with new rather than added as
    /// a component, and it reaches the static sprites and mixer of AudioSetting_Canvas through
    /// nesting. The slider shows the live level, 0 while muted, and the profile keeps the last
    /// unmuted level plus the mute flag.
    /// </summary>
    class AudioSetting : AudioSetting_Canvas
    {
        const string audioprofile = "AUDIO_PROFILE_";
        Slider slider { get; set; }
        TextMeshProUGUI text_tmp { get; set; }
        Image volume_image { get; set; }
        public AudioProfile ap { get; set; }
        float min = -80;
        float max;
        float center;

        public int my_number { get; set; }
        public AudioSetting(GameObject object_, int number, string name_ap)
        {
            slider = object_.GetComponentInChildren<Slider>();
            // Index 1 takes the second match in hierarchy order. GetComponentsInChildren includes
            // the panel itself, and fewer than two matches throws.
            text_tmp = object_.GetComponentsInChildren<TextMeshProUGUI>()[1];
            volume_image = object_.GetComponentsInChildren<Image>()[1];
            my_number = number;


            // With no saved profile, the slider's current value becomes the stored volume,
            // unmuted, and is saved at once; otherwise the slider takes the stored volume.
            if (BayatGames.SaveGameFree.SaveGame.Load<AudioProfile>(audioprofile + name_ap) == null)
            {
                ap = new AudioProfile(name_ap, slider.value, false);
                BayatGames.SaveGameFree.SaveGame.Save(audioprofile + ap.mixer_name, ap);
            }
            else
            {
                ap = BayatGames.SaveGameFree.SaveGame.Load<AudioProfile>(audioprofile + name_ap);
                slider.value = ap.mixer_volume;
            }

            // A muted channel shows 0 on its slider while mixer_volume keeps the level to restore.
            if (ap.mixer_mute)
            {
                slider.value = 0;
            }
            VolumeImage_Change(slider.value);
        }
        public void Slider_ValueChange()
        {
            Debug.Log("Slider_Change");

            // While muted, the slider level is not stored, so mixer_volume still holds the
            // pre-mute level.
            if (!ap.mixer_mute)
            {
                ap.volume_change(slider.value);
            }
            // Saved on every change, muted or not, under the same key the constructor reads.
            BayatGames.SaveGameFree.SaveGame.Save(audioprofile + ap.mixer_name, ap);
            VolumeImage_Change(slider.value);



        }
        public void Slider_ValueChange_Button(bool up)
        {

            if (up)
            {
                slider.value += 10;
            }
            else
            {
                slider.value -= 10;
            }
        }
        public void Slider_Mute()
        {
            Debug.Log("Mute_" + ap.mixer_mute.ToString());

            // Muting zeroes the slider but keeps mixer_volume; unmuting puts that stored level
            // back on the slider. Example: stored 70, mute shows 0, unmute shows 70.
            if (!ap.mixer_mute)
            {
                ap.flag_change(true);
                slider.value = 0;
            }
            else
            {
                ap.flag_change(false);
                slider.value = ap.mixer_volume;
            }
            BayatGames.SaveGameFree.SaveGame.Save(audioprofile + ap.mixer_name, ap);
            // The icon refresh also pushes the level to the mixer, so mute and unmute take effect
            // at once.
            VolumeImage_Change(slider.value);


        }
        /// <summary>
        /// Shows the rounded value and picks the icon by thirds: above 66.6 uses index 3, above
        /// 33.3 index 2, from 0.8 index 1, below that index 0. Any value from 0.8 up clears the
        /// mute flag, so raising a muted slider unmutes the channel; below 0.8 the flag is left as
        /// is. It ends by writing the level to the mixer.
        /// </summary>
        public void VolumeImage_Change(float value)
        {
            text_tmp.text = value.ToString("F0");
            if (value > 66.6f)
            {
                if (volume_image != null)
                {
                    volume_image.sprite = volumeimages[3];
                }


                if (ap.mixer_mute)
                {
                    ap.flag_change(false);
                }

            }
            else if (value > 33.3f)
            {
                if (volume_image != null)
                {
                    volume_image.sprite = volumeimages[2];
                }

                if (ap.mixer_mute)
                {
                    ap.flag_change(false);
                }

            }
            else if (value >= 0.8f)
            {
                if (volume_image != null)
                {
                    volume_image.sprite = volumeimages[1];
                }

                if (ap.mixer_mute)
                {
                    ap.flag_change(false);
                }
            }
            else
            {
                if (volume_image != null)
                {
                    volume_image.sprite = volumeimages[0];
                }
            }
            MixerValue_Change();
        }
        /// <summary>
        /// Converts the slider level to decibels with the same square-root curve as MixerChange.
        /// For example, 49 gives 0.7 * 80 - 80 = -24 dB, which is set on the exposed mixer
        /// parameter named by mixer_name.
        /// </summary>
        public void MixerValue_Change()
        {
            float value = slider.value / 100f;
            float valueb = Mathf.Sqrt(value) * 80f - 80f;

            Debug.Log("set_value" + value.ToString());
            bool b = audiomixer.SetFloat(ap.mixer_name, valueb);//set
            if (b)
            {
                Debug.Log("set_Float:" + b.ToString());

            }
            else
            {
                Debug.Log("set_Float:" + b.ToString());

                b = audiomixer.SetFloat(ap.mixer_name, valueb);
                Debug.Log("re_set_Float:" + b.ToString());


            }
        }

    }

    /// <summary>
    /// Stored record per channel: the exposed mixer parameter name, the last unmuted level and the
    /// mute flag. The setters are private, so changes go through volume_change and flag_change.
    /// </summary>
    class AudioProfile
    {
        public string mixer_name { get; private set; }
        public float mixer_volume { get; private set; }
        public bool mixer_mute { get; private set; }
        public AudioProfile(string mixer_name)
        {
            this.mixer_name = mixer_name;
        }
        public AudioProfile(string mixer_name, float mixer_volume, bool mixer_mute)
        {
            this.mixer_name = mixer_name;
            this.mixer_volume = mixer_volume;
            this.mixer_mute = mixer_mute;
        }
        public void volume_change(float value)
        {
            mixer_volume = value;
        }
        public void flag_change(bool value)
        {
            mixer_mute = value;
        }
    }


}
