/*
 * Switches the respawn-time controls between usable and greyed out to match
 * StaticVariableField.RespawnEnabled. Start applies the current state. Update polls the flag and
 * reapplies the state only when it differs from the last value seen.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// リスポーンモードがオンの時に、UIを操作可能にする
/// </summary>
public class RespawnModeEnabled : MonoBehaviour {

    [SerializeField] private Text respawnTimeText;    //リスポーンタイムのテキストコンポーネント
    [SerializeField] private Button respawnTimeUpBtn;   //リスポーンタイムを増加
    [SerializeField] private Button respawnTimeDownBtn; //リスポーンタイムを減少
    [SerializeField] private Slider respawnTimeSlider;  //リスポーンタイムのスライダー
    [SerializeField] private Image respawnTimeSliderHandleImage;    //リスポーンタイムのスライダーの操作部分の画像
    [SerializeField] private GameObject respawnTimeUpBtn_Grayout_obj;    //リスポーンタイムのUpのグレーアウトのゲームオブジェクト
    [SerializeField] private GameObject respawnTimeDownBtn_Grayout_obj;    //リスポーンタイムのDownのグレーアウトのゲームオブジェクト

    /// <summary>
    /// The last RespawnEnabled value applied, used to detect a change.
    /// </summary>
    private bool respawnEnabled_bool;   //UIステータス保持用bool
    private Color onColor;
    private Color onColor_MaxorMin;
    private Color offColor;

	void Start () {
        onColor = new Color(1f, 1f, 1f);
        // Green marks a time sitting at either end of its range.
        onColor_MaxorMin = new Color(0f, 1f, 0f);
        offColor = new Color(0.3f, 0.3f, 0.3f);
        respawnEnabled_bool = StaticVariableField.RespawnEnabled;
        UpdateObjectEnabled();
	}
	
	void Update () {
		if(respawnEnabled_bool != StaticVariableField.RespawnEnabled){
            UpdateObjectEnabled();
            respawnEnabled_bool = StaticVariableField.RespawnEnabled;
        }
	}

    /* 操作系UIの内容を更新 */
    private void UpdateObjectEnabled()
    {
        if (StaticVariableField.RespawnEnabled == true)
        {
            // This is a text comparison, so only the exact labels "1.0s" and "10.0s" match.
            // RespawnTimeSlider writes these labels with "N1" plus "s".
            if (respawnTimeText.text == "1.0s" || respawnTimeText.text == "10.0s")
            {
                respawnTimeText.color = onColor_MaxorMin;
            }
            else
            {
                respawnTimeText.color = onColor;
            }

            respawnTimeSlider.interactable = true;  //スライダー可
            // Disabling the Button component stops clicks but keeps its normal look, so the
            // grey-out objects below supply the disabled appearance.
            respawnTimeUpBtn.enabled = true;   //ボタン操作可
            respawnTimeDownBtn.enabled = true;  //ボタン操作可
            // A disabled RespawnTimeSlider no longer runs its Update, so its own colour polling
            // can't overwrite the colours set here.
            respawnTimeSlider.GetComponent<RespawnTimeSlider>().enabled = true; //コンポーネントを有効化
            respawnTimeSliderHandleImage.raycastTarget = true;
            respawnTimeSliderHandleImage.color = onColor;
            respawnTimeUpBtn_Grayout_obj.SetActive(false);
            respawnTimeDownBtn_Grayout_obj.SetActive(false);
        }
        else
        {
            respawnTimeText.color = offColor;

            respawnTimeSlider.interactable = false; //スライダー不可
            respawnTimeUpBtn.enabled = false;   //ボタン操作不可
            respawnTimeDownBtn.enabled = false; //ボタン操作不可
            respawnTimeSlider.GetComponent<RespawnTimeSlider>().enabled = false; //コンポーネントを無効化
            // Turning off raycasts keeps the handle from being grabbed while respawn is off.
            respawnTimeSliderHandleImage.raycastTarget = false;
            respawnTimeSliderHandleImage.color = offColor;
            respawnTimeUpBtn_Grayout_obj.SetActive(true);
            respawnTimeDownBtn_Grayout_obj.SetActive(true);
        }
    }
}
