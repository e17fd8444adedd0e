/*
 * Loads a translation table from a CSV under the data folder into static state and applies the
 * chosen language to every Translation and Translation_Text object Unity has loaded. Start
 * restores the saved language, reads the lines kept for this game, takes the header's second and
 * third cells as the English and Japanese column names, fills the table and then sets fonts and
 * texts. If a dropdown is assigned, it lists the two languages and, on each change, saves the
 * choice and refreshes every label.
 */
using UnityEngine;
using TMPro;
using System.Collections.Generic;
using System.IO;
using BayatGames.SaveGameFree;
using UnityEngine.UI;
using UnityEngine.Events;

public class Localize : MonoBehaviour
{
    public static string Key_English;
    public static string Key_Japanese;

    /// <summary>
    /// Maps a row key (the row's first cell) to a map from header column name to that row's text;
    /// label scripts read it directly.
    /// </summary>
    public static Dictionary<string, Dictionary<string, string>> _localizeData = 
		new Dictionary<string, Dictionary<string, string>>();

    const string _localizeCSVPath = "/StreamingAssets/Localize_TextFile.csv";

    public static Langage langage = Langage.English;

    const string GAME_NAME = "3DG05";

    [SerializeField]
    private TMP_FontAsset font_Asset;
    public static TMP_FontAsset FontAsset;

    Translation[] array_Translation;
    Translation_Text[] array_Translation_Text;


	[SerializeField]
	TMP_Dropdown dropdown;

    /// <summary>
    /// Writing this property also saves the language with SaveGame, which a write to the static
    /// field alone does not.
    /// </summary>
    Langage Langage 
	{ 
		get
		{
			return langage;
		}
		set 
		{ 
			langage = value;
			SaveGame.Save<Langage>("Langage", langage);
		}
	}

	public static string Mode_Text {get; set;}

	void Start()
    {
		//language読み込み
		langage = SaveGame.Load<Langage>("Langage", langage);

        FontAsset = font_Asset;

        // FindObjectsOfTypeAll also returns inactive objects, so labels that are hidden now are
        // translated as well.
        array_Translation = Resources.FindObjectsOfTypeAll<Translation>();
        array_Translation_Text = Resources.FindObjectsOfTypeAll<Translation_Text>();

        if (_localizeData.Count != 0)
        {
            _localizeData.Clear();
        }

        string[] csvLines = Load_File_GetLine( Application.dataPath + _localizeCSVPath);

        // The header decides the columns: cell 1 becomes the English column and cell 2 the
        // Japanese one, so the CSV's column order sets what each language shows.
        string[] csvTypes = csvLines[0].Split(',');

        Debug.Log(csvLines[0]);

        // Keyの部分の要素

        Key_English = csvTypes[1];
        Key_Japanese = csvTypes[2];

        string temp = ""; //debug

        for (int i = 1; i < csvLines.Length; i++)//i=0の外枠を飛ばしていく
        {
            //コメントアウトの先頭文字,
            if (!csvLines[i].StartsWith("#"))
            {
                string[] csvLine = csvLines[i].Split(',');

                Dictionary<string, string> insideDir = new Dictionary<string, string>();

                Debug.Log(csvLines[i]);//debug

                // Cell 0 is the key and is not copied. Example: with header "id,en,ja", the row
                // "title,Start,スタート" becomes _localizeData["title"] = {en: "Start", ja: "スタート"}.
                for (int j = 1; j < csvLine.Length; j++) // 行の要素を "," で切り分けて、１個ずつ回していく
                {
                    insideDir.Add(csvTypes[j], csvLine[j]);
                }

                // When a key repeats, the first row is kept and later rows with that key are
                // dropped.
                if (!Localize._localizeData.ContainsKey(csvLine[0])) // key
                {
                    temp += csvLine[0] + ",";
                    Localize._localizeData.Add(csvLine[0], insideDir);
                }

            }
            
        }

        Debug.Log(temp);

        // Translationをつけて所にあワードを当てはめる。
        for (int i = 0; i < array_Translation.Length; i++)
        {
            array_Translation[i].Set_Font(FontAsset);
            array_Translation[i].Set_Text(langage);
        }

        // Translation_Textをつけてるところにあワードを当てはめる。
        for (int i = 0; i < array_Translation_Text.Length; i++)
        {
            // This uses the property, so the language just loaded is also saved again.
            array_Translation_Text[i].Set_Text(Langage);
        }


        if (dropdown != null)
        {
            dropdown.ClearOptions();
            string[] enumlist_lanague = {"English", "日本語"};
            List<TMP_Dropdown.OptionData> list_option = new System.Collections.Generic.List<TMP_Dropdown.OptionData>();

            for (int i = 0; i < enumlist_lanague.Length; i++)
            {
                list_option.Add(new TMP_Dropdown.OptionData(enumlist_lanague[i]));
            }

            dropdown.AddOptions(list_option);

            // The dropdown index and Langage are cast into each other, so option i stands for the
            // enum value i, and the option order has to follow the enum.
            dropdown.value = (int)langage;

            dropdown.onValueChanged.AddListener(delegate(int a)
            {
                Langage = (Langage)dropdown.value;
                for (int i = 0; i < array_Translation.Length; i++)
                {
                    array_Translation[i].Set_Text(Langage);
                }
                for (int i = 0; i < array_Translation_Text.Length; i++)
                {
                    array_Translation_Text[i].Set_Text(Langage);
                }
            });
        }

    }//void Start()

    void Update()
    {

		
    }

    /// <summary>
    /// Keeps the first line as the header, then only lines inside this game's block, with each
    /// backslash-n pair turned into a real newline. A line starting with a single '#' is a marker:
    /// if it equals "#" + GAME_NAME + ",," the line after it is read in its place and kept,
    /// otherwise lines are dropped until the next match. "##" lines never change the state.
    /// Example: the matching marker, "a,b,c", "#X,,", "d,e,f" keeps only "a,b,c".
    /// </summary>
    private string[] Load_File_GetLine(string file_path)
    {
        List<string> list_line = new List<string>();

        bool adopt = false;
        using (var streamReader = new StreamReader(file_path))
        {
            list_line.Add(streamReader.ReadLine()); // csv GUI

            while (!streamReader.EndOfStream)
            {
                string line = streamReader.ReadLine().Replace("\\n","\n");

                if (line.StartsWith("#") && !line.StartsWith("##"))
                {
                    if (line == "#"+ GAME_NAME + ",,")
                    {
                        adopt = true;
                        line = streamReader.ReadLine().Replace("\\n","\n");
                    }
                    else
                    {
                        adopt = false;
                    }
                }

                if (adopt)
                {
                    list_line.Add(line);
                }
            }
        }
        return list_line.ToArray();
    }

	public static string Get_Key_Lanage()
	{
		return Get_Key_Lanage(langage);
	}
    
    /// <summary>
    /// Any value other than English gets the Japanese column name.
    /// </summary>
    public static string Get_Key_Lanage(Langage langage)
    {
        if (langage == Langage.English)
        {
            return Key_English;
        }
        else
        {
            return Key_Japanese;
        }
    }
}
