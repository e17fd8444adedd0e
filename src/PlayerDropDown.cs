/*
 * Fills a TextMeshPro dropdown with a fixed list of player profiles and restores the last chosen
 * one from saved data. On every change it pushes the choice into UseImageSelectManager, updates
 * both player labels, reloads that player's save data, notifies MakeSCVForUseImage and loads the
 * assessment mode for that player.
 */
using UnityEngine;
using TMPro;

public class PlayerDropDown : MonoBehaviour
{   [SerializeField]
    private MakeSCVForUseImage makeSCVForUseImage;
    [SerializeField]
    private LoadSaveData loadSaveData;

    TMP_Dropdown dropDown;

    /// <summary>
    /// Both arrays are indexed by the same dropdown value, so they must keep the same order and
    /// length. The underscore form is the key passed to loading; the dotted form is only displayed.
    /// </summary>
    string[] playerName = { "Guest", "01_MOMOTARO", "02_URASHIMATARO", "03_ISSUNBOUSHI", "04_KINTARO", "05_KAGUYAHIME", "06_OTOHIME", "07_HIKOBOSHI", "08_ORIHIME", "09_GONGITUNE", "10_JUGEMU" };
    string[] playerName_forDisplay = { "Guest", "01.MOMOTARO", "02.URASHIMATARO", "03.ISSUNBOUSHI", "04.KINTARO", "05.KAGUYAHIME", "06.OTOHIME", "07.HIKOBOSHI", "08.ORIHIME", "09.GONGITUNE", "10.JUGEMU" };

    [SerializeField]
    TMP_Text playerNameTextOptionCanvas_txt;
    [SerializeField]
    TMP_Text playerNameTextImageSelectCanvas_txt;

    void Awake()
    {
        // Runs before the dropdown is set up, so the directories exist before ValueChanged loads
        // data further down.
        loadSaveData.CreateDirectryandParh();

        dropDown = GetComponent<TMP_Dropdown>();
        dropDown.ClearOptions();
        for (int i = 0; i < playerName_forDisplay.Length; i++)
        {
            dropDown.options.Add(new TMP_Dropdown.OptionData() { text = playerName_forDisplay[i] });
        }
        dropDown.RefreshShownValue();

        // Saved index of the last player, with 0 (Guest) when nothing is stored.
        dropDown.value = BayatGames.SaveGameFree.SaveGame.Load<int>("PlayerNumber", 0);

        playerNameTextImageSelectCanvas_txt.text = "Player :" + playerName_forDisplay[dropDown.value];
        
        // Called directly because the listener is added only afterwards, so setting value above
        // does not reach ValueChanged.
        ValueChanged();

        dropDown.onValueChanged.AddListener(delegate { ValueChanged(); });
    }


    void Start()
    {
    }

    void Update()
    {
    }

    public void ValueChanged()
    {
        //The value is the array position selected for semples we can use it as an id
        UseImageSelectManager.PlayerNumber = dropDown.value;
        UseImageSelectManager.PlayerName = playerName[dropDown.value];
        UseImageSelectManager.PlayerName_for_Display = playerName_forDisplay[dropDown.value];

        
        playerNameTextOptionCanvas_txt.text = "Player :" + playerName_forDisplay[dropDown.value];
        playerNameTextImageSelectCanvas_txt.text = "Player :" + playerName_forDisplay[dropDown.value];

        loadSaveData.Load(playerName[dropDown.value]);

        makeSCVForUseImage.PlayerChange();

        FindObjectOfType<AssessmentMode>().LoadAssesmentMode(playerName[dropDown.value]);
        
    }
    
}
