/*
 * Dwell button that chooses the normal bullet. Pointer enter and exit only set on_judge; Update
 * accumulates time while it is set and clears it otherwise. At 1 s the select sound plays once; at
 * 1.2 s the cached targets get their colliders and physics back, Ball_type becomes 0, the
 * selection UI including this button is hidden, and a Bonus_Manege of 1 moves to 3.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Normal_Bullet : MonoBehaviour,
    IPointerEnterHandler,
    IPointerExitHandler
{
    public float sub_timer;
    public AudioClip SE;
    private bool on_judge;
    private bool sound;
    public GameObject Explosion_Button;
    public GameObject Spark_Button;
    public GameObject Choose_Bullets;
    /// <summary>
    /// Cached at Start, so targets created later are not re-enabled; each must have a Collider and
    /// a Rigidbody.
    /// </summary>
    private GameObject[] tagobjs;

    // Use this for initialization
    void Start()
    {
        on_judge = false;
        sound = false;
        sub_timer = 0;
        tagobjs = GameObject.FindGameObjectsWithTag("target");
    }

    // Update is called once per frame
    void Update()
    {
        if (on_judge)
        {
            sub_timer += Time.deltaTime;
        }
        else if (!on_judge)
        {
            sub_timer = 0;
            sound = false;
        }

        if (sub_timer >= 1f)
        {
            if (!sound)
            {
                GetComponent<AudioSource>().PlayOneShot(SE);
                sound = true;
            }
            // A 0.2 s gap between the sound and the switch.
            if (sub_timer >= 1.2f)
            {
                Bullet_Change_Button.Collider_Switch = false;
                foreach (GameObject tag_obj in tagobjs)
                {
                    tag_obj.GetComponent<Collider>().enabled = true;
                    tag_obj.GetComponent<Rigidbody>().isKinematic = false;
                }
                shateki_manege.Ball_type = 0;
                this.Explosion_Button.gameObject.SetActive(false);
                this.Spark_Button.gameObject.SetActive(false);
                // Deactivating stops Update, so the fields are reset below for the next time the
                // button is shown.
                this.gameObject.SetActive(false);
                Choose_Bullets.SetActive(false);
                sound = false;
                on_judge = false;
                sub_timer = 0;
                shateki_manege.Choose_Bullets = false;
                if (shateki_manege.Bonus_Manege == 1)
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
