/*
 * Toggles the static BGMPlay flag from a button and shows its state as a white or dark gray tint.
 * Each toggle stores the flag under the fixed key BGMPlay and then asks LoadSaveData to save for
 * the current player. Start reads the stored flag, which defaults to on.
 */
using UnityEngine;
using UnityEngine.UI;
using BayatGames.SaveGameFree; //savesystem

public class BGMBtn : MonoBehaviour
{
    [SerializeField] private LoadSaveData loadSaveData;

    public static bool BGMPlay;

    private AudioSource selectSE;

    private Image btnImage;

    private Color onColor;
    private Color offColor;

    void Awake()
    {
        btnImage = GetComponent<Image>();
    }

    // Start is called before the first frame update
    void Start()
    {
        BGMPlay = SaveGame.Load<bool>("BGMPlay", true);

        // The scene must contain an object named Select_SE with an AudioSource.
        selectSE = GameObject.Find("Select_SE").GetComponent<AudioSource>();

        onColor = new Color(1, 1, 1);
        offColor = new Color(0.2f, 0.2f, 0.2f);

        if (BGMPlay)
        {
            btnImage.color = onColor;
        }
        else
        {
            btnImage.color = offColor;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ClickedBGMBtn()
    {
        selectSE.Play();

        if (BGMPlay)
        {
            BGMPlay = false;
            btnImage.color = offColor;
            SaveGame.Save<bool>("BGMPlay", false);
        }
        else if (!BGMPlay)
        {
            BGMPlay = true;
            btnImage.color = onColor;
            SaveGame.Save<bool>("BGMPlay", true);
        }

        loadSaveData.Save(UseImageSelectManager.PlayerName);
    }

    /// <summary>
    /// Repaints the button from BGMPlay as already set elsewhere and writes that value back to the
    /// shared key; it does not read saved data itself.
    /// </summary>
    public void LoadData()
    {
        if (BGMPlay)
        {
            btnImage.color = onColor;
        }
        else
        {
            btnImage.color = offColor;
        }
        SaveGame.Save<bool>("BGMPlay", BGMPlay);
    }
}
