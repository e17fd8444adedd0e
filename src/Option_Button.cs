/*
 * Switches between the main, option, image-select and real-mode screens by enabling or disabling
 * their Canvas components, playing the select sound on each switch. Option_Btn hides the audio and
 * BGM/SE buttons while the option canvas is shown, and Back_Button and Back_Option_Btn show them
 * again.
 */
using UnityEngine;

public class Option_Button : MonoBehaviour
{
    public GameObject Canvas;
    public GameObject Option_Canvas;

    public GameObject ImageSelectCanvas;

    public AudioSource selectSE;

    [SerializeField]
    private GameObject audio_btn;

    [SerializeField]
    private GameObject bgm_se_btn;

    [SerializeField]
    private SelectImageBtn selectImage;







    public GameObject RealModeCanvas;//,RealModeCanvasを参照




    private void Awake()
    {
        
    }

    void Update()
    {
        
    }




	/// <summary>
	/// Returns from the option canvas to the main canvas and restores the two audio buttons hidden
	/// by Option_Btn.
	/// </summary>
	public void Back_Button() 
	{
		selectSE.Play();
		Canvas.GetComponent<Canvas>().enabled=true;	
		Option_Canvas.GetComponent<Canvas>().enabled=false;
        audio_btn.SetActive(true);
        bgm_se_btn.SetActive(true);
	}

    public void Option_Btn()
    {
        selectSE.Play();
        Canvas.GetComponent<Canvas>().enabled = false;
        Option_Canvas.GetComponent<Canvas>().enabled = true;
        audio_btn.SetActive(false);
        bgm_se_btn.SetActive(false);
    }



    /// <summary>
    /// Closes the image-select screen through the scene's ImageSelectCanvasController and the
    /// SelectImageBtn, then returns to the option canvas; the null checks let the audio buttons be
    /// missing.
    /// </summary>
    public void Back_Option_Btn()
    {
        FindObjectOfType<ImageSelectCanvasController>().Close();
        selectImage.Close_ImageCanvas();
        selectSE.Play();
        ImageSelectCanvas.GetComponent<Canvas>().enabled = false;
        Option_Canvas.GetComponent<Canvas>().enabled = true;
        if(audio_btn!=null)
        {
            audio_btn.SetActive(true);
        }
        if(bgm_se_btn!=null)
        {
            bgm_se_btn.SetActive(true);
        }
    }




    /// <summary>
    /// Leaves the real-mode selection screen and goes back to the main canvas.
    /// </summary>
    public void BackBtn_ForRealMode()
    {
        selectSE.Play();
        Canvas.GetComponent<Canvas>().enabled = true;
        RealModeCanvas.GetComponent<Canvas>().enabled = false;//本番モード選択画面を見えなくする
    }




    public void ClickedQuitBtn()
    {
        Application.Quit();
        selectSE.Play();
    }




}
