/*
 * Keeps a TextMeshPro dropdown in sync with Option_Manager.PlayBGMNum_int. Start shows the stored
 * index, and ValueChanged writes the newly chosen index back and saves it through loadSaveData
 * under UseImageSelectManager.PlayerName.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SelectDropdownBGM : MonoBehaviour
{
    private TMP_Dropdown thisDropdown;

    [SerializeField] LoadSaveData loadSaveData;
    void Start()
    {
        thisDropdown = GetComponent<TMP_Dropdown>();
        thisDropdown.value = Option_Manager.PlayBGMNum_int;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ValueChanged()
    {

        Option_Manager.PlayBGMNum_int = thisDropdown.value;
        loadSaveData.Save(UseImageSelectManager.PlayerName);
    }
}
