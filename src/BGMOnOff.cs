/*
 * Keeps the three game BGM AudioSources and this button's tint in step with the shared static flag
 * BGMBtn.BGMPlay. Start finds the sources by scene object name and records the current movie-mode
 * and BGM flags. Update then watches StaticVariableField.OnePanel_MovieMode: when movie mode turns
 * on, it stashes the BGM flag, forces it off and disables the sources, and when movie mode turns
 * off, UpdateBtn restores the stashed state. A click flips the flag, saves it with SaveGame under
 * "BGMPlay", and picks which track to start from shateki_manege's bonus and clear state.
 */
using UnityEngine;
using UnityEngine.UI;
using BayatGames.SaveGameFree;

/// <summary>
/// BGMのオンオフボタンのスクリプト
/// </summary>
public class BGMOnOff : MonoBehaviour
{
    [SerializeField] private AudioClip gazeTraceMusic;	// 視線計測BGM
    [SerializeField] private AudioClip mainMusic;		// 再生BGM

    private AudioSource mainBGM;    //メインBGM
    private AudioSource clearBGM;   //クリアBGM
    private AudioSource bonusBGM;   //ボーナスBGM
    private AudioSource selectSE;   //SE
    private Image thisImage;        //自身のイメージ
    private Color onColor;          //オンカラー
    private Color offColor;         //オフカラー
    private bool modeChange;        //モード切替用bool      
    /// <summary>
    /// Holds the on/off state from the moment movie mode began, so it can be put back when movie
    /// mode ends. Start seeds it from the current flag in case the mode is left without first being
    /// entered.
    /// </summary>
    private bool backUp_BGMPlay;    //BGM再生フラグ保持用

    void Start()
    {
        this.thisImage = this.GetComponent<Image>();

        /*AudioSource*/
        this.mainBGM = GameObject.Find("playbgm").GetComponent<AudioSource>();
        // Each lookup uses an exact scene object name. If an object is missing, Find returns null
        // and the GetComponent call throws.
        this.clearBGM = GameObject.Find("Clearbgm").GetComponent<AudioSource>();
        this.bonusBGM = GameObject.Find("Bonus_BGM").GetComponent<AudioSource>();
        this.selectSE = GameObject.Find("Select_SE").GetComponent<AudioSource>();

        //1panel動画モードの状態保持
        modeChange = StaticVariableField.OnePanel_MovieMode;
        //1panel動画モード時BGM再生フラグ保持
        backUp_BGMPlay = BGMBtn.BGMPlay;

        this.onColor = new Color(1, 1, 1);
        // A dim grey tint marks the button as off, against the plain white onColor.
        this.offColor = new Color(0.3f,0.3f,0.3f);

        //BGMの初期化
        this.mainMusic = Option_Manager.playerBGM_clip_list[Option_Manager.PlayBGMNum_int];

        //イメージ色変更
        if (BGMBtn.BGMPlay == true)
        {
            this.thisImage.color = this.onColor;
        }
        else
        {
            this.thisImage.color = this.offColor;
        }
    }

    /// <summary>
    /// Comparing against the last seen mode makes each block run once per transition instead of
    /// every frame.
    /// </summary>
    void Update()
    {
        //モードチェンジが同じでない場合
        if(modeChange != StaticVariableField.OnePanel_MovieMode){
            // Movie mode has just been entered.
            if (StaticVariableField.OnePanel_MovieMode == true){
                //1panel動画モード変更時にBGMのオン/オフの状態を保持
                backUp_BGMPlay = BGMBtn.BGMPlay;
                //1panelのBGMを止める
                BGMBtn.BGMPlay = false;
                this.thisImage.color = this.offColor;
                mainBGM.enabled = false;
                clearBGM.enabled = false;
                bonusBGM.enabled = false;
            }
            else{
                // Movie mode has just been left, so the stashed state is restored.
                UpdateBtn();
            }
            modeChange = StaticVariableField.OnePanel_MovieMode;
            Debug.Log("2019/04/02");
        }
    }

