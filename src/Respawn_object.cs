/*
 * Drops and resets a target. Start records the starting pose. While Drop_Btn.Add_forced is set,
 * the object gets one z impulse, delayed by its height: below 1 at once, below 3 after 0.3 s,
 * otherwise after 0.6 s, so lower targets go first. After floor contact, when the next stage is
 * due and Drop_Counter is a multiple of Panel_Max below Target_Total, it runs a fade-out then
 * fade-in through Fade_Controller.
 */
using UnityEngine;

public class Respawn_object : MonoBehaviour
{
    public Vector3 pos;
    public Quaternion rot;
    private bool touch_floor;
    private bool conversion;
    private bool get_pos;
    public bool add_force;
    private Texture2D texture;
    private int tex_width;
    private int tex_height;
    private int Fade_Flag;
    private float ratio;
    private float pos_y;
    private float time;
    private GameObject Stack_Panel;
    private Sprite sprite;

    // Use this for initialization
    void Start ()
    {
        pos = this.GetComponent<Transform>().position;
        rot = this.GetComponent<Transform>().rotation;
        Fade_Flag = 0;
        this.touch_floor = false;
        this.conversion = false;
        this.get_pos = false;
        this.add_force = false;
        time = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        if (Drop_Btn.Add_forced)
        {
            time += Time.deltaTime;
            if (!get_pos)
            {
                pos_y = this.GetComponent<Transform>().position.y;
                get_pos = true;
            }
            // pos_y 2.5 skips this branch and waits until time reaches 0.3.
            if (pos_y < 1.0f && !add_force)
            {
                this.GetComponent<Rigidbody>().AddForce(0, 0, 5, ForceMode.Impulse);
                add_force = true;
            }
            else if (pos_y < 3.0f && !add_force)
            {
                if (time >= 0.3f)
                {
                    this.GetComponent<Rigidbody>().AddForce(0, 0, 5, ForceMode.Impulse);
                    add_force = true;
                }
            }
            else if (pos_y >= 3.0f && !add_force)
            {
                if (time >= 0.6f)
                {
                    this.GetComponent<Rigidbody>().AddForce(0, 0, 5, ForceMode.Impulse);
                    add_force = true;
                }
            }
            if (time >= 1.3f)
            {
               this.get_pos = false;
            }
        }

        if (touch_floor)
        {
            conversion = true;
            if(Drop_Btn.next_stage && conversion && shateki_manege.Drop_Counter < shateki_manege.Target_Total && shateki_manege.Drop_Counter % Create_Panel.Panel_Max == 0)
            {
                Debug.Log("Here_1111");
                if(Fade_Flag == 0)
                {
                    Fade_Controller.isFadeout = true;
                    Fade_Flag = 1;
                }
                // Fade-in starts only after Fade_Controller has cleared isFadeout, that is after
                // the fade-out ends.
                if(Fade_Flag == 1 && !Fade_Controller.isFadeout)
                {
                    Fade_Controller.isFadein = true;
                    this.touch_floor = false;
                    this.conversion = false;
                    Fade_Flag = 0;
                    New_Drop_Arrow.Press_Arrow = false;
                    Debug.Log("Respawn");
                }
            }
        }
    }

    /// <summary>
    /// Immediate drop used for ball type 4, without the height delay.
    /// </summary>
    public void ThisObjectDrop()
    {
        this.GetComponent<Rigidbody>().AddForce(0, 0, 5, ForceMode.Impulse);
    }

    void OnCollisionEnter(Collision coll)
    {

        if (coll.gameObject.tag == "floor")
        {
            Debug.Log("Here_1232123");
            touch_floor = true;
        }
    }
}
