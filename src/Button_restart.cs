/*
 * Stops the webcam when NOP is 5, reloads the "second" scene and restores the remembered gun sound
 * and ball type. LoadScene finishes on the next frame, so these values are set before the new
 * scene starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Button_restart : MonoBehaviour
{
    public AudioClip SE;

    public void Button_Restart()
    {
        if (Num_Of_Panels.NOP == 5 && Create_Panel.webCamTexture != null)
        {
            Create_Panel.webCamTexture.Stop();
        }
        GetComponent<AudioSource>().PlayOneShot(SE);
        SceneManager.LoadScene("second");

        Gun_SE_Select.Gun_SE_Num = Restart_Click.Remember_Gun_SE_type;
        shateki_manege.Ball_type = Restart_Click.remember_ball_type;
    }
}
