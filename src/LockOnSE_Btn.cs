/*
 * Toggles a saved on/off flag for the lock-on sound and tints this button's Image white when the
 * flag is on and dark grey when it is off.
 */
using UnityEngine;
using UnityEngine.UI;
using BayatGames.SaveGameFree;

public class LockOnSE_Btn : MonoBehaviour {

    [SerializeField] LoadSaveData loadSaveData;

	public static bool LockOnSE_play;

	string lockOnSE_Key;

	Color on_color,off_color;

	Image this_Image;

	public AudioSource SE;

    void Awake()
    {
		this_Image = GetComponent<Image>();

		lockOnSE_Key = "LockOnSE";
    }

	void Start () {
		// A missing key loads as false, so the sound starts switched off.
		LockOnSE_play = SaveGame.Load<bool>(lockOnSE_Key,false);

		on_color = new Color(1.0f,1.0f,1.0f);
		off_color = new Color(0.2f,0.2f,0.2f);

		if(LockOnSE_play)
		{
			this_Image.color = on_color;
		}
		else if(!LockOnSE_play)
		{
			this_Image.color = off_color;
		}

	
	}	
	
	void Update () {

	}
	
	public void Btn_Clicked()
	{
		if(LockOnSE_play)
		{
			this_Image.color = off_color;

			LockOnSE_play = false;

			SE.Play();
		}
		else if(!LockOnSE_play)
		{
			this_Image.color = on_color;

			LockOnSE_play = true;

			SE.Play();
		}
		// The flag is saved after either branch, and then the player-keyed save runs.
		SaveGame.Save<bool>(lockOnSE_Key,LockOnSE_play);
		loadSaveData.Save(UseImageSelectManager.PlayerName);
	}

	public void LoadData()
	{
		// on_color and off_color are assigned only in Start, so this method needs Start to have
		// run. It shows the flag as already set elsewhere and saves it again, without calling
		// loadSaveData.Save.
		if(LockOnSE_play)
		{
			this_Image.color = on_color;
		}
		else
		{
			this_Image.color = off_color;
		}

		SaveGame.Save<bool>(lockOnSE_Key,LockOnSE_play);
	}
}
