/*
 * Keeps one persistent canvas whose icon follows, every frame, the position read from
 * exe_awake.Eyes_X and Eyes_Y. A static flag lets the first instance survive scene loads and
 * destroys the later ones. Start applies the saved visibility and icon shape. The Z key and
 * GazeViewPropaty switch visibility, and Set_Icon changes and saves the shape.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Gaze_Display : MonoBehaviour
{
    [SerializeField]
    //表示するアイコンの管理
    private Sprite[] circle_Icon=new Sprite[2];

    //視線誘導・リアルタイム表示アイコンを管理する
    [SerializeField]
    private GameObject move_Icon;
    //リアルタイム表示を管理するCanvasを管理する
    [SerializeField]
    private Canvas canvas;
    //表示するアイコンの大きさ
    private RectTransform icon_Transform;

    //ゲーム画面起動中に破棄しないオブジェクトの生成をするか
    private static bool is_Exist;

    //リアルタイム表示をオンオフを管理する値
    private static bool is_Enable;

    //設定の同ステーを管理するもの
    private GazeViewPropaty viewPropaty;

    public bool Is_Enable
    {
        get => is_Enable;
        set
        {
            is_Enable = value;
            canvas.enabled = value;
            // Every assignment saves the state, including the one in Start that only restores it.
            SettingRepository.Save(SettingRepository.GeneralSetting.GazeView, is_Enable.ToString());
        }
    }

    private void Awake()
    {
        // The canvas is hidden at the end of Awake on both branches, so nothing shows until Start
        // applies the saved state.
        if(!is_Exist)
        {
            //初回
            is_Exist = true;
            //画面が読み込まれても破棄せずにメモリに残す
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            //初回以外
            //シーンが読み込まれたとき２個目以降のオブジェクトを破棄する
            Destroy(gameObject);
        }
        //不可視状態にしておく
        canvas.enabled = false;
    }

	// Use this for initialization
	void Start ()
    {
        icon_Transform = move_Icon.GetComponent<RectTransform>();

        Is_Enable = Convert.ToBoolean(SettingRepository.Load(SettingRepository.GeneralSetting.GazeView));
        canvas.enabled = Is_Enable;

        //アイコンの形状を変更する
        int circle_num = int.Parse(SettingRepository.Load(SettingRepository.GeneralSetting.GazeViewImageNumber));
        move_Icon.GetComponent<Image>().sprite = circle_Icon[circle_num];
        // Icon 0 is sized 50 by 50 and any other number 130 by 130.
        if (circle_num == 0)
            icon_Transform.sizeDelta = new Vector2(50, 50);
        else
            icon_Transform.sizeDelta = new Vector2(130, 130);

    }

	// Update is called once per frame
	void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Z))
        {
            viewPropaty = FindObjectOfType<GazeViewPropaty>();
            Debug.Log(viewPropaty);
            if (viewPropaty != null)
            {
                // Flipping the panel slider between 0 and 1 keeps its label in step, and its
                // listener sets Is_Enable. Without the panel, the property is flipped directly.
                viewPropaty.Enable_Swich.value = 1f - viewPropaty.Enable_Swich.value;
            }
            else
            {
                Is_Enable = !Is_Enable;
                Debug.Log(Is_Enable);
            }
        }

        Vector2 cursor_pos = new Vector2(exe_awake.Eyes_X, exe_awake.Eyes_Y);
        icon_Transform.position = cursor_pos;
        
	}
    //視線誘導リアルタイム画像設定UIからこのメソッドを持ってきてアイコンの形状を変更して設定を保存する
    public void Set_Icon(int num)
    {
        move_Icon.GetComponent<Image>().sprite = circle_Icon[num];
        icon_Transform = move_Icon.GetComponent<RectTransform>();
        if (num == 0)
            icon_Transform.sizeDelta = new Vector2(50, 50);
        else
            icon_Transform.sizeDelta = new Vector2(130, 130);
        // The number is saved as text, which Start reads back with int.Parse.
        SettingRepository.Save(SettingRepository.GeneralSetting.GazeViewImageNumber, num.ToString());
    }
}
