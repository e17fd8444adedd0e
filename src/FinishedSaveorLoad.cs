using UnityEngine;

using TMPro;

public class FinishedSaveorLoad : MonoBehaviour
{
    [SerializeField]
    private TMP_Text thisText;

    //エディター、シーン移動時に表示される時間
    const float ENABLEDTIME = 2f;

    //表示始まりからの経過時間
    private float time;

    //セーブ完了時のテキスト
    public string FinishText;

    // Start is called before the first frame update
    void Start()
    {
        time = 0;
    }

    // Update is called once per frame
    void Update()
    {
        thisText.text = FinishText;
        time += Time.deltaTime;
        if(time >= ENABLEDTIME)
        {
            this.gameObject.SetActive(false);
            time = 0;
        }
    }
}
