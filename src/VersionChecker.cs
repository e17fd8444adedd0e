/*
 * Compares the installed application version with a version string fetched over HTTP. If the
 * fetched version is newer, it shows an update reminder with both numbers and a download-link
 * button. A static flag runs the check only on the first Start in a run, even if the scene loads
 * again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.Networking;

public class VersionChecker : MonoBehaviour
{
    private string url;
    private string useVersion = "1.0.0";
    [SerializeField]
    private GameObject updateRemindObject;
    [SerializeField]
    private GameObject linkBtn;
    [SerializeField]
    private TMP_Text verNumText;
    [SerializeField]
    private AudioSource selectSE;

    private static bool onceOnlyLoad_bool = false;

    // Start is called before the first frame update
    void Start()
    {
        if (!onceOnlyLoad_bool)
        {
            StartCoroutine(this.VersionCheck());
            onceOnlyLoad_bool = true;
        }

    }

    private IEnumerator VersionCheck()
    {
        this.useVersion = Application.version;
        this.url = "https://www.maker.example/eyemot/version/3d_01.ver";
        UnityWebRequest request = UnityWebRequest.Get(url);

        yield return request.Send();

        // Any other status code, including a failed request, leaves the reminder hidden.
        if (request.responseCode == 200)
        {
            string data = request.downloadHandler.text;
            string[] newver = request.downloadHandler.text.Split('.');
            string[] usever = this.useVersion.Split('.');
            // Parts are compared left to right and the first unequal pair decides. With server
            // 1.3.0 and installed 1.2.9, the parts match at 1, then 3 > 2 shows the reminder. With
            // server 1.2.0 and installed 1.10.0, the check stops at 2 < 10 and shows nothing.
            for (int i = 0; i < newver.Length; i++)
            {
                int newnum = int.Parse(newver[i]);
                // A part the installed version lacks counts as 0, so 1.2.3.1 is newer than 1.2.3.
                int usenum = i < usever.Length ? int.Parse(usever[i]) : 0;
                if (newnum > usenum)
                {
                    linkBtn.SetActive(true);
                    updateRemindObject.SetActive(true);
                    // The label shows the installed version on the first line and the fetched text
                    // below it.
                    verNumText.text = this.useVersion + "\n" + data;
                    break;
                }
                else if (newnum < usenum)
                {
                    break;
                }
            }
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary> 更新通知ボタンクリック時 </summary>
    public void ClickedOKBtn()
    {
        selectSE.Play();
        // Only the reminder is hidden; the link button's state is left unchanged.
        updateRemindObject.SetActive(false);
    }

    /// <summary> ダウンロードページへ移動ボタンクリック時 </summary>
    public void ClickedLinkBtn()
    {
        Application.OpenURL("https://www.maker.example/download/eyemot-3d-game_01");
        selectSE.Play();
    }
}
