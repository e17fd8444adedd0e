/*
 * Fills a legacy UI Text with the table entry for its key, in the same way Translation does for
 * TextMeshPro labels. Localize calls Set_Text when it starts and on each language change; in a
 * scene without a Localize, Start applies the static language itself. Get_Text returns the entry
 * for the current static language without touching any component.
 */
using UnityEngine;
using UnityEngine.UI;

public class Translation_Text : MonoBehaviour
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

    Text text;
    Localize localize;

    void Start()
    {
        localize = FindObjectOfType<Localize>();
        if (localize == null)
        {
            Set_Text(Localize.langage);
        }
    }

    void Update()
    {
        
    }

    /// <summary>
    /// A key that is not in the table logs and leaves the text unchanged. There is no default
    /// branch, so any other Langage value changes nothing.
    /// </summary>
    public void Set_Text(Langage langage)
    {
        text = GetComponent<Text>();

        switch(langage)
        {
            case Langage.English:
                if (Localize._localizeData.ContainsKey(Key))
                {
                    text.text = Localize._localizeData[Key][Localize.Key_English];
                }
                else
                {
                    Debug.Log("false");
                }
                break;
            case Langage.Japanese:
                if (Localize._localizeData.ContainsKey(Key))
                {
                    text.text = Localize._localizeData[Key][Localize.Key_Japanese];
                }
                else
                {
                    Debug.Log("false");
                }
                break;
        }        
    }

    /// <summary>
    /// Unlike Set_Text, this does no ContainsKey check, so a missing key throws. A language that is
    /// neither English nor Japanese returns an empty string.
    /// </summary>
    public string Get_Text()
    {
        string temp_str="";

        if(Localize.langage==Langage.English)
        {
            temp_str = Localize._localizeData[Key][Localize.Key_English];
        }
        else if(Localize.langage==Langage.Japanese)
        {
            temp_str = Localize._localizeData[Key][Localize.Key_Japanese];
        }
        
        return temp_str;
    }

}
