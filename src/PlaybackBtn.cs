/*
 * Toggles whether replay playback is enabled, storing the flag in
 * StaticVariableField.PlaybackEnabled and persisting it under the "PbB" key. On shows the On
 * sprite, keeps the time text and piyo image white and hides the Up and Down objects. Off shows
 * the Off sprite, greys both to half brightness and shows Up and Down. Start loads the saved flag
 * with off as the default, and LoadData_PlaybackBtn reapplies the visuals from the current flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlaybackBtn : MonoBehaviour
{
    [SerializeField]private Sprite OnBtnImage;
    [SerializeField]private Sprite OffBtnImage;
    [SerializeField]private AudioSource SelectSE;
    [SerializeField]private LoadSaveData loadSaveData;
    [SerializeField]private Text Time_Count;
	[SerializeField]private GameObject Up;
	[SerializeField]private GameObject Down;
	[SerializeField]private Image piyo;


    private Image thisBtn;

    private void Start()
    {
		thisBtn = GetComponent<Image>();

        StaticVariableField.PlaybackEnabled = BayatGames.SaveGameFree.SaveGame.Load<bool>("PbB", false);
		
        if (StaticVariableField.PlaybackEnabled)//falseをloadしたらOffの状態で始まる
        {
            thisBtn.sprite = OnBtnImage;
			Time_Count.color = new Color(1f,1f,1f);
			piyo.color = new Color(1f,1f,1f);
			Up.SetActive(false);
			Down.SetActive(false);
        }
        else
        {
            thisBtn.sprite = OffBtnImage;
			Time_Count.color = new Color(0.5f,0.5f,0.5f);
			piyo.color = new Color(0.5f,0.5f,0.5f);
			Up.SetActive(true);
			Down.SetActive(true);
        }
    }

    

    /// <summary>
    /// Flips the flag, saves it and updates the visuals. It then saves the player's data through
    /// LoadSaveData under UseImageSelectManager.PlayerName before the click sound plays.
    /// </summary>
    public void ClickedPlaybackBtn()
    {
        if(StaticVariableField.PlaybackEnabled==true)//オン→オフ
        {
            StaticVariableField.PlaybackEnabled=false;

            BayatGames.SaveGameFree.SaveGame.Save<bool>("PbB",StaticVariableField.PlaybackEnabled);
            thisBtn.sprite=OffBtnImage;
			Time_Count.color = new Color(0.5f,0.5f,0.5f);
			piyo.color = new Color(0.5f,0.5f,0.5f);
			Up.SetActive(true);
			Down.SetActive(true);
            Debug.Log("Playback : OFF");

        }
        else//オフ→オン
        {
            StaticVariableField.PlaybackEnabled=true;
            BayatGames.SaveGameFree.SaveGame.Save<bool>("PbB",StaticVariableField.PlaybackEnabled);
            thisBtn.sprite=OnBtnImage;
			Time_Count.color = new Color(1f,1f,1f);
			piyo.color = new Color(1f,1f,1f);
			Up.SetActive(false);
			Down.SetActive(false);
            Debug.Log("Playback : ON");
        }

        loadSaveData.Save(UseImageSelectManager.PlayerName);
		SelectSE.PlayOneShot(SelectSE.clip);

    }


    /// <summary>
    /// Applies the visuals for a flag that other code has already set, then writes it back to "PbB"
    /// so the saved key matches it.
    /// </summary>
    public void LoadData_PlaybackBtn()
    {
        if (StaticVariableField.PlaybackEnabled==true)//オン
        {

            thisBtn.sprite = OnBtnImage;
			Time_Count.color = new Color(1f,1f,1f);
			piyo.color = new Color(1f,1f,1f);
			Up.SetActive(false);
			Down.SetActive(false);
        }
        else//オフ
        {

            thisBtn.sprite = OffBtnImage;
			Time_Count.color = new Color(0.5f,0.5f,0.5f);
			piyo.color = new Color(0.5f,0.5f,0.5f);
			Up.SetActive(true);
			Down.SetActive(true);

        }

        BayatGames.SaveGameFree.SaveGame.Save<bool>("PbB",StaticVariableField.PlaybackEnabled);

    }




}
