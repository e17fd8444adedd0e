/*
 * Drives the theater canvas that plays a panel's video. OpenTheater sets a countdown from the
 * video length, capped by Option_Manager.Playback_time when playback limiting is on. It also shows
 * the stop button and starts the elapsed timer. While playing, Update counts elapsed time up and
 * the countdown down, shows what remains, and stops on either Shift key or when the countdown
 * passes below zero. StopBtnClicked stops the video, closes the animation, clears VideoPlayed and
 * resumes BGM; if under 0.1 s had elapsed, it opens a localized error dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// 映画館のコントローラー
/// </summary>
public class TheaterAnimationController : MonoBehaviour
{
    /// <summary>
    /// 再生時間計測クラス
    /// </summary>
    private class PlayTime
    {        
        private float value;
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="init_time">初期化する値</param>
        public PlayTime(float init_time) {
            this.value = init_time;
        }
        /// <summary>
        /// Time.deltaTimeで加算
        /// </summary>
        public void Add() {
            value += Time.deltaTime;
        }
        /// <summary>
        /// 再生時間を0.0sに状態にする
        /// </summary>
        /// <returns>0.0s</returns>
        public PlayTime Reset() {
            // Returns a fresh zeroed instance and leaves this one unchanged, so a caller must
            // store the result.
            return new PlayTime(0.0f);
        }
        /// <summary>
        /// 再生時間Getter
        /// </summary>
        public float Value {
            get { return this.value; }
        }
    }

    //定数
    private const string DIALOG_KEY = "KEY_HIGHRESOLUTION_DIALOG";

    [SerializeField] private GameObject stopBtn_obj;    //映画停止するボタンのオブジェクト
    [SerializeField] private GameObject background_obj; //背景のオブジェクト
    [SerializeField] private BGMOnOff bgmOnOff;         //BGMオン/オフ
    [SerializeField] private Text delta_txt;            //Deltaテキスト

    VideoPlayer videoPlayer;    //動画プレイヤー
    Animator animator;  //アニメーター
    bool videoPlayed_bool;      //映画を再生したか否か
    PlayTime play_time;
    /// <summary>
    /// Seconds of playback left. It is a double because VideoPlayer.length is one.
    /// </summary>
    double deltaTime;   //再生時間制御用

    void Start()
    {
        this.videoPlayer = this.GetComponent<VideoPlayer>();
        this.animator = this.GetComponent<Animator>();

        //初期化
        this.videoPlayed_bool = false;
        // A starting value only; OpenTheater sets the real countdown.
        this.deltaTime = Option_Manager.Playback_time;
        delta_txt.text = "";
    }

    void Update()
    {
        if (this.videoPlayed_bool)
        {
            //経過時間を更新
            this.play_time.Add();

            //ビデオディスプレイ更新
            this.VideoDisplayUpdate();
        }
    }

    /// <summary>
    /// アニメーション、ビデオプレイヤー停止
    /// </summary>
    private void VideoDisplayUpdate(){
        //再生時間と表示
        this.delta_txt.text = (deltaTime).ToString("N1") + "s";
        // The label is written before the subtraction, so it shows the time left at the start of
        // this frame.
        this.deltaTime -= Time.deltaTime;

        //ボタン入力かdeltaTimeが0以下でストップ
        if (Input.GetKeyDown(KeyCode.LeftShift) || Input.GetKeyDown(KeyCode.RightShift)) {
            StopBtnClicked();
        }

        // The stop comes once the countdown drops strictly below zero.
        if (deltaTime < 0.0) {
            StopBtnClicked();
        }
    }

    /// <summary>
    /// 背景真っ黒
    /// </summary>
    public void BackGroundEnabled()
    {
        //背景を真っ暗にする
        this.background_obj.SetActive(true);

        //BGMを停止
        bgmOnOff.VideoPlayedBGMStop();
    }

    /// <summary>
    /// 映画館を開く 
    /// </summary>
    public void OpenTheater()
    {
        Debug.Log("再生");

        if (StaticVariableField.PlaybackEnabled == true){
            // With limiting on, the shorter of the two wins, e.g. a 120 s video with a 30 s limit
            // counts 30 s, and a 20 s video counts 20 s.
            if (videoPlayer.length < Option_Manager.Playback_time)
            {
                deltaTime = videoPlayer.length;
            }
            else{
                deltaTime =  Option_Manager.Playback_time;
            }
        }
        else{
            deltaTime = videoPlayer.length;
        }
            
        //映画ストップボタンon
        this.stopBtn_obj.SetActive(true);

        //アニメーションのステートを遷移
        this.animator.SetBool("Close", false);
        // Clearing both bools puts the animator in its playing state.
        this.animator.SetBool("Open", false);

        //映画を再生したフラグtrue
        this.videoPlayed_bool = true;

        //再生時間の初期化
        play_time = new PlayTime(0.0f);
    }

    /// <summary>
    /// 止めるボタンを押したとき
    /// </summary>
    public void StopBtnClicked()
    {
        //再生を止める
        Debug.Log("停止");
        // StopBtnClicked reads play_time, so it needs an earlier OpenTheater to have created
        // play_time.
        this.videoPlayer.Stop();

        //アニメーションのstateをClose
        this.animator.SetBool("Close", true);

        //映画の停止ボタン、背景をoff
        this.stopBtn_obj.SetActive(false);
        this.background_obj.SetActive(false);

        //映画を再生したフラグをfalse
        shateki_manege.VideoPlayed = false;
        this.videoPlayed_bool = false;

        //BGMを再生
        bgmOnOff.VideoFinishedBGMPlay();

        //deltaテキスト消去
        this.delta_txt.text = "";

        //再生時間が0.0sの時ダイアログ表示
        if (play_time.Value < 0.1f)
        {
            // The dialog text is looked up by key and then by the current language.
            string tmp = TheaterAnimationController.DIALOG_KEY;
            string Disp_txt = Localize._localizeData[tmp][Localize.Get_Key_Lanage()];
            FindObjectOfType<ErrorDialog>().Open(Disp_txt);
        }
    }
}
