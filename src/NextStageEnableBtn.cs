/*
 * A toggle button for a per-player flag held in StaticVariableField. Besides swapping its own
 * sprite, it shows NextStageIcon_Image_Batu and NextStageDwellImage_FillImage while the flag is
 * off and hides them while it is on. Start waits half a second, loads the flag (true when nothing
 * is saved) under NAME plus the player name, applies the visuals and hooks the click. Each click
 * flips the flag, redraws, saves and plays the select sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BayatGames.SaveGameFree;

public class NextStageEnableBtn : MonoBehaviour
{
    const string NAME = "NextStageEnableBtn";

    [SerializeField]
    Sprite OnBtnImage;

    [SerializeField]
    Sprite OffBtnImage;

    Image thisBtn;

    [SerializeField]
    AudioSource SelectSE;

    [SerializeField]
    Image NextStageIcon_Image_Batu;

    [SerializeField]
    Image NextStageDwellImage_FillImage;

    // Start is called before the first frame update
    IEnumerator Start()
    {
        yield return new WaitForSeconds(0.5f);

        thisBtn = GetComponent<Image>();

        StaticVariableField.NextStageBtn_Enable_Flag = SaveGame.Load<bool>(NAME + LoadSaveData.PlayerName_str, true);

        // On hides both extra images and off shows them, the same mapping ClickedBtn uses, so
        // change the two places together.
        if (StaticVariableField.NextStageBtn_Enable_Flag)
        {
            thisBtn.sprite = OnBtnImage;

            NextStageDwellImage_FillImage.enabled = false;

            NextStageIcon_Image_Batu.enabled = false;
        }
        else
        {
            thisBtn.sprite = OffBtnImage;

            NextStageDwellImage_FillImage.enabled = true;

            NextStageIcon_Image_Batu.enabled = true;
        }

        // Start runs again on a reset, so the listener is taken off before it is added.
        thisBtn.GetComponent<Button>().onClick.RemoveListener(ClickedBtn);
        thisBtn.GetComponent<Button>().onClick.AddListener(ClickedBtn);
    }

    public void ClickedBtn()
    {
        if (!StaticVariableField.NextStageBtn_Enable_Flag)
        {
            thisBtn.sprite = OnBtnImage;
            StaticVariableField.NextStageBtn_Enable_Flag = true;

            NextStageDwellImage_FillImage.enabled = false;

            NextStageIcon_Image_Batu.enabled = false;
        }
        else
        {
            thisBtn.sprite = OffBtnImage;
            StaticVariableField.NextStageBtn_Enable_Flag = false;

            NextStageDwellImage_FillImage.enabled = true;

            NextStageIcon_Image_Batu.enabled = true;
        }

        // Saved immediately, keyed by the player name, so the choice survives a restart.
        SaveGame.Save<bool>(NAME + LoadSaveData.PlayerName_str, StaticVariableField.NextStageBtn_Enable_Flag);

        SelectSE.PlayOneShot(SelectSE.clip);
    }

    /// <summary>
    /// Saves the current flag under the current player's key and then reruns Start to reload and
    /// redraw. The active check matters because Unity cannot start a coroutine on an inactive
    /// object; an inactive button redraws on its next Start instead.
    /// </summary>
    public void ResetData()
    {
        SaveGame.Save<bool>(NAME + LoadSaveData.PlayerName_str, StaticVariableField.NextStageBtn_Enable_Flag);

        if (this.gameObject.activeSelf)
        {
            StartCoroutine(Start());
        }
    }
}
