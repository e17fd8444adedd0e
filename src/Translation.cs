/*
 * Puts the localized text for its key into a TextMeshPro label and can swap the label's font.
 * Localize calls Set_Font and Set_Text on every instance when it starts and Set_Text again on each
 * language change. In a scene without a Localize, the label's own Start applies the shared static
 * font and language, using whatever table is already loaded.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public class Translation : MonoBehaviour
{
    string Key 
	{ 
		get 
		{
			return key;
		} 
		set 
		{ 
			key = value;
		}
	}

    [SerializeField]
    string key;

    [SerializeField]
    bool FontTrans = true;

    TextMeshProUGUI textMesh;
    Localize localize;

    // Start is called before the first frame update
    void Start()
    {
        localize = FindObjectOfType<Localize>();
        // Only without a Localize, so labels are not set twice in a scene that has one.
        if (localize == null)
        {
            Set_Font(Localize.FontAsset);
            Set_Text(Localize.langage);
        }
    }
    void Update()
    {
        
    }

    public void Set_Font(TMP_FontAsset fontAsset)
    {
        textMesh = GetComponent<TextMeshProUGUI>();
        if (!textMesh)
        {
            Debug.Log(gameObject.name);
        }
        // When FontTrans is off, or there is no label, the label keeps its own font.
        else if (FontTrans)
        {
            textMesh.font = fontAsset;
        }
    }
    /// <summary>
    /// A key that is not in the table leaves the current text unchanged and only logs. Any Langage
    /// value other than English or Japanese also leaves the text unchanged.
    /// </summary>
    public void Set_Text(Langage langage)
    {
        textMesh = GetComponent<TextMeshProUGUI>();

        switch(langage)
        {
            case Langage.English:
                if (Localize._localizeData.ContainsKey(Key))
                {
                    // Two lookups: the row for Key, then the column whose name Localize read from
                    // the header for English.
                    textMesh.text = Localize._localizeData[Key][Localize.Key_English];
                }
                else
                {
                    Debug.Log("false");
                }
                break;
            case Langage.Japanese:
                if (Localize._localizeData.ContainsKey(Key))
                {
                    textMesh.text = Localize._localizeData[Key][Localize.Key_Japanese];
                }
                else
                {
                    Debug.Log("false");
                }
                break;
            default:
                break;
        }        
    }

}
