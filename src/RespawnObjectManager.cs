using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// リスポーンアニメーションの管理
/// </summary>
public class RespawnObjectManager : MonoBehaviour
{
    /// <summary>
    /// Time is multiplied by this value, so at 1 the fade lasts about one second; a larger value
    /// shortens it.
    /// </summary>
    private const float FADE_TIME = 1f;    // フェードにかかる時間

    public Material thisMaterial;   //consoleのマテリアル
    public Image thisImage; //直接投影ハブのイメージ
    public RawImage thisRawImage;   //360°透視ハブのイメージ
    private float time; //時間
    private float alfa; //アニメーションによって変化するα値
    private bool startRespawn_bool; //リスポーン開始のbool

    /// <summary>
    /// StartRespawnAnimation sets time and alpha back to 0 too, so every start fades in again.
    /// </summary>
    void Start()
    {
        //初めにα値と時間の初期化
        this.time = 0;
        alfa = 0;
    }

    void Update()
    {
        //リスポーン可能ならフェードインアニメーションの開始
        if (this.startRespawn_bool == true)
        {
            this.FadeInAnimation();
        }
    }

    /// <summary>
    /// アニメーション開始のために呼ばれる関数
    /// </summary>
    public void  StartRespawnAnimation()
    {
        //アニメーション開始bool
        this.startRespawn_bool = true;
        this.time = 0;
        alfa = 0;

        //マテリアルを取得
        this.thisMaterial = GetComponent<Renderer>().material;

        //α値を直接投影ハブ用に変化(0f固定)
        thisMaterial.color = new Color(thisMaterial.color.r, thisMaterial.color.g, thisMaterial.color.b, this.alfa);

        //α値を360°透視ハブ用に変化(0f固定)
        thisImage.color = new Color(thisImage.color.r, thisImage.color.g, thisImage.color.b, this.alfa);
        // alfa is 0 here, so all three targets begin fully transparent before Update fades them
        // in.
        thisRawImage.color = new Color(thisRawImage.color.r, thisRawImage.color.g, thisRawImage.color.b, this.alfa);

        Debug.Log("Start Respawn.");
    }

    /// <summary>
    /// フェードアニメーション
    /// </summary>
    private void FadeInAnimation()
    {
        //マテリアルの透過率を徐々に上げてフェードアニメーション
        this.time += Time.deltaTime * FADE_TIME;
        // Alpha equals elapsed time, rising from 0 and stopping once it exceeds 1, for example
        // after about 60 frames at 60 fps.
        alfa = time;

        thisMaterial.color =  new Color(thisMaterial.color.r, thisMaterial.color.g, thisMaterial.color.b, this.alfa);
        thisImage.color = new Color(thisImage.color.r, thisImage.color.g, thisImage.color.b, this.alfa);
        thisRawImage.color = new Color(thisRawImage.color.r, thisRawImage.color.g, thisRawImage.color.b, this.alfa);

        //もしアニメーションが終了したら
        if (alfa > 1)
        {
            Debug.Log("Fade Finish.");

            //リスポーン開始を止める
            this.startRespawn_bool = false;
        }
    }
}
