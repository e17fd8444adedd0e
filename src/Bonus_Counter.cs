using UnityEngine;

public class Bonus_Counter : MonoBehaviour
{
    //落とした数をカウントする変数
    public static int drop_count;

    // Start is called before the first frame update
    void Start()
    {
        drop_count = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Counts bonus targets that reach this collider and moves each one far off the stage so it is
    /// not counted twice.
    /// </summary>
    private void OnCollisionEnter(Collision coll)           //衝突した時のイベント関数
    {
        if (coll.gameObject.tag == "bonus_target")          //bonus_targetタグをもっているとき
        {
            drop_count++;                                   //カウントアップ
            coll.gameObject.GetComponent<Transform>().position = new Vector3(-100, -100, -100);
        }
    }
}
