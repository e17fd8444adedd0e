/*
 * Drives the settings panel for the live gaze icon shown by Gaze_Display. Start shows the saved
 * on/off state on a 0/1 slider, with a green ON or red OFF label, and highlights the saved icon
 * button. It then wires the buttons and the slider: an icon click calls Gaze_Display.Set_Icon and
 * re-highlights the buttons, and a slider change goes through ChangeEnable into
 * Gaze_Display.Is_Enable.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GazeViewPropaty : MonoBehaviour
{
    [SerializeField]
    //オンオフボタンの状態を取得する
    public Slider Enable_Swich;
    [SerializeField]
    //オンオフボタンの文字を動的に変える用
    private TextMeshProUGUI enable_Text;
    [SerializeField]
    //オンオフボタンの背景を動的に変える用
    private Image backGround;

    [SerializeField]
    //アイコンの画像を格納しておく
    Button[] IconButton=new Button[2];

    //視線誘導とかリアルタイムで表示するクラス
    private Gaze_Display gaze_Display;
    
    //ゲーム開始時の処理
    void Start ()
    {
        gaze_Display = FindObjectOfType<Gaze_Display>();
        // The slider is set to the saved state before its listener is added.
        if(Convert.ToBoolean(SettingRepository.Load(SettingRepository.GeneralSetting.GazeView)))
        {
            Enable_Swich.value = 1;
            backGround.color = Color.green;
            enable_Text.text = "ON";
        }
        else
        {
            Enable_Swich.value = 0;
            backGround.color = Color.red;
            enable_Text.text = "OFF";
        }

        //保存してある値をDBから取得
        int image_num=int.Parse(SettingRepository.Load(SettingRepository.GeneralSetting.GazeViewImageNumber));


        // The selected icon is drawn at full brightness and the others in 0.3 grey; a saved number
        // outside the array leaves every button grey.
        for(int i=0;i< IconButton.Length; i++)
        {
            Color _color;
            if (i == image_num)
                _color = new Color(1,1,1,1);
            else
                _color= new Color(0.3f, 0.3f, 0.3f, 1);
            IconButton[i].GetComponent<Image>().color=_color;
        }

        for(int i=0; i< IconButton.Length; i++)
        {
            // Copying i gives each closure its own index. Capturing i itself would hand every
            // listener the value after the loop, which is 2 with two buttons.
            int b_id = i;
            IconButton[i].onClick.AddListener(() =>
            {
                //視線誘導リアルタイム表示アイコンを更新する
                gaze_Display.Set_Icon(b_id);
                for (int buhi = 0; buhi < IconButton.Length; buhi++)
                {
                    Color liku;
                    if (b_id == buhi)
                        liku = new Color(1, 1, 1, 1);
                    else
                        liku = new Color(0.3f, 0.3f, 0.3f, 1);
                    IconButton[buhi].GetComponent<Image>().color = liku;
                }
            });
        }


        //視線誘導・リアルタイム表示画像のオンオフに対応するメソッド
        Enable_Swich.onValueChanged.AddListener(a => ChangeEnable((int)Enable_Swich.value));
	}

	// Update is called once per frame
	void Update ()
    {
		
	}
    //視線誘導・リアルタイム表示アイコンのオンオフを切り替える
    public void ChangeEnable(int num)
    {
        
        // Any value other than 1 counts as off, so a slider value of 0 turns the canvas off
        // through the Is_Enable setter.
        if (num ==1)
        {
            gaze_Display.Is_Enable = true;
            backGround.color = Color.green;
            enable_Text.text = "ON";
        }
        else
        {
            gaze_Display.Is_Enable = false;
            backGround.color = Color.red;
            enable_Text.text = "OFF";
        }
        // The on/off state is saved by the Is_Enable setter; the icon number is the icon buttons' to save.
    }
}
