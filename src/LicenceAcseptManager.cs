/*
 * Shows a licence prompt at startup unless LicenceAccept.txt in StreamingAssets begins with the
 * line "OK". Yes overwrites that file with "OK", the current time and the user, machine and
 * hardware details, then hides the prompt. No overwrites it with "No" and quits the application.
 */
using UnityEngine;
using UnityEngine.UI;

public class LicenceAcseptManager : MonoBehaviour
{
    //読み込みパス
    private static string LicencePath = Application.streamingAssetsPath + "/" + @"LicenceAccept.txt";

    //ライセンス取得名
    private const string LicenceAcceptName = "LicenceAccept";

    [SerializeField]
    private Canvas LicenceCanvas;
    [SerializeField]
    private Button Y_Btn;
    [SerializeField]
    private Button N_Btn;

    [SerializeField]
    private AudioSource selectSE;

    void Awake()
    {
        Y_Btn.onClick.AddListener(() =>
        {
            // false overwrites rather than appends, so the file holds only the latest answer.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(LicencePath, false);
            sw.WriteLine("OK");
            sw.WriteLine("Date:" + System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss"));
            sw.WriteLine("UserName:" + System.Environment.UserName);
            sw.WriteLine("Host:" + System.Environment.MachineName);
            sw.WriteLine("OS:" + SystemInfo.operatingSystem.ToString());
            sw.WriteLine("CPU:" + SystemInfo.processorType.ToString());
            sw.WriteLine("GPU:" + SystemInfo.graphicsDeviceName.ToString());
            sw.WriteLine("GPU_API:" + SystemInfo.graphicsDeviceType.ToString());
            sw.WriteLine("Memory:" + SystemInfo.systemMemorySize + "MB");

            sw.Close();
            LicenceCanvas.enabled = false;
            selectSE.Play();
        });
        N_Btn.onClick.AddListener(() =>
        {
            System.IO.StreamWriter sw = new System.IO.StreamWriter(LicencePath, false);
            sw.WriteLine("No");
            sw.Close();
            // Application.Quit has no effect in the editor, so there the prompt stays.
            Application.Quit();
            selectSE.Play();
        });
        // A missing file keeps the prompt shown. So does an empty one, where ReadLine gives null,
        // or any first line other than "OK".
        if (System.IO.File.Exists(LicencePath))
        {
            System.IO.StreamReader sr = new System.IO.StreamReader(LicencePath);
            string result = sr.ReadLine();
            sr.Close();
            if (result != "OK")
            {
                LicenceCanvas.enabled = true;
                /*起動不可*/
                return;
            }
            LicenceCanvas.enabled = false;
            return;
        }
        LicenceCanvas.enabled = true;
        return;
    }
}
