/*
 * Plays the click sound and loads the "second" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Button_start_normal : MonoBehaviour
{
    public AudioClip SE;

    public void Button_normal()
    {
        GetComponent<AudioSource>().PlayOneShot(SE);
        SceneManager.LoadScene("second");
    }
}
