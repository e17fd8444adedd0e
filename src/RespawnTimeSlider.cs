/*
 * Keeps StaticVariableField.RespawnTime_flo, the slider and the time label in step, within 1 to 10
 * seconds in steps of 0.1. The Up and Down buttons move the value one step and save at once.
 * Dragging calls ValueChanged, which truncates to tenths, and letting go saves through
 * ValueChangedMouseUp. Update polls RespawnEnabled to set whether the slider can be used and the
 * label colour. LoadData redraws everything from the stored time after a load.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// リスポーンのタイムを変更するスライダーのスクリプト
/// </summary>
public class RespawnTimeSlider : MonoBehaviour
{
    //定数
    private const float ROUND_NUM = 0.1f;   //切り捨てる単位
    /// <summary>
    /// The step used by the Up and Down buttons.
    /// </summary>
    private const float VALUE = 0.1f;   //増減量(スライダーの時間効果は小数点第一位まで)
    private const float RESPAWNTIME_MAX = 10f;  //リスポーンタイムの制限(MAX)
    private const float RESPAWNTIME_MIN = 1f;   //リスポーンタイムの制限(MIN)

    [SerializeField] private Slider respawnTime_slider; //スライダー
    [SerializeField] private Text respawnTime_txt;  //TIme表示テキスト
    [SerializeField] private AudioSource selectSE;  //SE
    [SerializeField] private LoadSaveData loadSaveData; /* セーブデータ */

    void Start ()
    {
        //スライダー値、テキストの変更
        respawnTime_slider.value = StaticVariableField.RespawnTime_flo;
        respawnTime_txt.text = StaticVariableField.RespawnTime_flo.ToString("N1") + "s";
	}
	
	//常時リスポーンタイム確認
	void Update()
	{
        if(StaticVariableField.RespawnEnabled == true)
		{
			respawnTime_slider.interactable = true;
			// Strict comparisons mean exactly 1 or exactly 10 falls to the green branch.
			if ((StaticVariableField.RespawnTime_flo < RESPAWNTIME_MAX) && (StaticVariableField.RespawnTime_flo > RESPAWNTIME_MIN)){
                respawnTime_txt.color = new Color(1, 1, 1);  //100%  
            }
			else{
                respawnTime_txt.color = new Color(0, 1, 0);  //0%　＆＆　10%
            }
		}

        if (StaticVariableField.RespawnEnabled == false)
        {
            respawnTime_slider.interactable = false;    //操作不可
            respawnTime_txt.color = new Color(0.5f, 0.5f, 0.5f);
        }
            
    }

    /* Upボタンを押したときの動作 */
    public void Update_RespawnTime_Up()
    {
		// The guard checks the value before the step, so the clamp below catches a step that
		// passes 10.
		if (StaticVariableField.RespawnTime_flo < RESPAWNTIME_MAX)
        {
            //スライダーの値、テキスト、リスポーンタイムを増加
			StaticVariableField.RespawnTime_flo = StaticVariableField.RespawnTime_flo + VALUE;
			this.respawnTime_slider.value = StaticVariableField.RespawnTime_flo;
            this.respawnTime_txt.text = StaticVariableField.RespawnTime_flo.ToString("N1") + "s";

            if (StaticVariableField.RespawnTime_flo > RESPAWNTIME_MAX) {
                StaticVariableField.RespawnTime_flo = RESPAWNTIME_MAX;   //値が最大を超えないかチェック
            }

            /* セーブ */
            loadSaveData.Save(UseImageSelectManager.PlayerName);

            /* SE */
            selectSE.Play();
        }
    }

    /* Downボタンを押したときの動作 */
    public void Update_RespawnTime_Down(){
		// Like Up: the guard checks before subtracting, and the clamp keeps the value from going
		// below 1.
		if (StaticVariableField.RespawnTime_flo > RESPAWNTIME_MIN)
        {
            //スライダーの値、テキスト、リスポーンタイムを減少
			StaticVariableField.RespawnTime_flo = StaticVariableField.RespawnTime_flo - VALUE;
			this.respawnTime_slider.value = StaticVariableField.RespawnTime_flo;
            this.respawnTime_txt.text = StaticVariableField.RespawnTime_flo.ToString("N1") + "s";

			if (StaticVariableField.RespawnTime_flo < RESPAWNTIME_MIN) {
                StaticVariableField.RespawnTime_flo = RESPAWNTIME_MIN;   //値が最小を下回らないかチェック
            }

            /* セーブ */
            loadSaveData.Save(UseImageSelectManager.PlayerName);

            /* SE */
            selectSE.Play();
        }
    }

    /// <summary>
    /// The truncated value is written back to the slider, so the handle snaps to tenths, e.g. 3.47
    /// to 3.4. The label colour is then chosen here directly.
    /// </summary>
    public void ValueChanged(){
		float tmp;
		tmp = Round();

		this.respawnTime_slider.value = tmp;
		StaticVariableField.RespawnTime_flo = tmp;
		this.respawnTime_txt.text = tmp.ToString("N1") + "s";

		//テキスト色変更(1.0,10.0ならは緑になる)
		if (StaticVariableField.RespawnTime_flo < RESPAWNTIME_MIN + 0.1f || StaticVariableField.RespawnTime_flo > RESPAWNTIME_MAX - 0.1f) {
			respawnTime_txt.color = new Color(0, 1, 0);  //0%　＆＆　10%
		}
		else {
			respawnTime_txt.color = new Color(1, 1, 1);  //100%
		}
	}

    /* スライダーを離したときにセーブする */
    public void ValueChangedMouseUp()
    {
        /* セーブ */
        loadSaveData.Save(UseImageSelectManager.PlayerName);
    }

    /// <summary>
    /// Redraws the slider and label from the loaded time. Colours are set only while respawn is
    /// enabled; otherwise Update's grey applies.
    /// </summary>
    public void LoadData(){
        float tmp;
        tmp = StaticVariableField.RespawnTime_flo;

        this.respawnTime_slider.value = tmp;
        StaticVariableField.RespawnTime_flo = tmp;
        this.respawnTime_txt.text = tmp.ToString("N1") + "s";

        //テキスト色変更(1.0,10.0ならは緑になる)
        if (StaticVariableField.RespawnTime_flo < RESPAWNTIME_MIN + 0.1f || StaticVariableField.RespawnTime_flo > RESPAWNTIME_MAX - 0.1f)
        {
            if (StaticVariableField.RespawnEnabled)
            {
                respawnTime_txt.color = new Color(0, 1, 0);  //0%　＆＆　10%
            }
        }
        else
        {
            if (StaticVariableField.RespawnEnabled)
            {
                respawnTime_txt.color = new Color(1, 1, 1);  //100%  
            }
        }
    }

    /* 値を小数点第一位で切り捨てた値を返す関数 */
    private float Round(){
        // Truncates rather than rounds: slider 3.47 becomes (int)34.7 = 34, times 0.1 gives 3.4. The
        // small margin keeps float error (2.1 reading as 20.999) from dropping it to 2.0.
        return (int)(this.respawnTime_slider.value / ROUND_NUM + 0.001f) * ROUND_NUM;
    }
}
