/*
 * Switches the title screen between its main view and a credits view: Credit_Available hides the
 * main camera, main canvas and audio-setting button, shows the credit camera, canvas and back
 * button, and starts the camera's "Zoom" animation. Back_Btn_Clicked undoes each of those toggles,
 * and both play the select sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Credit_Btn : MonoBehaviour
{
    public GameObject Credit_Image, Back_Btn, CreditCamera, MainCamera, MainCanvas, CreditCanvas;
    public AudioSource Select_SE;
    bool creditBool;
    [SerializeField] GameObject AudioSettingButton;


    void Awake()
    {


    }
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {


    }

    public void Credit_Available()
    {

        Back_Btn.SetActive(true);
        MainCamera.SetActive(false); CreditCamera.SetActive(true);
        // The main canvas is hidden by disabling its Canvas component, so its GameObject stays
        // active while the credit canvas is shown.
        MainCanvas.GetComponent<Canvas>().enabled = false; CreditCanvas.SetActive(true);

        CreditCamera.GetComponent<Animator>().SetBool("Zoom", true);
        Select_SE.GetComponent<AudioSource>().Play();
        AudioSettingButton.SetActive(false);



    }
    public void Back_Btn_Clicked()
    {
        AudioSettingButton.SetActive(true);
        Back_Btn.SetActive(false);
        CreditCamera.SetActive(false); MainCamera.SetActive(true);
        MainCanvas.GetComponent<Canvas>().enabled = true; CreditCanvas.SetActive(false);
        CreditCamera.GetComponent<Animator>().SetBool("Zoom", false);
        Select_SE.GetComponent<AudioSource>().Play();
    }
}
