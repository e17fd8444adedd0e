/*
 * Prepares the VideoPlayer on this GameObject in Start and, when preparation completes, either
 * plays it (thumnail_flag 0) or shows one frame from the middle of the clip (thumnail_flag 2). The
 * still frame is made by seeking, playing for one frame and pausing. thumnail_flag must be set
 * before preparation completes to have any effect. With any other flag value the clip stays
 * unplayed. Audio track 0 is muted in every case, and loaded_bool is then set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
public class CheckLoadVideoPlayer : MonoBehaviour
{
    private bool loaded_bool;
    VideoPlayer videoPlayer;

    public int thumnail_flag { get; set; }      //サムネイルかどうかを判定する値   2:サムネイルあり

    // Start is called before the first frame update
    void Start()
    {
        loaded_bool = false;

        videoPlayer = GetComponent<VideoPlayer>();
        videoPlayer.prepareCompleted += PrepareCompleted;
        videoPlayer.Prepare();

    }

    // Update is called once per frame
    void Update()
    {
    }
    void PrepareCompleted(VideoPlayer vp)
    {
        // Unsubscribing makes this handler run once for each Prepare call.
        vp.prepareCompleted -= PrepareCompleted;

        //フレーム数
        Debug.Log("Clip : " + vp.frameCount.ToString());

        //動画の長さを求める
        float f_time = (float)vp.frameCount / vp.frameRate;
        // Example: 300 frames at 30 fps gives a full time of 10 s and a half time of 5 s.
        float h_time = f_time / 2;

        Debug.Log("Frame数 : " + vp.frameCount.ToString());
        Debug.Log("FrameRate : " + vp.frameRate.ToString());
        Debug.Log("FullTime : " + f_time.ToString());
        Debug.Log("HalfTime : " + h_time.ToString());

        //動画優先順位の判定
        if (thumnail_flag == 0)
        {
            //動画切り替え
            vp.Play();
        }
        else if (thumnail_flag == 2)
        {
            Debug.Log("thumnail_flag == 2");
            StartCoroutine(Make_Half_Thumnail(vp, h_time)); //サムネイル生成
        }
        vp.SetDirectAudioMute(0, true);

        loaded_bool = true;
    }

    //動画の半分の時間部分を指定してサムネイル生成
    IEnumerator Make_Half_Thumnail(VideoPlayer vp, float halfTime)
    {
        vp.time = halfTime;
        vp.Play();
        // Waiting until the end of the frame lets the frame at halfTime be drawn before the pause
        // freezes it there.
        yield return new WaitForEndOfFrame();
        vp.Pause();
    }
}
