/*
 * One script serves both the status button and the icon button, told apart in Start by the
 * GameObject name. Each click method flips its StaticVariableField flag, swaps the sprite, saves
 * under the current player name and plays the select sound. The LoadData_ methods redraw the
 * sprite from a loaded flag without saving.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ステータスとアイコン表示を有効化
/// </summary>
public class UIStatusBtn : MonoBehaviour {

    [SerializeField] private Sprite OnBtnImage;
    [SerializeField] private Sprite OffBtnImage;
    [SerializeField] private AudioSource SelectSE;
    [SerializeField] private LoadSaveData loadSaveData; /* セーブデータ */

    private Image thisBtn;  //このゲームオブジェクトのイメージ

    /// <summary>
    /// Fetched in Awake so the image is ready before Start reads it.
    /// </summary>
    private void Awake(){
        thisBtn = this.GetComponent<Image>();
    }

	void Start () {

        //ステータス
		if(this.thisBtn.gameObject.name  == "StatusBtn"){
            if (StaticVariableField.StatusEnabled == true)
            {
                this.thisBtn.sprite = OnBtnImage;
            }
            else
            {
                this.thisBtn.sprite = OffBtnImage;
            }
        }

        //アイコン
		if(this.thisBtn.gameObject.name  == "IconBtn")
		{
			if(StaticVariableField.IconEnabled == true)
			{
				this.thisBtn.sprite = OnBtnImage;
            }
			else
			{
				this.thisBtn.sprite = OffBtnImage;
			}
		}
	}

    void Update () {
	}

	public void ClickedStatusBtn(){
		if(StaticVariableField.StatusEnabled == true)
		{
			StaticVariableField.StatusEnabled = false;
            // The sprite is swapped on the same Image that Awake cached in thisBtn.
            this.GetComponent<Image>().sprite = OffBtnImage;
        }
		else
		{
			StaticVariableField.StatusEnabled = true;
            this.GetComponent<Image>().sprite = OnBtnImage;
        }
        /* セーブ */
        loadSaveData.Save(UseImageSelectManager.PlayerName);

        SelectSE.Play();
	}

	public void ClickedIconBtn(){
		
		if(StaticVariableField.IconEnabled == true)
		{
			StaticVariableField.IconEnabled = false;
            this.GetComponent<Image>().sprite = OffBtnImage;
        }
		else
		{
			StaticVariableField.IconEnabled = true;
            this.GetComponent<Image>().sprite = OnBtnImage;
        }

        /* セーブ */
        loadSaveData.Save(UseImageSelectManager.PlayerName);

        SelectSE.Play();

    }

	/// <summary>
	/// Redraws after a load without saving or playing a sound. LoadData_IconBtn does the same for
	/// the icon flag.
	/// </summary>
	public void LoadData_StatusBtn(){
		if(StaticVariableField.StatusEnabled == true)
		{
            this.GetComponent<Image>().sprite = OnBtnImage;
        }
		else
		{
            this.GetComponent<Image>().sprite = OffBtnImage;
        }
	}

	public void LoadData_IconBtn(){
		if(StaticVariableField.IconEnabled == true)
		{
            this.GetComponent<Image>().sprite = OnBtnImage;
        }
		else
		{
            this.GetComponent<Image>().sprite = OffBtnImage;
        }
	}
}
