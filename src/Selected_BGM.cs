/*
 * Lets each BGM entry pick between its default clip and user-supplied music. On the first Awake of
 * a run, GetBGM converts every mp3 in the BGM folder to a wav with NAudio, deletes the mp3s, and
 * loads the wavs in name order. Each loaded clip is appended beside its display name, after entry
 * 0, which means the default. CreateBGMEntry then builds one dropdown per sceneBGMEntry name,
 * restores the saved choice by name, and records its index in bgmDropdownValue_List. SetAudioClip
 * turns that index into a clip for SetBGM and for previews.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Networking;
using System.Linq;


public class Selected_BGM : MonoBehaviour
{
    const string bgm_name_data = "bgm_name_data";

    [SerializeField] string[] sceneBGMEntry;
    [SerializeField] AudioClip[] bgmDefaltClip;
    [SerializeField] GameObject bgmDropdownObj;
    [SerializeField] Transform bgmDropdownObj_Parent;

    [SerializeField] AudioSource defaltbgm_audiosource;

    static List<string> bgmname_list;
    static List<AudioClip> bgm_clip_list;


    List<GameObject> bgmDropdownObj_List;
    static List<int> bgmDropdownValue_List;
    static List<AudioClip> bgmDefaltClip_List;

    /// <summary>
    /// Static, so the folder is scanned and converted once per run; later Awakes reuse the loaded
    /// lists and only rebuild the dropdowns.
    /// </summary>
    static bool OnlyAwakeLoadBGM;

    [SerializeField] AudioSource titlebgm_audiosource;
    [SerializeField] Image audio_image;
    [SerializeField] Sprite[] audio_sprite;

    const string BGM_PATH = "/../YOUR_RESOURCES/BGM/";
    void Awake()
    {
        bgmDropdownObj_List = new List<GameObject>();

        if (!OnlyAwakeLoadBGM)
        {
            // Relative to the working directory, while GetBGM reads under the parent of
            // Application.dataPath.
            if (!System.IO.Directory.Exists("./YOUR_RESOURCES/BGM"))
            {
                System.IO.Directory.CreateDirectory("./YOUR_RESOURCES/BGM");
            }

            bgmname_list = new List<string>();
            bgm_clip_list = new List<AudioClip>();

            bgmDropdownValue_List = new List<int>();
            bgmDefaltClip_List = new List<AudioClip>(bgmDefaltClip);

            // The clip added beside entry 0 is not read by SetAudioClip or TestBGM_Play, which
            // send choice 0 to bgmDefaltClip instead.
            bgmname_list.Add("Defalt_BGM");
            bgm_clip_list.Add(defaltbgm_audiosource.clip);
            StartCoroutine(GetBGM());
            OnlyAwakeLoadBGM = true;
        }
        else
        {
            StartCoroutine(CreateBGMEntry());
        }
    }
    IEnumerator Convert_mp3_to_wav(string name)
    {
        // Each mp3 becomes a 44.1 kHz, 16-bit, mono wav with the same name in the same folder.
        var format = new NAudio.Wave.WaveFormat(44100, 16, 1);
        var reader = new NAudio.Wave.Mp3FileReader(Application.dataPath + BGM_PATH + name + ".mp3");

        using (var stream = new NAudio.Wave.WaveFormatConversionStream(format, reader))
        {
            NAudio.Wave.WaveFileWriter.CreateWaveFile(Application.dataPath + BGM_PATH + name + ".wav", stream);

        }
        yield return null;

    }
    IEnumerator GetBGM()
    {
        System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(Application.dataPath + BGM_PATH);
        List<System.IO.FileInfo> fileinfo = new List<System.IO.FileInfo>();
        fileinfo.AddRange(di.GetFiles("*.mp3"));


        foreach (System.IO.FileInfo f in fileinfo)
        {

            yield return StartCoroutine(Convert_mp3_to_wav(System.IO.Path.GetFileNameWithoutExtension(f.Name)));


        }

        // Source mp3s are deleted after conversion, with the read-only attribute cleared first so
        // the delete can go through; on the next run only the wavs remain.
        foreach (System.IO.FileInfo f in fileinfo)
        {
            if ((f.Attributes & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
            {
                f.Attributes = FileAttributes.Normal;
            }
            f.Delete();

        }
        List<System.IO.FileInfo> fileinfo2 = new List<System.IO.FileInfo>();
        fileinfo2.AddRange(di.GetFiles("*.wav"));
        // Sorting by file name fixes the dropdown order. Names and clips are appended together, so
        // both lists share indices.
        fileinfo2.Sort((FileInfo x, FileInfo y) =>
        {
            return x.Name.CompareTo(y.Name);
        });

        foreach (System.IO.FileInfo f in fileinfo2)
        {
            string path = "File://" + f;

            WWW www = new WWW(path);
            yield return www;
            bgm_clip_list.Add(www.GetAudioClip(true, true));
            // Commas are stripped from the shown name, so "a,b.wav" is listed as "ab"; the saved
            // choice is matched against this text.
            bgmname_list.Add(System.IO.Path.GetFileNameWithoutExtension(path).Replace(",", ""));
        }
        StartCoroutine(CreateBGMEntry());
    }

    IEnumerator CreateBGMEntry()
    {
        List<string> num_list = sceneBGMEntry.ToList();

        foreach (string name in sceneBGMEntry)
        {
            GameObject bgm_prehub = Instantiate(bgmDropdownObj);
            bgm_prehub.transform.SetParent(bgmDropdownObj_Parent, false);
            bgm_prehub.GetComponentInChildren<TextMeshProUGUI>().text = " " + name;
            TMP_Dropdown bgm_dropdown = bgm_prehub.GetComponentInChildren<TMP_Dropdown>();
            bgm_dropdown.ClearOptions();
            bgm_dropdown.AddOptions(bgmname_list);

            yield return null;

            // The choice is stored by display name, so a name no longer in the list falls back to
            // entry 0 and the default is saved.
            string data = BayatGames.SaveGameFree.SaveGame.Load(bgm_name_data + name, "Defalt_BGM");

            if (bgmname_list.Contains(data))
            {
                // The value is set before the listener is added, so restoring it neither saves nor
                // starts a preview.
                bgm_dropdown.value = bgmname_list.IndexOf(data);
            }
            else
            {
                bgm_dropdown.value = 0;
                BayatGames.SaveGameFree.SaveGame.Save(bgm_name_data + name, "Defalt_BGM");
            }

            bgm_dropdown.onValueChanged.AddListener(delegate
            {
                BayatGames.SaveGameFree.SaveGame.Save(bgm_name_data + name, bgm_dropdown.captionText.text);
                Debug.Log("bgm_name_data-> " + bgm_dropdown.captionText.text + ":" + num_list.IndexOf(name));
                // num_list.IndexOf(name) gives the entry's position, and duplicate names resolve
                // to the first one. Example: with entries Title and Stage, choosing item 2 under
                // Stage calls TestBGM_Play(1, 2).
                StartCoroutine(TestBGM_Play(num_list.IndexOf(name),bgm_dropdown.value));

            });
            bgmDropdownValue_List.Add(bgm_dropdown.value);
            yield return null;

        }
        yield return null;
        // Ends any preview and restarts the title music (while BGM is on).
        TestBGM_Stop();
    }
    /// <summary>
    /// Records the choice for entry i so SetAudioClip returns it, stops both sources and waits a
    /// frame. Choice 0 then plays the entry's default clip via SetAudioClip; any other choice plays
    /// the loaded wav at that index.
    /// </summary>
    IEnumerator TestBGM_Play(int i,int drp_value)
    {
        bgmDropdownValue_List[i] = drp_value;
       

        if (titlebgm_audiosource != null)
        {             
            titlebgm_audiosource.Stop();
        }
        if (defaltbgm_audiosource.isPlaying)
        {
            defaltbgm_audiosource.Stop();
        }
        yield return null;
        if (drp_value == 0)
        {
            defaltbgm_audiosource.clip = SetAudioClip(i);
        }
        else
        {
            defaltbgm_audiosource.clip = bgm_clip_list[drp_value];
        }
        defaltbgm_audiosource.Play();

    }

    public void TestBGM_Stop()
    {
        defaltbgm_audiosource.Stop();

        // Entry 0's current choice is loaded onto the title source.
        AudioClip titleboxClip = SetAudioClip(0);

        if (titlebgm_audiosource!=null)
        {
            
            titlebgm_audiosource.Stop();

            titlebgm_audiosource.clip = titleboxClip;
            // The title music restarts only while BGM is on; TitleBGMPlayer starts it when BGM is turned on.
            if (BGMBtn.BGMPlay)
            {
                titlebgm_audiosource.Play();
            }


        }
    }


    /// <summary>
    /// Maps an entry index to its clip. Choice 0 returns that entry's default from
    /// bgmDefaltClip_List, and any other choice k returns bgm_clip_list[k], the k-th wav in name
    /// order. The index must be below the number of dropdowns built.
    /// </summary>
    public static AudioClip SetAudioClip(int scene_num)
    {

        Debug.Log("scene_num:" + scene_num.ToString());
        if (bgmDropdownValue_List[scene_num]== 0)
        {
            return bgmDefaltClip_List[scene_num];
        }
        else
        {
            return bgm_clip_list[bgmDropdownValue_List[scene_num]];
        }

    }
}
