/*
 * A toggle button for StaticVariableField.RespawnEnabled that redraws the same two looks from
 * Start, from a click and after loading. When on, it shows the on sprite, turns the count text and
 * piyo image white, and hides the Up/Down buttons. When off, it shows the off sprite, greys the
 * count text and piyo image, and shows Up/Down. A click flips the flag, saves under the current
 * player name and plays the select sound.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// リスポーンモードを有効化するボタンのスクリプト
/// </summary>
public class RespawnBtn : MonoBehaviour {

	[SerializeField] private Sprite OnBtnImage;
	[SerializeField] private Sprite OffBtnImage;
    [SerializeField] private AudioSource SelectSE;
    [SerializeField] private LoadSaveData loadSaveData; /* セーブデータ */

    public Text Count;  //カウント表示
    public GameObject Up;   //UPボタン
    public GameObject Down; //DOWNボタン
    public Image piyo;      //ピョン素材

    private Image thisBtn;  //自身(for文防止)

    /// <summary>
    /// thisBtn is fetched in Awake so it is ready before Start or any early call to
    /// LoadData_RespawnBtn.
    /// </summary>
    private void Awake(){
        thisBtn = this.GetComponent<Image>();
    }

    // Use this for initialization
    void Start () {
		if(StaticVariableField.RespawnEnabled == true ){
			this.thisBtn.sprite = OnBtnImage;
            Count.color = new Color(1, 1, 1);
            piyo.color = new Color(1, 1, 1);       
            Up.SetActive(false);
            Down.SetActive(false);
        }
		else{
			this.thisBtn.sprite = OffBtnImage;
            Count.color = new Color(0.5f, 0.5f, 0.5f);
            piyo.color = new Color(0.5f, 0.5f, 0.5f);
            Up.SetActive(true);
            Down.SetActive(true);
        }
	}

    public void ClickedRespawnBtn()
    {
        if (StaticVariableField.RespawnEnabled == true)
        {
            StaticVariableField.RespawnEnabled = false;
            thisBtn.sprite = OffBtnImage;
            Count.color = new Color(0.5f, 0.5f, 0.5f);
            piyo.color = new Color(0.5f, 0.5f, 0.5f);
            Up.SetActive(true);
            Down.SetActive(true);
            Debug.Log("Respawn : OFF");
        }
        else
        {
            StaticVariableField.RespawnEnabled = true;
            thisBtn.sprite = OnBtnImage;
            Count.color = new Color(1, 1, 1);
            piyo.color = new Color(1, 1, 1);
            Up.SetActive(false);
            Down.SetActive(false);
            Debug.Log("Respawn : ON");
        }

        // The save runs after the flag changes, so it stores the new state.
        loadSaveData.Save(UseImageSelectManager.PlayerName);    /* セーブ */

        SelectSE.PlayOneShot(SelectSE.clip);
    }

    /// <summary>
    /// Redraws the button from the loaded flag without saving or playing a sound.
    /// </summary>
    public void LoadData_RespawnBtn()
	{
		if(StaticVariableField.RespawnEnabled == true)
		{
			this.thisBtn.sprite = OnBtnImage;
            Count.color = new Color(1, 1, 1);
            piyo.color = new Color(1, 1, 1);
            Up.SetActive(false);
            Down.SetActive(false);
        }
		else
		{
			this.thisBtn.sprite = OffBtnImage;
            Count.color = new Color(0.5f, 0.5f, 0.5f);
            piyo.color = new Color(0.5f, 0.5f, 0.5f);
            Up.SetActive(true);
            Down.SetActive(true);
        }
	}
}