    /// <summary>
    /// Restoring "on" re-enables the sources and sets the flag, but starts no track. Restoring
    /// "off" only resets the flag and tint, so the sources stay disabled from when movie mode
    /// began.
    /// </summary>
    void UpdateBtn(){
        if(backUp_BGMPlay == true){
            BGMBtn.BGMPlay = true;
            mainBGM.enabled = true;
            clearBGM.enabled = true;
            bonusBGM.enabled = true;
            this.thisImage.color = this.onColor;

        }
        else{
            BGMBtn.BGMPlay = false;
            this.thisImage.color = this.offColor;
        }
    }

    public void ClickedBGMBtn()
    {
        // Clicks are ignored during movie mode, so the flag forced off there can't be switched
        // back on until the mode ends.
        if (StaticVariableField.OnePanel_MovieMode != true)  //動画パネルモードじゃなかったら
        {
            selectSE.Play();

            if (BGMBtn.BGMPlay == true)
            {
                BGMBtn.BGMPlay = false;
                this.thisImage.color = this.offColor;
                mainBGM.enabled = false;
                clearBGM.enabled = false;
                bonusBGM.enabled = false;

                // The new state is saved so it outlasts the scene.
                SaveGame.Save<bool>("BGMPlay", false);

                Debug.Log("BGMOFF");
            }
            else
            {
                BGMBtn.BGMPlay = true;
                this.thisImage.color = this.onColor;
                mainBGM.enabled = true;
                clearBGM.enabled = true;
                bonusBGM.enabled = true;

                // Bonus_Manege 0 with Clear_flg 0 plays the main track. Clear_flg 1 or 2 stops
                // main and plays the clear track. Bonus_Manege 4 stops both and plays the bonus
                // track. Any other value re-enables the sources but starts nothing.
                switch (shateki_manege.Bonus_Manege)
                {
                    case 0:
                        if(shateki_manege.Clear_flg == 0)
                        {
                            mainBGM.Play();
                            Debug.Log("Main!");
                        }
                        else if (shateki_manege.Clear_flg == 1 || shateki_manege.Clear_flg == 2)
                        {
                            if (mainBGM.isPlaying == true)
                            {
                                mainBGM.Stop();
                            }
                            clearBGM.Play();
                            Debug.Log("Clear!");
                        }
                        break;
                    case 4:
                        if (mainBGM.isPlaying == true)
                        {
                            mainBGM.Stop();
                        }
                        if (clearBGM.isPlaying == true)
                        {
                            clearBGM.Stop();
                        }
                        bonusBGM.Play();
                        break;
                    default:
                        break;
                }

                SaveGame.Save<bool>("BGMPlay", true);

                Debug.Log("BGMON");
            }
        }
    }

    /// <summary>
    /// 視線計測BGMに変更するメソッド．
    /// </summary>
    public void MainBGMChangeToGazeBGM()
    {
        mainBGM.clip = gazeTraceMusic;

        // The new clip starts at once only while BGM is on.
        if (BGMBtn.BGMPlay == true)
            mainBGM.Play();

        Debug.Log("GazeTrace_BGM");
    }

    /// <summary>
    /// 再生BGMに変更するメソッド．
    /// </summary>
    public void GazeBGMChangeToMainBGM()
    {
        // The main track is restored through the scene's SetBGM object. If none exists,
        // FindObjectOfType returns null and the next call throws.
        SetBGM setBgm = FindObjectOfType<SetBGM>();
        setBgm.AudioChange();
        setBgm.AudioPlay();
    }


    /// <summary>
    /// 動画再生中&試行中のBGMオフ．
    /// </summary>
    public void VideoPlayedBGMStop()
    {
        this.mainBGM.Pause();
    }

    /// <summary>
    /// 動画終了後は再開
    /// </summary>
    public void VideoFinishedBGMPlay()
    {
        // Playback resumes only if the user has BGM on, so the end of a video never overrides a
        // manual "off".
        if (BGMBtn.BGMPlay == true)
            this.mainBGM.Play();
    }
}
