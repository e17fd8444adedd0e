/*
 * A dwell button that opens the bullet selection menu. Hovering builds up time. After 1 s it plays
 * a sound once and sets Collider_Switch and shateki_manege.Choose_Bullets. It also freezes each
 * object that was tagged "target" when Start ran, by disabling its collider and making it
 * kinematic, and it shows the three bullet buttons and the menu. Any Bonus_Manege other than 0
 * deactivates the button.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Bullet_Change_Button : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    float timer;
    public AudioClip SE;
    public GameObject Spark_Button;
    public GameObject Explosion_Button;
    public GameObject Normal_Button;
    public GameObject Choose_Bullets;
    bool on_judge;
    bool sound;
    GameObject[] tagobjs;
    public static bool Collider_Switch;

    // Start is called before the first frame update
    void Start()
    {
        on_judge = false;
        sound = false;
        Collider_Switch = false;
        timer = 0;
        this.gameObject.SetActive(true);
        Spark_Button.gameObject.SetActive(false);
        Explosion_Button.gameObject.SetActive(false);
        this.Normal_Button.gameObject.SetActive(false);
        Choose_Bullets.gameObject.SetActive(false);
        this.gameObject.SetActive(true);
        // Collected once here, so objects tagged "target" after Start are not frozen.
        tagobjs = GameObject.FindGameObjectsWithTag("target");
    }

    // Update is called once per frame
    void Update()
    {
        if(shateki_manege.Bonus_Manege != 0)
        {
            // Deactivating the object stops later Updates, but the rest of this frame's Update
            // still runs.
            this.gameObject.SetActive(false);
        }
        if (on_judge)
        {
            timer += Time.deltaTime;
        }
        else if (!on_judge)
        {
            timer = 0;
            sound = false;
        }

        // Runs on every frame while the dwell continues past 1 s, so the freeze and the
        // activations are applied again each time.
        if (timer >= 1)
        {
            if (!sound)
            {
                GetComponent<AudioSource>().PlayOneShot(SE);
                sound = true;
            }
            Collider_Switch = true;
            foreach (GameObject obj in tagobjs)
            {
                obj.GetComponent<Collider>().enabled = false;
                obj.GetComponent<Rigidbody>().isKinematic = true;
            }
            Spark_Button.gameObject.SetActive(true);
            Explosion_Button.gameObject.SetActive(true);
            this.Normal_Button.gameObject.SetActive(true);
            Choose_Bullets.gameObject.SetActive(true);
            shateki_manege.Choose_Bullets = true;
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
