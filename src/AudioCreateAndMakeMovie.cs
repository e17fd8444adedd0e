/*
 * Records the session's audio from the first microphone and saves it as a 16-bit PCM WAV file.
 * StartManager starts a non-looping capture of up to 600 s at 44100 Hz and raises the static
 * CreateRecord_Flag. EndManager reads the samples captured so far, lowers the flag and writes the
 * file through WriteWav. The flag makes a second start or a stray end do nothing, and OnDestroy
 * calls EndManager so that leaving the scene still saves the audio. ReStart_ExeAwake is a
 * coroutine that waits one frame and then restarts the exe_awake process if it has exited.
 */
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// 視線を記録しているセッションの音声をマイクから録音し、終了時に YOUR_RECORD/ログ名.wav として保存する。
/// 録音中は CreateRecord_Flag が立ち、ゲーム画面はシーン遷移のキーを受け付けない。
/// </summary>
public class AudioCreateAndMakeMovie : MonoBehaviour
{
    public static bool CreateRecord_Flag;

    //録音の周波数と最大の長さ[s]
    private const int FREQUENCY = 44100;
    private const int MAX_SECONDS = 600;

    private AudioClip recordClip;
    private string micName;
    private string logName;
    private int width;
    private int height;

    void Awake()
    {
        CreateRecord_Flag = false;
    }

    /// <summary>
    /// 録音を始める。logName は "プレイヤー名/日時" の形。マイクがなければ録音しない。
    /// </summary>
    public void StartManager(string logName, int width, int height)
    {
        // A second start would otherwise replace a running capture. With no microphone the flag
        // stays false, so the later EndManager returns at once.
        if (CreateRecord_Flag || Microphone.devices.Length == 0)
        {
            return;
        }
        this.logName = logName;
        this.width = width;
        this.height = height;
        micName = Microphone.devices[0];
        // With loop set to false, capture stops once the clip holds 600 s of audio.
        recordClip = Microphone.Start(micName, false, MAX_SECONDS, FREQUENCY);
        CreateRecord_Flag = true;
        Debug.Log("Record start : " + logName + " (" + width + "x" + height + ")");
    }

    /// <summary>
    /// 録音を終え、録れた分をWAVファイルに書き出す。
    /// </summary>
    public void EndManager()
    {
        if (!CreateRecord_Flag)
        {
            return;
        }
        // The position must be read before Microphone.End, because it gives the number of sample
        // frames captured so far.
        int samples = Microphone.GetPosition(micName);
        Microphone.End(micName);
        CreateRecord_Flag = false;

        // The buffer holds frames times channels. For example, 10 s of stereo gives 441000 × 2
        // floats.
        float[] data = new float[samples * recordClip.channels];
        recordClip.GetData(data, 0);

        // logName has the form "player/date", so the file goes into a per-player folder, and
        // CreateDirectory creates that folder first.
        string path = Application.dataPath + "/../YOUR_RECORD/" + logName + ".wav";
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        WriteWav(path, data, recordClip.channels, recordClip.frequency);
        Debug.Log("Record end : " + path);
    }

    /// <summary>
    /// 視線マウスのプログラムが止まっていれば起動し直す。
    /// </summary>
    public IEnumerator ReStart_ExeAwake()
    {
        yield return null;
        if (exe_awake.cmdprocess != null && !exe_awake.cmdprocess.HasExited)
        {
            yield break;
        }
        exe_awake.cmdprocess = null;
        exe_awake exeAwake = FindObjectOfType<exe_awake>();
        if (exeAwake != null)
        {
            exeAwake.SendMessage("Process_Start");
        }
    }

    //シーンを離れるときは録音を終える
    void OnDestroy()
    {
        EndManager();
    }

    //16bit PCM のWAVファイル
    private static void WriteWav(string path, float[] data, int channels, int frequency)
    {
        using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
        {
            writer.Write(System.Text.Encoding.ASCII.GetBytes("RIFF"));
            // The RIFF size is 36 header bytes plus 2 bytes per sample. For example, 1 s of mono
            // is 88200 data bytes, so the size is 88236.
            writer.Write(36 + data.Length * 2);
            writer.Write(System.Text.Encoding.ASCII.GetBytes("WAVEfmt "));
            writer.Write(16);
            writer.Write((short)1);
            writer.Write((short)channels);
            writer.Write(frequency);
            // This is the byte rate, then the block align. For 44100 Hz mono they come to 88200
            // and 2.
            writer.Write(frequency * channels * 2);
            writer.Write((short)(channels * 2));
            writer.Write((short)16);
            writer.Write(System.Text.Encoding.ASCII.GetBytes("data"));
            writer.Write(data.Length * 2);
            foreach (float sample in data)
            {
                // Samples are clamped to ±1 before scaling, so 0.5 becomes 16383 and any value
                // over 1 becomes 32767.
                writer.Write((short)(Mathf.Clamp(sample, -1f, 1f) * short.MaxValue));
            }
        }
    }
}
