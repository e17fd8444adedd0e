/*
 * Fills a TMP dropdown with background music choices and loads their clips into
 * Option_Manager.playerBGM_clip_list. On the first Start in a run, GetBGM runs as a coroutine: the
 * built-in clip goes first, each .mp3 in the BGM folder is converted to a .wav, and then every
 * .wav is loaded in name order. The static name list persists, so later Starts only refill the
 * dropdown from it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using NAudio.Wave;
using System.IO;
using System;
using System.Diagnostics;
using TMPro;
using BayatGames.SaveGameFree;

public class GetPlayerBGM : MonoBehaviour
{
    [SerializeField] private TMP_Dropdown BGM_dropdown;
    [SerializeField] private AudioClip defaultBGM;
    string bgmPath;

    List<Dropdown.OptionData> optionData_list;
    List<FileInfo> fileInfo_list;
    /// <summary>
    /// Kept static so the names built once can be reused. Entry 0 is the default clip, and the rest
    /// follow playerBGM_clip_list order.
    /// </summary>
    static List<string> fileName;
    static bool OnlyAwakeLoadBGM;

    Process cmdprocess;
    private void Awake()
    {




    }
    // Use this for initialization
    void Start()
    {
        bgmPath = "./YOUR_RESOURCES/BGM/";

        if (!OnlyAwakeLoadBGM)
        {

            BGM_dropdown.ClearOptions();

            // 空のオプションデータリストを作る
            optionData_list = new List<Dropdown.OptionData>();
            // 空のファイル情報リスト
            fileInfo_list = new List<FileInfo>();
            fileName = new List<string>();

            //ファイルを音源に変換

            StartCoroutine("GetBGM");

            OnlyAwakeLoadBGM = true;
        }
        else
        {
            BGM_dropdown.ClearOptions();
            BGM_dropdown.AddOptions(fileName);
        }





    }


    // Update is called once per frame
    void Update()
    {

    }



    IEnumerator GetBGM()
    {
        Option_Manager.playerBGM_clip_list.Add(defaultBGM);
        fileName.Add("EyeMoT_DefaultBGM");



        System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(@"./YOUR_RESOURCES/BGM/");//ディレクトリのパス指定

        List<System.IO.FileInfo> mp3FileInfo = new List<System.IO.FileInfo>();
        mp3FileInfo.AddRange(di.GetFiles("*.mp3"));

        for (int i = 0; i < mp3FileInfo.Count; i++)
        {
            bool isSame = false;
            UnityEngine.Debug.Log("mp3 for文");
            string mp3_url = "File://" + mp3FileInfo[i];

            // fileInfo_list is still empty here, so isSame stays false and every mp3 is converted
            // on the first run.
            for (int j = 0; j < fileInfo_list.Count; j++)
            {
                if (mp3_url == "File://" + fileInfo_list[j])
                {
                    isSame = true;
                }
            }

            if (!isSame)
            {
                string wavName = Path.GetFileNameWithoutExtension(mp3_url);
                yield return Convert_mp3_to_wav(wavName);
            }
        }


        // The .wav files are listed after conversion, so new ones are included. Sorting by name,
        // for example "a" before "b", fixes the order so dropdown index i matches clip index i.
        fileInfo_list.AddRange(di.GetFiles("*.wav"));

        fileInfo_list.Sort((FileInfo x, FileInfo y) => x.Name.CompareTo(y.Name));


        for (int i = 0; i < fileInfo_list.Count; i++)
        {
            string url = "File://" + fileInfo_list[i];
            //ドロップダウンリストに曲名を追加
          


            fileName.Add(Path.GetFileNameWithoutExtension(url).Replace(",", ""));


            WWW www = new WWW(url);

            yield return www;

            // The finished download is turned into a 3D clip that streams its data.
            AudioClip clip = www.GetAudioClip(true, true);

            Option_Manager.playerBGM_clip_list.Add(clip);
        }
    

        BGM_dropdown.AddOptions(fileName);
        UnityEngine.Debug.Log("filenameLength : " + fileName.Count);
        // Hands Option_Manager the same list instance rather than a copy.
        Option_Manager.Create_wavFileName_list = fileName;

        // GetBGM_bool is set last, after every clip is in the list. Play index 0 is the default
        // clip.
        Option_Manager.PlayBGMNum_int = 0;
        Option_Manager.GetBGM_bool = true;
    }

    IEnumerator Convert_mp3_to_wav(string name)
    {
        // Output is 44.1 kHz, 16-bit, mono.
        var format = new WaveFormat(44100, 16, 1);

        var readMp3 = new Mp3FileReader(bgmPath + name + ".mp3");


        using (var cs = new WaveFormatConversionStream(format, readMp3))
        {
            WaveFileWriter.CreateWaveFile(bgmPath + name + ".wav", cs);

        }

        // The conversion above runs synchronously; this yield only adds a one-frame pause before
        // the next file.
        yield return null;

    }
}
