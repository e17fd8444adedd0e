/*
 * Menu buttons that play the select sound and, after a 0.5 s wait, load TitleScene or quit the
 * application.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Option_Button2 : MonoBehaviour {

    public AudioSource selectSE;

    public void Back_Button()
    {
        selectSE.Play();
        StartCoroutine(Delay());
    }

    public void ClickedQuitBtn()
    {
        selectSE.Play();
        StartCoroutine(Delay2());
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("TitleScene");
    }
    IEnumerator Delay2()
    {
        yield return new WaitForSeconds(0.5f);
        Application.Quit();
    }
}
