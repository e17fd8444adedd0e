/*
 * Gaze-dwell button that changes the bullet type. Resting on it for 1 s plays a sound once. At 1.2
 * s it wakes the targets, sets shateki_manege.Ball_type to 2, hides the bullet choice UI and
 * itself, and moves Bonus_Manege from 1 to 3. Leaving early resets the timer and the sound flag.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Explosion_Bullet : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler
{
    public float sub_timer;
    public AudioClip SE;
    bool on_judge;
    bool sound;
    public GameObject Spark_Button;
    public GameObject Normal_Button;
    public GameObject Choose_bullets;

    /// <summary>
    /// Targets are gathered once in Start, so only objects tagged target at that moment are
    /// unlocked later.
    /// </summary>
    GameObject[] tagobjs;

    // Start is called before the first frame update
    void Start()
    {
        on_judge = false;
        sound = false;
        sub_timer = 0;

        //タグの付いたオブジェクトをすべて取得
        tagobjs = GameObject.FindGameObjectsWithTag("target");
    }

    // Update is called once per frame
    void Update()
    {

        if (on_judge == true)
        {
            sub_timer = sub_timer + Time.deltaTime;
        }
        else if (on_judge == false)
        {
            sub_timer = 0;
            sound = false;
        }

        if (sub_timer >= 1f)
        {
            // The sound flag stops the clip replaying on every frame between 1 and 1.2 s.
            if (sound == false)
            {
                GetComponent<AudioSource>().PlayOneShot(SE);
                sound = true;
            }
            if (sub_timer >= 1.2f)
            {
                Bullet_Change_Button.Collider_Switch = false;

                // Turning colliders on and isKinematic off lets physics move the targets.
                foreach (GameObject tag in tagobjs)
                {
                    //ターゲットについているColliderを起動
                    tag.GetComponent<Collider>().enabled = true;
                    
                    //ターゲットについているRigidbodyを起動
                    tag.GetComponent<Rigidbody>().isKinematic = false;
                }

                //弾の種類をConeに変更
                shateki_manege.Ball_type = 2;
                Spark_Button.gameObject.SetActive(false);
                gameObject.SetActive(false);
                Normal_Button.SetActive(false);
                // Resets the dwell state so the button starts from zero if it is shown again.
                sound = false;
                on_judge = false;
                sub_timer = 0;
                shateki_manege.Choose_Bullets = false;
                Choose_bullets.gameObject.SetActive(false);
                if(shateki_manege.Bonus_Manege == 1)
                {
                    shateki_manege.Bonus_Manege = 3;
                }

            }

        }

    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        on_judge = true;
        Debug.Log("The cursor entered the selectable UI element.");

    }

    public void OnPointerExit(PointerEventData eventData)
    {
        on_judge = false;
    }

}
