/*
 * Two checkbox buttons act as a pair that chooses between the EyeMotMouce and Extarnal options. A
 * click plays a sound, sets shateki_manege.Is_SelectBlock to true or false, and refreshes which
 * check icon is shown. Each icon is looked up once in Awake as its button's first child Image.
 */
using UnityEngine;
using UnityEngine.UI;
using BayatGames.SaveGameFree;

public class EyeTrackingController : MonoBehaviour
{
    [SerializeField] private Button CheckBox_EyeMotMouce;
    [SerializeField] private Button CheckBox_Extarnal;
    Image CheckIcon_EyeMoTMouce;
    Image CheckIcon_Extarnal;
    AudioSource SE_Audio;
    [SerializeField] AudioClip SE;




    private void Awake()
    {

        SE_Audio = GetComponent<AudioSource>();

        CheckIcon_EyeMoTMouce = CheckBox_EyeMotMouce.transform.GetChild(0).GetComponent<Image>();
        CheckIcon_Extarnal = CheckBox_Extarnal.transform.GetChild(0).GetComponent<Image>();



    }

    void Start()
    {

        Refresh_CheckboxIcon();



        CheckBox_EyeMotMouce.onClick.AddListener(() =>
        {
            SE_Audio.PlayOneShot(SE);
            shateki_manege.Is_SelectBlock = true;
            Refresh_CheckboxIcon();
        });
        CheckBox_Extarnal.onClick.AddListener(() =>
        {
            SE_Audio.PlayOneShot(SE);
            shateki_manege.Is_SelectBlock = false;
            Refresh_CheckboxIcon();
        });




    }

    void Update()
    {


    }

    void Refresh_CheckboxIcon()
    {
        // The icons follow the saved "Is_SelectBlock" key (default true) rather than the field
        // just set, so they change only when that key holds the new value.
        if (SaveGame.Load<bool>("Is_SelectBlock", true))
        {
            CheckIcon_EyeMoTMouce.enabled = true;
            CheckIcon_Extarnal.enabled = false;
        }
        else if (!SaveGame.Load<bool>("Is_SelectBlock", true))
        {
            CheckIcon_EyeMoTMouce.enabled = false;
            CheckIcon_Extarnal.enabled = true;
        }
    }
}
