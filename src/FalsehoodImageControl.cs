/*
 * Shows a correct or incorrect result image with its sound for a fixed window, and holds back ball
 * launching meanwhile. Correct and Incorrect pick the sprite, store the sound and start the timer.
 * Update then shows the image and plays the sound once after 0.5 s. After 2 s it hides the image,
 * clears Balllaunch.Shot and resets the timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class FalsehoodImageControl : MonoBehaviour
{
    [SerializeField]
    private CorrectCount correctCount;

    //Image型
    private Image thisImage;

    //Fasle用
    private bool timeCount;

    //se再生済みフラグ
    private bool sePlay;

    //表示時間
    private float time;

    //各音の開始時間の間隔
    const float DIFFERENCETIME = 0.5f;

    //表示時間の最大
    const float MAXTIME = 2;

    //SE用
    private AudioSource audioSource;

    //正解時の画像
    public Sprite CorrectImageTexture;

    //不正解時の画像
    public Sprite IncorrectImageTexture;

    public static int CorrectCounter;

    //初期化
    void Start()
    {
        thisImage = GetComponent<Image>();
        time = 0f;
        timeCount = false;
        sePlay = false;
        // CorrectCounter is static, so each instance's Start resets the shared value to 0.
        CorrectCounter = 0;
    }

    void Update()
    {
        //timeCountフラグがtrue
        if (timeCount)
        {
            //ボールの生成は画像が消えるまで不可
            Balllaunch.Shot = true;

            //時間を計測
            time += Time.deltaTime;

            //SEが未再生かつ指定の時間を過ぎたらSEを再生
            if ((!sePlay) && (time > DIFFERENCETIME))
            {
                //シーンにイメージが見える
                thisImage.enabled = true;

                //SEを再生
                audioSource.Play();
                // sePlay makes the sound play once per window. A Correct or Incorrect call during
                // a window does not reset time, so it swaps the sprite but keeps the window's end.
                sePlay = true;
            }

            //指定の時間を過ぎたら表示を終える
            if (time > MAXTIME)
            {
                //指定の時間になるとイメージが見えなくなる
                thisImage.enabled = false;

                //ボールの生成を可能にする
                Balllaunch.Shot = false;

                //フラグ初期化
                sePlay = false;
                timeCount = false;

                //時間の初期化
                time = 0;
            }
        }
    }

    //正解時に実行
    public void Correct(AudioSource sound)
    {
        //正解画像の読み込み
        thisImage.sprite = CorrectImageTexture;

        //SEの引数をメンバ変数にいれる
        this.audioSource = sound;

        //計測フラグオン
        timeCount = true;

        // Only a correct answer passes 1 to CorrectCount.TextUpdate.
        correctCount.TextUpdate(1);
    }

    //不正解時に実行
    public void Incorrect(AudioSource sound)
    {
        //不正解画像の読み込み
        thisImage.sprite = IncorrectImageTexture;

        //SEの引数をメンバ変数にいれる
        this.audioSource = sound;

        //計測フラグオン
        timeCount = true;
    }
}
