/*
 * Selects a bullet type by dwell: while the pointer rests on this object, sub_timer counts up and
 * the shot sound plays once at 1 second. At 1.2 seconds the script re-enables the Collider and
 * clears isKinematic on every object tagged target that was found at Start. It also sets
 * shateki_manege.Ball_type to 1, clears shateki_manege.Choose_Bullets, and hides the two other
 * bullet buttons, itself and the Choose_Bullets panel. Leaving the object resets the timer and the
 * sound flag.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.EventSystems;

public class Spark_Bullet : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public float sub_timer;//時間を入れる変数

    public AudioClip SE; //通常のショット音
    private bool on_judge;
    private bool sound;

    public GameObject Explosion_Button;
    public GameObject Normal_Button;
    public GameObject Choose_Bullets;

    private GameObject[] tagobjs; //ObjectのColliderを有効化するときに必要

    // Use this for initialization
    void Start()
    {
        on_judge = false;
        sound = false;
        sub_timer = 0;
        // The list is collected once at Start, so target objects created later are not re-enabled
        // here.
        tagobjs = GameObject.FindGameObjectsWithTag("target");
    }

    // Update is called once per frame
    void Update()
    {
        if(on_judge == true)
        {
            sub_timer += Time.deltaTime;
        }
        else if(on_judge == false)
        {
            // Resetting on exit means a partial dwell never carries over to the next hover.
            sub_timer = 0;
            sound = false;
        }

        if (sub_timer >= 1)
        {
            if (sound == false)
            {
                this.gameObject.GetComponent<AudioSource>().PlayOneShot(SE); //押したかどうかを判定した後に入れるとよい
                sound = true;
            }

            if (sub_timer >= 1.2f)
            {
                Bullet_Change_Button.Collider_Switch = false;
                foreach (GameObject tagobj in tagobjs)
                {
                    tagobj.GetComponent<Collider>().enabled = true;
                    tagobj.GetComponent<Rigidbody>().isKinematic = false;
                }
                shateki_manege.Ball_type = 1;

                Explosion_Button.gameObject.SetActive(false);
                Normal_Button.gameObject.SetActive(false);
                this.gameObject.SetActive(false);

                // Flags and timer are cleared so the object starts from zero if it is shown again.
                sound = false;
                on_judge = false;
                sub_timer = 0;
                shateki_manege.Choose_Bullets = false;
                Choose_Bullets.gameObject.SetActive(false);

                if(shateki_manege.Bonus_Manege == 1)
                {
                    shateki_manege.Bonus_Manege = 3; // 炸裂弾とボーナスに矢を通しても1に戻るのを止める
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
