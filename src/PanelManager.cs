/*
 * Turns a panel into a trigger for the shared theater canvas. When a collider tagged "Player" hits
 * it, the panel opens the theater through its Animator "Open" bool. It also hands VideoURL to the
 * theater's VideoPlayer and sets shateki_manege.VideoPlayed.
 */
using UnityEngine;
using UnityEngine.Video;

/// <summary>
/// 映画パネルの管理
/// </summary>
public class PanelManager : MonoBehaviour
{
    public string VideoURL;
    public RenderTexture thisVideoImage;
    public bool thisVideoPlayerEnabled;

    VideoPlayer videoPlayer;
    GameObject videoTheater;   //再生するときに開くビデオシアターキャンバス
    bool oncePlay;
    void Start()
    {
        oncePlay = false;
        videoPlayer = gameObject.transform.Find("Canvas/Mask/VideoImage").gameObject.GetComponent<VideoPlayer>();
        videoTheater = GameObject.Find("TheaterCanvas/VideoTheater");
    }

    void Update()
    {

    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.tag == "Player"){
            PlayVideoEnabled();
        }

    }

    /// <summary>
    /// 映画ありチェック
    /// </summary>
    public void PlayVideoEnabled()
    {
        Debug.Log("PlayVideoEnabled");
        // An empty URL means the panel has no video. oncePlay limits each panel instance to one
        // opening, and nothing here resets it.
        if (VideoURL != "" && oncePlay == false){
            videoTheater.GetComponent<Animator>().SetBool("Open", true);
            videoTheater.GetComponent<VideoPlayer>().url = VideoURL;
            shateki_manege.VideoPlayed = true;
            oncePlay = true;
        }
    }
}
