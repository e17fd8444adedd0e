/*
 * Takes a timestamped PNG screenshot and gives shutter feedback from one object that is kept
 * across scene loads. ScreenShot starts a coroutine that creates the output folder if needed,
 * requests the capture, plays the camera sound and then flashes the shutter image for 0.2 seconds.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Capture : MonoBehaviour
{
	[SerializeField]
    AudioClip Camera_Sound;
    AudioSource SE_Audio;

    /// <summary>
    /// Static, so it outlives scene loads: the first instance to start claims it and each later
    /// copy destroys itself.
    /// </summary>
    static GameObject CaptureObject;

    [SerializeField]
    Image shutter_Image;

    void Start()
    {
        if (CaptureObject == null)
        {
            CaptureObject = gameObject;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
        }

        SE_Audio = GetComponent<AudioSource>();
    }

    void Update()
    {

    }

    public void ScreenShot()
    {  
        StartCoroutine(Shutter_Coroutine());
    }

    IEnumerator Shutter_Coroutine()
    {

        string dirPath = Application.dataPath + @"/../YOUR_RECORD/ScreenShot/";
        // Names are timestamped to the second, so two shots taken within the same second write to
        // the same file.
        string date_name = DateTime.Now.ToString("yyyyMMddHHmmss");

        if (!System.IO.Directory.Exists(dirPath))
        {
            System.IO.Directory.CreateDirectory(dirPath);
        }
        ScreenCapture.CaptureScreenshot(dirPath + date_name + ".png");
        SE_Audio.PlayOneShot(Camera_Sound);

        // Unity takes the requested screenshot at the end of the current frame, so waiting one
        // frame here keeps the shutter image out of the saved picture.
        yield return null;

        shutter_Image.enabled = true;
        yield return new WaitForSeconds(0.2f);
        shutter_Image.enabled = false;
    }
}
