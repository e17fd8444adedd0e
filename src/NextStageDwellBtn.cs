/*
 * A toggle button for a per-player flag held in StaticVariableField that shows the flag's state
 * with one of two sprites. Start waits half a second, loads the saved flag (true when nothing is
 * saved) under NAME plus the player name, sets the sprite and hooks the click. Each click flips
 * the flag and the sprite, saves the flag and plays the select sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BayatGames.SaveGameFree;

public class NextStageDwellBtn : MonoBehaviour
{
    const string NAME = "NextStageDwellBtn";

    [SerializeField]
    Sprite OnBtnImage;

    [SerializeField]
    Sprite OffBtnImage;

    Image thisBtn;

    [SerializeField]
    AudioSource SelectSE;

    // Start is called before the first frame update
    IEnumerator Start()
    {
        yield return new WaitForSeconds(0.5f);

        thisBtn = GetComponent<Image>();

        // The save key includes the player name, so each player keeps a separate setting.
        StaticVariableField.NextStageBtn_Dwell_Flag = SaveGame.Load<bool>(NAME + LoadSaveData.PlayerName_str, true);

        if (StaticVariableField.NextStageBtn_Dwell_Flag)
        {
            thisBtn.sprite = OnBtnImage;
        }
        else
        {
            thisBtn.sprite = OffBtnImage;
        }

        // Start runs again on a reset, so the listener is taken off before it is added.
        thisBtn.GetComponent<Button>().onClick.RemoveListener(ClickedBtn);
        thisBtn.GetComponent<Button>().onClick.AddListener(ClickedBtn);
    }

    public void ClickedBtn()
    {
        if (!StaticVariableField.NextStageBtn_Dwell_Flag)
        {
            thisBtn.sprite = OnBtnImage;
            StaticVariableField.NextStageBtn_Dwell_Flag = true;
        }
        else
        {
            thisBtn.sprite = OffBtnImage;
            StaticVariableField.NextStageBtn_Dwell_Flag = false;
        }

        SaveGame.Save<bool>(NAME + LoadSaveData.PlayerName_str, StaticVariableField.NextStageBtn_Dwell_Flag);

        SelectSE.PlayOneShot(SelectSE.clip);
    }

    /// <summary>
    /// Saves the current flag under the current player's key and then reruns Start, which reloads
    /// it and redraws after the half-second wait; if the object is inactive, the coroutine does not
    /// start.
    /// </summary>
    public void ResetData()
    {
        SaveGame.Save<bool>(NAME + LoadSaveData.PlayerName_str, StaticVariableField.NextStageBtn_Dwell_Flag);

        StartCoroutine(Start());
    }


}
