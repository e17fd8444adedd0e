/*
 * Plays a click sound and then asks the application to quit.
 */
using UnityEngine;

public class Button_Exit : MonoBehaviour
{
    public AudioClip SE;

    public void Button_exit()
    {
        GetComponent<AudioSource>().PlayOneShot(SE);
        Application.Quit();
    }
}
