/*
 * Draws a fading trail of straight UI segments between successive screen points it is handed, and
 * destroys them after the configured display time. GazeLinkLineManager turns each new point into a
 * segment from the previously stored point through CreateGazeLinkLine, which files the segment
 * under a half-second bucket index taken from the running timer. FixedUpdate advances that timer
 * and, once it passes the display time, destroys the bucket that was filled that long ago. Start
 * is rerun through StateReset_Method whenever a setting changes: it reloads colour, width and time
 * from StaticVariableField, clears every stored segment and restores the on/off flag after a short
 * pause.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GazeLinkLine_Create : MonoBehaviour
{
    //プレイヤーの座標
    private Vector2 _oldGazePoint = new Vector2(-1, -1);

    //視線誘導の表示時間
    private static  float gazeLinkLineInterval=3f;

    //視線誘導の線の生成間隔(0.5秒間以上座標が変化しないと生成しない)
    private const float gazeLinkLineRejectTime = 0.5f;

    //視線誘導の表示をオンオフを切り替えるためのフラグ
    private static bool gazeLinkLineFlag = false;
    //視線誘導の失踪ライン画面表示のオブジェクト
    [SerializeField]
    private Transform gazeLinkLineCanvas_Transform;

    //視線誘導の軌跡を表示するオブジェクト(雛形)
    [SerializeField]
    private GameObject gazeLinkLine_Obj;

    //視線誘導の色
    private static Color gazeLinkLineColor = new Color(0f, 1f, 0f);

    //視線誘導のラインの太さ
    private static float gazeLinkLineSize = 5f;

    //眼球追従時の視線誘導マウス
    [SerializeField]
    private GameObject gazePointer_Obj;

    //視線誘導のオンオフを切り替えるためのトグル
    [SerializeField]
    private Toggle gazeTrace_Toggle;

    //視線誘導のオンオフを切り替える時に表示されるカバー画像
    [SerializeField]
    private GameObject gazeTraceValueChangeCover_Obj;

    //視線誘導　軌跡の生成
    private Dictionary<float, List<GameObject>> gazeLinkLineObj_Dic;
    private List<List<GameObject>> gazeLinkLineObj_List_List;

    //オブジェクトが生成されてからの経過時間を計測
    private float gazeLinkLineTimer;
    //廃棄オブジェクトリストのIndex
    private int loops;

    //オブジェクト情報
    private GameObject g_obj;

    /// <summary>
    /// Non-null while a segment is being built. GazeLinkLineManager skips points that arrive in the
    /// meantime, so the next segment still starts from the last stored point and the trail stays
    /// joined.
    /// </summary>
    private IEnumerator traceCreateCoroutine;


    /// <summary>
    /// Runs as a coroutine both at scene start and from StateReset_Method. The flag is forced off
    /// for the whole pause. That makes GazeLinkLineManager ignore points and sends FixedUpdate into
    /// its clearing branch, so no segment is drawn with stale settings.
    /// </summary>
    IEnumerator Start()
    {
        //視線誘導の表示オンオフフラグが選択できない時のカバー画像
        if (gazeTraceValueChangeCover_Obj != null)
        {
            //視線誘導のオンオフを切り替える時に表示するカバー画像
            if (gazeLinkLineFlag)
                gazeTraceValueChangeCover_Obj.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0f);
            else if (!gazeTraceValueChangeCover_Obj.activeSelf)
                gazeTraceValueChangeCover_Obj.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.6f);
            // The cover is shown on every run. When the flag was on it is made transparent; when
            // it was off it is darkened only if it was not already showing, so a cover that is
            // already visible keeps its colour.
            gazeTraceValueChangeCover_Obj.SetActive(true);
        }

        //表示オンオフフラグをオフに
        gazeLinkLineFlag = false;
        //カバー画像表示のためのスリープ
        yield return new WaitForEndOfFrame();
        // With this half-second wait the cover stays up for at least one frame plus 0.5 seconds of
        // game time.
        yield return new WaitForSeconds(0.5f);

        //視線誘導時間の定数取得
        //基本他の場所で読み込むためここで読み込まなくてもいいけど念のため
        gazeLinkLineInterval = StaticVariableField.GazeTrace_Time;

        //視線誘導オブジェクトに設定されている色を視線誘導オプジェクトに設定している色に
        //基本ここで読み込む必要ない処理だけどぼくのこだわり
        gazeLinkLine_Obj.GetComponent<Image>().color = new Color(StaticVariableField.GazeTrace_Color.r,
            StaticVariableField.GazeTrace_Color.g, StaticVariableField.GazeTrace_Color.b, 1f);

        //視線誘導の太さ取得
        gazeLinkLineSize = StaticVariableField.GazeTrace_Width;
        //全部の値を初期化（初期処理）


        if (g_obj == null)
            g_obj = Instantiate(original: gazePointer_Obj);
        // The pointer instance is created once per component and kept across reruns; only its
        // sprite is hidden.
        g_obj.GetComponent<SpriteRenderer>().enabled = false;
        traceCreateCoroutine = null;

        //視線誘導のリストの初期化
        loops = -1;
        //まだリストが生成されてない場合生成
        //リストが作成されているなら後処理をしていく
        if (gazeLinkLineObj_Dic == null)
            gazeLinkLineObj_Dic = new Dictionary<float, List<GameObject>>();
        else
        {
            //時間を0に
            gazeLinkLineTimer = 0f;
            //眼球運動点をリセット(-1,-1)に設定することで判定するプログラムにしている
            _oldGazePoint = new Vector2(-1f, -1f);
            //視線誘導オブジェクトはstart時としか破棄できないのでここでやっている
            foreach (var pairs in gazeLinkLineObj_Dic)
            {
                // Every stored segment is destroyed here because FixedUpdate removes only buckets
                // whose time has come.
                foreach (var item in pairs.Value)
                    Destroy(obj: item);
            }
            // The destroyed objects' lists go with them.
            gazeLinkLineObj_Dic.Clear();
        }

        //視線誘導のオンオフを切り替えるトグルの値の変更に対応するメソッド
        if (gazeTrace_Toggle != null)
        {
            // Setting isOn before the listener is added keeps this assignment from changing the
            // flag.
            gazeTrace_Toggle.isOn = true;
            gazeTrace_Toggle.onValueChanged.AddListener(a => gazeLinkLineFlag = gazeTrace_Toggle.isOn);
        }

        //表示オンオフのカバー画像を表示するためにスリープ
        yield return new WaitForEndOfFrame();
        //視線誘導の生成フラグをユーザー設定のものに変更
        gazeLinkLineFlag = StaticVariableField.GazeTrace_Flag;

        //視線誘導の表示オンオフのダメカバー画像のオンオフ表示設定
        if (gazeTraceValueChangeCover_Obj != null)
        {
            // With the flag on the cover is removed; with it off the cover stays, darkened to 60
            // percent opacity.
            if (gazeLinkLineFlag)
                gazeTraceValueChangeCover_Obj.SetActive(false);
            else
                gazeTraceValueChangeCover_Obj.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.6f);
        }
    }
    /*視線誘導--------------------------------*/
    //視線誘導の軌跡を管理するコルーチン
    //受け取る引数はあそこからの総和
    public IEnumerator GazeLinkLineManager(Vector2 point)
    {
        // Returns at once while the trail is off, which includes the pause inside Start.
        if (!gazeLinkLineFlag)
            yield break;

        //時間を0.5で割る(value是今まで生成された視線誘導オブジェクトのリストを何番目のリストに入れるか)
        //何番目のリストに入れるかで破棄時間を設定できる
        int now_time = (int)(gazeLinkLineTimer / gazeLinkLineRejectTime);

        //もしオブジェクトを生成するたびに比較したり計算したりしているなら
        //ここに格納しないで0.5秒ごとに中から一つ取り出すようにする
        //そうすればメモリの使用回数上がるしヌルチェックは0.5秒一回でよくなる
        if (_oldGazePoint.x == -1)
            _oldGazePoint = point;
        else if (traceCreateCoroutine == null)
        {
            // The first point after a reset (x of -1) is only stored, so a segment needs two
            // points. The bucket is the timer divided by 0.5 and truncated: a timer of 1.7 s gives
            // 3.4, so bucket 3.
            traceCreateCoroutine = CreateGazeLinkLine(_oldGazePoint, point, now_time);
            yield return StartCoroutine(traceCreateCoroutine);
            // The stored point moves on only after the segment exists, so it becomes the start of
            // the next segment.
            _oldGazePoint = point;
            traceCreateCoroutine = null;
        }
    }

    //コルーチン以外で視線誘導の状態をリセットする
    public void StateReset_Method()
    {
        // Because Start clears all segments, every settings change that calls this also wipes the
        // visible trail.
        StartCoroutine(Start());
    }

    //視線誘導設定UI上にあるオンオフボタンにつける処理
    public void gazeLinkLineBoolReset()
    {
        // The change takes effect at once because GazeLinkLineManager and FixedUpdate read this
        // same static flag; it is saved as "True" or "False".
        gazeLinkLineFlag = !gazeLinkLineFlag;
        SettingRepository.Save(SettingRepository.GeneralSetting.GazeTraceEnable, gazeLinkLineFlag.ToString());
    }

    //重要なメソッド
    //これなしで消していったら　古いオブジェクトが流れてきて画面が潰れるので
    //どこまで流れて行ったら条件いについて消去できるかを検索し破棄するメソッド
    private void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime is the fixed step. While on with a stored point,
        // segments are aged out; while off, everything is cleared once, and the reset sentinel
        // point keeps that branch from repeating.
        if (gazeLinkLineFlag)
        {
            //何かしら値があるときのみ設定するんだけどマジックを排除しきれてない
            if (_oldGazePoint.x == -1)
                return;

            //時間を経過させる
            gazeLinkLineTimer += Time.deltaTime;
            //もし視線誘導オブジェクト作成時間よりも経過時間が大きくなったら
            if (gazeLinkLineTimer >= gazeLinkLineInterval)
            {
                //消去するリストのインデックス探索
                int now_time = (int)((gazeLinkLineTimer - gazeLinkLineInterval) / gazeLinkLineRejectTime);

                //前のインデックスじゃない場合
                if (loops != now_time)
                {
                    //削除ループ部分のインデックス更新
                    loops = now_time;
                    //ディクショナリにキーがあるならそのキーに含まれるオブジェクトを削除
                    if (gazeLinkLineObj_Dic.ContainsKey(loops))
                    {
                        // The index subtracts the display time, so it names the bucket filled that
                        // long ago. With 3 s and a timer of 4.2 s, (4.2 − 3) / 0.5 = 2.4 gives
                        // bucket 2, which holds the segments made while the timer ran from 1.0 to
                        // 1.5 s.
                        foreach (var item in gazeLinkLineObj_Dic[loops])
                            Destroy(item);
                        gazeLinkLineObj_Dic.Remove(loops);
                    }
                }
            }
        }
        else
        {
            //5月12日
            //認識されてないとき
            //常にそのシーン中に存在していた視線誘導ラインオブジェクト
            //シーン中に生成された視線誘導ラインオブジェクトが消えない不具合への対応
            if (_oldGazePoint.x != -1)
            {
                //ディクショナリのリセットはループを抜けるとき
                //時間を０に
                gazeLinkLineTimer = 0f;
                //ループの初期化
                loops = -1;
                //眼球運動点をリセット(-1,-1)に設定することで判定するプログラムにしている
                _oldGazePoint = new Vector2(-1f, -1f);
                //視線誘導オブジェクトはstart時としか破棄できないのでここでやっている
                foreach (var pairs in gazeLinkLineObj_Dic)
                {
                    // All segments go because the timer and bucket numbering restart from zero,
                    // and old buckets would otherwise share keys with new ones.
                    foreach (var item in pairs.Value)
                        Destroy(obj: item);
                }
                gazeLinkLineObj_Dic.Clear();
            }
        }
    }
    /// <summary>
    /// Builds one UI rectangle from vec_1 to vec_2 and files it under bucket time. It then waits
    /// one frame, so the guard in GazeLinkLineManager stays set for that frame.
    /// </summary>
    private IEnumerator CreateGazeLinkLine(Vector2 vec_1, Vector2 vec_2, int time)
    {
        //座標の差を算出して成分に分解する
        float diff_x = vec_1.x - vec_2.x;
        // Example: from (100, 100) to (60, 70) the difference is (40, 30) and the distance is 50.
        float diff_y = vec_1.y - vec_2.y;

        //計算して平方根
        float distance = Mathf.Sqrt((Mathf.Pow(diff_x, 2)) + (Mathf.Pow(diff_y, 2)));

        GameObject now_obj = Instantiate(gazeLinkLine_Obj);
        // The name is the bucket index, e.g. "3".
        now_obj.name = time.ToString();
        // Passing false keeps the template's local layout under the canvas.
        now_obj.transform.SetParent(gazeLinkLineCanvas_Transform, false);
        // UI draws later siblings on top, so the newest segment goes behind the other children of
        // the canvas.
        now_obj.transform.SetAsFirstSibling();

        // The width spans the distance and the height is the configured thickness, e.g. 50 by 5 in
        // the example.
        now_obj.GetComponent<RectTransform>().sizeDelta = new Vector2(distance, gazeLinkLineSize);
        // vec_1 minus half the difference is the midpoint: (100 − 20, 100 − 15) = (80, 85).
        now_obj.transform.position = new Vector3(vec_1.x - diff_x / 2, vec_1.y - diff_y / 2, 0f);
        // Atan2 gives radians and multiplying by 360 / 2π turns them into degrees. (30, 40) gives
        // about 36.87°, which lays the rectangle along the segment.
        now_obj.transform.localEulerAngles = new Vector3(0
            , 0,
            Mathf.Atan2(diff_y, diff_x) * 360 / (2 * Mathf.PI));

        // Buckets are created on demand, and the int index is stored as a float key.
        if (!gazeLinkLineObj_Dic.ContainsKey(time))
            gazeLinkLineObj_Dic.Add(time, new List<GameObject>());
        gazeLinkLineObj_Dic[time].Add(now_obj);

        yield return null;
    }
}
