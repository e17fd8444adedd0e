/*
 * Keeps one comma-separated settings file for each player under YOUR_RESOURCES/Settings/<name>/
 * beside the data folder, with a header row followed by a values row. CreateDirectryandParh must
 * run first, because it sets PATH, which every other method builds paths from. It also writes a
 * default file for each built-in name that has none. Save writes the current static settings, and
 * Load parses a file back into the statics and UI, accepting rows of 5, 6, 8, 9 or 10 fields. The
 * saved BGM name is applied later in Update, once Option_Manager reports that its wav list is
 * ready. ResetSettingData restores the defaults, saves them and reloads them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using TMPro;
using UnityEngine.UI;
using System.IO;
using NAudio.Wave;
public class LoadSaveData : MonoBehaviour
{
    /// <summary>
    /// The Guns column is used as an index into this array, and the button at that index receives
    /// LoadData.
    /// </summary>
    [SerializeField] Button[] guns_btn_arr;
    [SerializeField] Slider dwellTime_slider;
    [SerializeField] Button bgm_btn;
    [SerializeField] Button lockOnSE_btn;
    [SerializeField] Button iconBtn;
    [SerializeField] Button statusBtn;
    [SerializeField] Button respawnBtn;
    [SerializeField] RespawnTimeSlider respawnTimeSlider;
    [SerializeField] TMP_Dropdown BGM_dropdown;

    [SerializeField] PlaybackBtn pbb;
    [SerializeField] Playback_Time_Slider pbts;

    [SerializeField] NextStageEnableBtn nseb;
    [SerializeField] NextStageDwellBtn nsdb;
    /// <summary>
    /// CreateSaveData makes a folder and a default file for each name here.
    /// </summary>
    string[] playerName = new string[] { "Guest", "01_MOMOTARO", "02_URASHIMATARO", "03_ISSUNBOUSHI", "04_KINTARO", "05_KAGUYAHIME", "06_OTOHIME", "07_HIKOBOSHI", "08_ORIHIME", "09_GONGITUNE", "10_JUGEMU" };

    string PATH;
    /// <summary>
    /// Load sets this field. ResetSettingData saves and reloads under it, so a Load must have
    /// happened first.
    /// </summary>
    public static string PlayerName_str;

    /// <summary>
    /// Holds the BGM file name from column 5, or "Default" for 5-field rows. Update matches it
    /// against Option_Manager.Create_wavFileName_list.
    /// </summary>
    string useBGMName;

    static bool firstStart_bool;
    /// <summary>
    /// Load clears this flag and Update sets it after syncing the dropdown, so the BGM match runs
    /// once per load.
    /// </summary>
    static bool firstLoadBGM_bool;
    /// <summary>
    /// Every recognized row length in Load sets this flag. It is static, so it carries over between
    /// instances and scenes.
    /// </summary>
    static bool selectBGM_bool;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // The sync waits until it has not yet run for this load, the wav list is ready
        // (GetBGM_bool), and a load has chosen a name.
        if (!firstLoadBGM_bool)
        {
            if (Option_Manager.GetBGM_bool && selectBGM_bool)
            {
                bool flag = false;
                // This is a linear search, and the first matching file name wins. Its index
                // becomes both PlayBGMNum_int and the dropdown value.
                for (int i = 0; i < Option_Manager.Create_wavFileName_list.Count; i++)
                {
                    if (useBGMName == Option_Manager.Create_wavFileName_list[i])
                    {
                        Option_Manager.PlayBGMNum_int = i;
                        BGM_dropdown.value = Option_Manager.PlayBGMNum_int;
                        flag = true;
                        break;
                    }
                }
                // When no name matches, the dropdown falls back to entry 0. This path does not
                // assign PlayBGMNum_int itself.
                if (!flag)
                {
                    BGM_dropdown.value = 0;
                }
                firstLoadBGM_bool = true;
            }
        }
    }

    //フォルダの生成
    public void CreateDirectryandParh()
    {
        // The resources folder sits next to Application.dataPath rather than inside it.
        PATH = Application.dataPath + "/../YOUR_RESOURCES";

        // CreateSaveData runs before the checks below and makes PATH, Settings and every player
        // folder (Guest included) itself. The checks below then find them already present.
        CreateSaveData();           //セーブデータの生成の関数

        if (!Directory.Exists(PATH))
        {
            Directory.CreateDirectory(PATH);
        }

        if (!Directory.Exists(PATH + "/Settings"))
        {
            Directory.CreateDirectory(PATH + "/Settings");
        }

        if (!Directory.Exists(PATH + "/Settings/Guest"))
        {
            Directory.CreateDirectory(PATH + "/Settings/Guest");

        }
    }

    //セーブファイルの作成
    private void CreateSaveData()
    {
        if (!Directory.Exists(PATH))
        {
            Directory.CreateDirectory(PATH);
        }

        if (!Directory.Exists(PATH + "/Settings"))
        {
            Directory.CreateDirectory(PATH + "/Settings");
        }

        System.Text.Encoding enc = System.Text.Encoding.GetEncoding("UTF-8");

        for (int i = 0; i < playerName.Length; i++)
        {
            if (!Directory.Exists(PATH + "/Settings/" + playerName[i]))
            {
                Directory.CreateDirectory(PATH + "/Settings/" + playerName[i]);
            }

            // An existing file is never overwritten, so a player's saved settings survive a
            // restart.
            if (!File.Exists(PATH + "/Settings/" + playerName[i] + "/" + playerName[i] + "_SaveData.inf"))
            {
                // The header has 10 names, and "BGM" appears twice. Column 3 is the on/off flag
                // and column 5 is the chosen file name.
                StreamWriter sw = new StreamWriter(PATH + "/Settings/" + playerName[i] + "/" + playerName[i] + "_SaveData.inf", false, enc);

                // CSVファイルに出力する内容を作成
                sw.Write("Background");
                sw.Write(",");
                sw.Write("Guns");
                sw.Write(",");
                sw.Write("DwellTime");
                sw.Write(",");
                sw.Write("BGM");
                sw.Write(",");
                sw.Write("LockonSE");
                sw.Write(",");
                sw.Write("BGM");
                sw.Write(",");
                sw.Write("Status");
                sw.Write(",");
                sw.Write("Icon");
                sw.Write(",");
                sw.Write("Respawn");
                sw.Write(",");
                sw.WriteLine("RespawnTime");

                // The defaults are background 0, gun 0, dwell 1.0, BGM on, lock-on SE on, BGM
                // "Default", status on, icon on, respawn off and respawn time 5.5. These match
                // ResetSettingData and the fallbacks in Load.
                sw.Write("0");
                sw.Write(",");
                sw.Write("0");
                sw.Write(",");
                sw.Write("1.0");
                sw.Write(",");
                sw.Write("true");
                sw.Write(",");
                sw.Write("true");
                sw.Write(",");
                sw.Write("Default");
                sw.Write(",");
                sw.Write("True");
                sw.Write(",");
                sw.Write("True");
                sw.Write(",");
                sw.Write("False");
                sw.Write(",");
                sw.WriteLine("5.5");

                sw.Flush();
                sw.Close();
            }
        }
    }

    /// <summary>
    /// プレイヤーデータを保存するためにデータを収集する
    /// </summary>
    public void Save(string name)
    {
        System.Text.Encoding enc = System.Text.Encoding.GetEncoding("UTF-8");
        // The append argument is false, so the whole file is replaced. The player's folder must
        // already exist.
        StreamWriter sw = new StreamWriter(PATH + "/Settings/" + name + "/" + name + "_SaveData.inf", false, enc);

        // CSVファイルに出力する内容を作成
        sw.Write("Background");
        sw.Write(",");
        sw.Write("Guns");
        sw.Write(",");
        sw.Write("DwellTime");
        sw.Write(",");
        sw.Write("BGM");
        sw.Write(",");
        sw.Write("LockonSE");
        sw.Write(",");
        sw.Write("BGM");
        sw.Write(",");
        sw.Write("Status");
        sw.Write(",");
        sw.Write("Icon");
        sw.Write(",");
        sw.Write("Respawn");
        sw.Write(",");
        sw.WriteLine("RespawnTime");

        // The column order here must match the indices 0–9 that Load reads.
        sw.Write(Option_Manager.Back_Ground_num.ToString());
        sw.Write(",");
        sw.Write(Option_Manager.Gun_Se.ToString());
        sw.Write(",");
        // The times are written with a decimal point whatever the culture, as Load reads them, so
        // a decimal comma cannot split the row.
        sw.Write(Option_Manager.See_time.ToString("N1", System.Globalization.CultureInfo.InvariantCulture));
        sw.Write(",");
        // bool.ToString gives "True" or "False", which bool.Parse in Load accepts.
        sw.Write(BGMBtn.BGMPlay.ToString());
        sw.Write(",");
        sw.Write(LockOnSE_Btn.LockOnSE_play.ToString());
        sw.Write(",");
        // Writes the file name of the currently selected BGM, looked up by PlayBGMNum_int.
        sw.Write(Option_Manager.Create_wavFileName_list[Option_Manager.PlayBGMNum_int]);
        sw.Write(",");
        sw.Write(StaticVariableField.StatusEnabled);
        sw.Write(",");
        sw.Write(StaticVariableField.IconEnabled);
        sw.Write(",");
        sw.Write(StaticVariableField.RespawnEnabled);
        sw.Write(",");
        // Unlike See_time, the respawn time is not rounded: 5.25 is written as "5.25".
        sw.WriteLine(StaticVariableField.RespawnTime_flo.ToString(System.Globalization.CultureInfo.InvariantCulture));

        sw.Flush();
        sw.Close();
    }

    /// <summary>
    /// プレイヤーを変更した際に該当プレイヤーデータの読み込みを行う
    /// </summary>
    public void Load(string name)
    {
        // The first row read is the header and is skipped through this flag.
        bool firstLoad_bool = false;
        // Clearing this makes Update match the BGM name again for the file being loaded.
        firstLoadBGM_bool = false;
        // FileMode.Open throws when the file does not exist. FileShare.ReadWrite lets the file be
        // read while another handle has it open for writing.
        using (FileStream fs = new FileStream(PATH + "/Settings/" + name + "/" + name + "_SaveData.inf", FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        using (StreamReader sr = new StreamReader(fs, System.Text.Encoding.GetEncoding("UTF-8")))
        {
            // The name is recorded before any parsing, so it changes even if a later Parse throws.
            PlayerName_str = name;
            // Every row after the header is applied in turn, so a later row overrides an earlier
            // one.
            while (sr.Peek() >= 0)
            {
                string[] stArray = sr.ReadLine().Split(',');

                if (!firstLoad_bool)
                {
                    firstLoad_bool = true;
                }
                else
                {
                    // The background component is looked up in the scene for each data row.
                    FindObjectOfType<Back_Ground_Color_Drop>().LoadData(int.Parse(stArray[0]));
                    // The same Guns value serves both as the button index and as the value passed
                    // to LoadData.
                    guns_btn_arr[int.Parse(stArray[1])].GetComponent<Gun_SE_Select>().LoadData(int.Parse(stArray[1]));
                    dwellTime_slider.GetComponent<Dwell_Time_Slider>().LoadData(float.Parse(stArray[2], System.Globalization.CultureInfo.InvariantCulture));

                    // bool.Parse ignores case, so both the default file's "true" and Save's "True"
                    // parse. Any other text throws FormatException.
                    if (bool.Parse(stArray[3]))
                    {
                        BGMBtn.BGMPlay = true;
                    }
                    else
                    {
                        BGMBtn.BGMPlay = false;
                    }
                    bgm_btn.GetComponent<BGMBtn>().LoadData();

                    if (bool.Parse(stArray[4]))
                    {
                        LockOnSE_Btn.LockOnSE_play = true;
                    }
                    else
                    {
                        LockOnSE_Btn.LockOnSE_play = false;
                    }
                    lockOnSE_btn.GetComponent<LockOnSE_Btn>().LoadData();

                    // The field count decides which columns exist: 6 adds the BGM name, 8 adds
                    // status and icon, 9 adds respawn, and 10 adds respawn time. The default row
                    // has 10 fields. Any other count, for example 7, skips the switch, leaving
                    // these statics and selectBGM_bool unchanged.
                    switch (stArray.Length)
                    {
                        case 5:
                            selectBGM_bool = true;
                            useBGMName = "Default";
                            StaticVariableField.StatusEnabled = true;
                            StaticVariableField.IconEnabled = true;
                            StaticVariableField.RespawnEnabled = false;
                            StaticVariableField.RespawnTime_flo = 5.5f;
                            // Once the statics are set, each UI control re-reads them through its
                            // own load method.
                            statusBtn.GetComponent<UIStatusBtn>().LoadData_StatusBtn();
                            iconBtn.GetComponent<UIStatusBtn>().LoadData_IconBtn();
                            respawnBtn.GetComponent<RespawnBtn>().LoadData_RespawnBtn();
                            respawnTimeSlider.LoadData();
                            break;

                        case 6:
                            selectBGM_bool = true;
                            useBGMName = stArray[5];
                            StaticVariableField.StatusEnabled = true;
                            StaticVariableField.IconEnabled = true;
                            StaticVariableField.RespawnEnabled = false;
                            StaticVariableField.RespawnTime_flo = 5.5f;
                            statusBtn.GetComponent<UIStatusBtn>().LoadData_StatusBtn();
                            iconBtn.GetComponent<UIStatusBtn>().LoadData_IconBtn();
                            respawnBtn.GetComponent<RespawnBtn>().LoadData_RespawnBtn();
                            respawnTimeSlider.LoadData();
                            Debug.Log("useBGM : " + useBGMName);
                            Debug.Log("BGM数 : " + Option_Manager.Create_wavFileName_list.Count);
                            break;

                        case 8:
                            selectBGM_bool = true;
                            useBGMName = stArray[5];
                            Debug.Log("useBGM : " + useBGMName);
                            Debug.Log("BGM数 : " + Option_Manager.Create_wavFileName_list.Count);
                            StaticVariableField.StatusEnabled = bool.Parse(stArray[6]);
                            StaticVariableField.IconEnabled = bool.Parse(stArray[7]);
                            StaticVariableField.RespawnEnabled = false;
                            StaticVariableField.RespawnTime_flo = 5.5f;
                            statusBtn.GetComponent<UIStatusBtn>().LoadData_StatusBtn();
                            iconBtn.GetComponent<UIStatusBtn>().LoadData_IconBtn();
                            respawnBtn.GetComponent<RespawnBtn>().LoadData_RespawnBtn();
                            respawnTimeSlider.LoadData();
                            break;

                        case 9:
                            selectBGM_bool = true;
                            useBGMName = stArray[5];
                            Debug.Log("useBGM : " + useBGMName);
                            Debug.Log("BGM数 : " + Option_Manager.Create_wavFileName_list.Count);
                            StaticVariableField.StatusEnabled = bool.Parse(stArray[6]);
                            StaticVariableField.IconEnabled = bool.Parse(stArray[7]);
                            StaticVariableField.RespawnEnabled = bool.Parse(stArray[8]);
                            StaticVariableField.RespawnTime_flo = 5.5f;
                            statusBtn.GetComponent<UIStatusBtn>().LoadData_StatusBtn();
                            iconBtn.GetComponent<UIStatusBtn>().LoadData_IconBtn();
                            respawnBtn.GetComponent<RespawnBtn>().LoadData_RespawnBtn();
                            respawnTimeSlider.LoadData();
                            break;

                        case 10:
                            selectBGM_bool = true;
                            useBGMName = stArray[5];
                            StaticVariableField.StatusEnabled = bool.Parse(stArray[6]);
                            StaticVariableField.IconEnabled = bool.Parse(stArray[7]);
                            StaticVariableField.RespawnEnabled = bool.Parse(stArray[8]);
                            // The invariant culture here matches the invariant write in Save.
                            StaticVariableField.RespawnTime_flo = float.Parse(stArray[9], System.Globalization.CultureInfo.InvariantCulture);
                            statusBtn.GetComponent<UIStatusBtn>().LoadData_StatusBtn();
                            iconBtn.GetComponent<UIStatusBtn>().LoadData_IconBtn();
                            respawnBtn.GetComponent<RespawnBtn>().LoadData_RespawnBtn();
                            respawnTimeSlider.LoadData();
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 読み込まれている各設定をリセットする。
    /// </summary>
    public IEnumerator ResetSettingData()
    {
        // These match the file defaults and also reset the playback and next-stage settings, which
        // the file does not hold. The chosen BGM file is not reset, so Save writes the current
        // selection.
        Option_Manager.Back_Ground_num = 0;
        Option_Manager.Gun_Se = 0;
        Option_Manager.See_time = 1.0f;
        BGMBtn.BGMPlay = true;
        LockOnSE_Btn.LockOnSE_play = true;
        StaticVariableField.StatusEnabled = true;
        StaticVariableField.IconEnabled = true;
        StaticVariableField.RespawnEnabled = false;
        StaticVariableField.RespawnTime_flo = 5.5f;
        StaticVariableField.PlaybackEnabled = false;
        Option_Manager.Playback_time = 30.0f;
        StaticVariableField.NextStageBtn_Enable_Flag = true;
        StaticVariableField.NextStageBtn_Dwell_Flag = true;
        // The defaults are saved, then reloaded after 0.5 s so the UI is re-synced through Load.
        // The playback and next-stage controls are refreshed separately because the file does not
        // hold them. This method must be started with StartCoroutine.
        Save(PlayerName_str);
        yield return new WaitForSeconds(0.5f);
        Load(PlayerName_str);
        pbb.LoadData_PlaybackBtn();
        pbts.LoadData();
        nseb.ResetData();
        nsdb.ResetData();
    }
}
