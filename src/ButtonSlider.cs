using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;//滞在時間計算用

/// <summary>
/// Dwell-to-click button: hovering for 3 seconds invokes onClick, and the slider shows the progress
/// from 0 to 3.
/// </summary>
public class ButtonSlider : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    //----定数定義部----
    private const float DWELLTIME = 3.0f;

    //----変数定義部----
    private bool onPointer; //ポーインターが重なっているかどうか
    private Button thisBtn; //このボタンのボタン型
    [SerializeField] private Slider thisSlider; //ドウェルタイム計測用のスライダー。このスライダーの値を0.0f~3.0fで更新していく
    private float time; //計測用

    //----メソッド----
    /// <summary>
    /// 初期化
    /// </summary>
    void Start()
    {
        time = 0.0f; //０で初期化
        thisBtn = GetComponent<Button>();//ボタンの取得
        thisSlider.value = time; //タイマースライダーの値を０で初期化
        onPointer = false; //ポインターが重なっていないことにする
        thisBtn.onClick.AddListener(BtnClicked);
        // The max value is set to match DWELLTIME, so the slider is full just as the click fires.
        thisSlider.maxValue = DWELLTIME;
    }

    /// <summary>
    /// 経過時間を加算していく
    /// </summary>
    void Update()
    {
        // A non-interactable button stops the timer without resetting it, so the count resumes
        // once the button becomes interactable again.
        if (onPointer && thisBtn.interactable)
        {
            time += Time.deltaTime; //Updateの間隔で加算する
            thisSlider.value = time; //このオブジェクト(Sliderオブジェクト)を更新
            //三秒を超えたら
            if (time > DWELLTIME)
            {
                // The flag is cleared so the click fires only once; the pointer has to leave and
                // enter again to trigger another.
                onPointer = false; //ポインターのフラグを切る
                // Invoke also runs BtnClicked, because it is registered as a listener in Start,
                // and that resets the same state.
                thisBtn.onClick.Invoke(); //CPを送信
                time = 0.0f; //タイマーを初期化
                thisSlider.value = time; //スライダーを初期化
            }
        }
    }

    /// <summary>
    /// ボタンが押されたら
    /// </summary>
    void BtnClicked()
    {
        // A real click and a dwell click both clear the timer, so one never counts toward the
        // other.
        onPointer = false; //ポインターのフラグを切る
        time = 0.0f; //タイマーを初期化
        thisSlider.value = time; //スライダーを初期化
    }

    /// <summary>
    /// ポインターが重なったら
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        onPointer = true;
    }

    /// <summary>
    /// ポインターが離れたら
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        onPointer = false;
        time = 0.0f; //タイマーを初期化
        thisSlider.value = time; //スライダーを初期化
    }

    /// <summary>
    /// オブジェクトが無効化されたとき
    /// </summary>
    public void OnDisable()
    {
        // Resetting here means a button that is hidden and then shown again starts with an empty
        // gauge.
        onPointer = false;
        time = 0.0f; //タイマーを初期化
        thisSlider.value = time; //スライダーを初期化
    }
}
