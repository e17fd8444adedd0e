/*
 * Per-target dwell selection with gaze measurement. While the pointer rests on the object's
 * collider, OnMouseOver calls Count each frame, which fills the Seegauge image by timer / eye_time
 * and, once the time is reached, publishes the target's position to shateki_manege and sets
 * B_launch_flg. Ball types 4 and 5 resolve the hit right away. Collisions, particle hits and
 * Checker triggers also mark the object hit, and hit_object then stops further counting. In
 * uni-axis mode the mouse callbacks leave the gauge alone and UniAxisMode_MouseOver and
 * UniAxisMode_MouseExit do that work; with gaze enabled, dwell time and pointer path length are
 * written to StaticVariableField arrays at PanelNum_int.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mouse_on_judge : MonoBehaviour
{
    /// <summary>
    /// Seconds of continuous hover counted toward eye_time; cleared on exit, on reset and after
    /// each firing.
    /// </summary>
    private float timer = 0;
    /// <summary>
    /// Static, so every instance shares it; each Start copies the same option value into it.
    /// </summary>
    public static float eye_time;
    private int hit_flg = 0;
    private int Counton = 0;

    private GameObject Child;
    private Image Child_see_gage;
    private GameObject Child_tage;
    public AudioClip col_se;

    public int drop = 0;
    public float fullauto_timer = 0;
    private bool counter_switch = false;
    public static int FreeAIM = 0;
    /// <summary>
    /// Force along z added on every particle collision, not only the first.
    /// </summary>
    private float bubble_Power = 25; //吹き飛ばされる力
    public AudioClip Bubble_burst;
    /// <summary>
    /// Set true by any hit and reset only in Start, so once hit this component never counts a dwell
    /// again.
    /// </summary>
    private bool hit_object = false;
    private Rigidbody rigid_body;
    /// <summary>
    /// Makes the particle-hit bookkeeping run once, while the push and burst sound repeat on every
    /// particle collision.
    /// </summary>
    private bool Hit_Bubble = false;
    private GameObject Crawn;
    private Image Crawn_Image;

    private GameObject Correct_SE;
    private AudioSource SE;

    private bool find_script;
    private Panel_Color_Change panel_color_change;
    /// <summary>
    /// Keeps a Checker trigger from adding to Drop_Counter more than once for this object.
    /// </summary>
    private bool drop_bool = false;
    /// <summary>
    /// True in Default mode, or in Panel_Mode with zero panels; only then does a ball type 4 hit
    /// add to Drop_Counter.
    /// </summary>
    private bool mode_judge;

    /// <summary>
    /// Lets the lock-on sound play once per hover; cleared on exit.
    /// </summary>
    private bool on_Sound_Available = false;
    private AudioSource On_SE;

    private SetSight SetSight;
    private PanelObjectContorol panelObjectContorol;
    private InsightMode insightMode;

    /// <summary>
    /// True only with X-axis mode on, Panel_Mode and three or four panels; the Unity mouse
    /// callbacks then skip the gauge work.
    /// </summary>
    private bool UniAxisMode = false;
    [SerializeField]
    private PanelManager panelManager;

    /// <summary>
    /// Index into the StaticVariableField dwell and distance arrays, so it must lie within their
    /// length.
    /// </summary>
    public int PanelNum_int = 0;

    /// <summary>
    /// Accumulates over every hover of this object, since exit clears only the samples, and is
    /// written whole into DwellTime_flo_arr each frame.
    /// </summary>
    private float dwellTime_flo = 0;

    /// <summary>
    /// Pointer positions sampled once per hovered frame; only the last two are read, for the newest
    /// step length.
    /// </summary>
    private System.Collections.Generic.List<float> gazeX;
    private System.Collections.Generic.List<float> gazeY;

    /// <summary>
    /// Each named object and child path must exist, or the chained GetComponent call throws and the
    /// rest of Start is skipped.
    /// </summary>
    void Start()
    {
        this.on_Sound_Available = false;
        this.On_SE = GameObject.Find("On_SE").GetComponent<AudioSource>();
        this.timer = 0f;
        this.hit_flg = 0;
        this.Counton = 0;
        this.drop = 0;
        this.fullauto_timer = 0f;
        // Static, so every instance's Start sets it back to zero.
        FreeAIM = 0;
        this.bubble_Power = 25;
        this.dwellTime_flo = 0f;
        this.gazeX = new System.Collections.Generic.List<float>();
        this.gazeY = new System.Collections.Generic.List<float>();

        this.counter_switch = false;
        this.hit_object = false;
        this.Hit_Bubble = false;
        eye_time = Option_Manager.See_time;
        Child = this.gameObject.transform.Find("Canvas/Seegauge").gameObject;
        Child_see_gage = Child.GetComponent<Image>();
        Child_tage = this.gameObject.transform.Find("Canvas/tagewaku256").gameObject;

        rigid_body = GetComponent<Rigidbody>();
        Crawn = this.gameObject.transform.Find("Canvas/Crawn").gameObject;
        Crawn_Image = Crawn.GetComponent<Image>();
        // The crown stays hidden until a ball type 4 hit shows it.
        Crawn_Image.enabled = false;

        Correct_SE = GameObject.Find("Correct_SE");
        SE = Correct_SE.GetComponent<AudioSource>();

        SetSight = GameObject.Find("SightCanvas").GetComponent<SetSight>();

        if (this.GetComponent<PanelObjectContorol>())
        {
            this.panelObjectContorol = this.GetComponent<PanelObjectContorol>();
        }

        if (this.gameObject.GetComponent<Panel_Color_Change>())
        {
            find_script = true;
            panel_color_change = this.gameObject.GetComponent<Panel_Color_Change>();
        }
        else
        {
            find_script = false;
        }

        drop_bool = false;
        if (TitleManager.Shateki_mode == "Default" || (TitleManager.Shateki_mode == "Panel_Mode" && Num_Of_Panels.NOP == 0))
        {
            mode_judge = true;
        }
        else
        {
            mode_judge = false;
        }

        // Only the ball type 5 branches of Count use insightMode.
        if (shateki_manege.Ball_type == 5)
        {
            this.insightMode = GameObject.Find("Allmanege").GetComponent<InsightMode>();
        }

        if (XAxisBtn.XAxisMode && TitleManager.Shateki_mode == "Panel_Mode" && (Num_Of_Panels.NOP == 3 || Num_Of_Panels.NOP == 4))
        {
            UniAxisMode = true;
        }
        else
        {
            UniAxisMode = false;
        }
    }

    void Update()
    {
    }

    /// <summary>
    /// Unity calls this every frame the pointer is over the collider. Counting needs no hit yet, no
    /// ball in flight, Default mode or no assessment, no uni-axis mode and no video playing; a hit
    /// object outside uni-axis mode has its gauge and sight reset each frame instead.
    /// </summary>
    void OnMouseOver()
    {
        if (!hit_object && !Balllaunch.Shot)
        {
            if (TitleManager.Shateki_mode == "Default" || !AssessmentMode.Assessment)
            {
                if (!UniAxisMode && !shateki_manege.VideoPlayed)
                {
                    Count();
                }
            }
        }
        else if (hit_object && !UniAxisMode)
        {
            ResetStates();
        }

        // Gaze measurement runs whatever the hit state; assessment picks the first array pair,
        // otherwise the second.
        if (StaticVariableField.GazeEnabled_bool)
        {
            if (AssessmentMode.Assessment)
            {
                Count_DwellTime_GazeDistance();
            }
            else if (!AssessmentMode.Assessment)
            {
                Count_DwellTime_GazeDistance2();
            }
        }
    }

    /// <summary>
    /// Leaving the target starts the fill over from zero, so eye_time must be spent in one
    /// continuous hover. The gaze samples start over too, so the step from leaving to coming back
    /// is not counted in the gaze distance.
    /// </summary>
    void OnMouseExit()
    {
        if(!UniAxisMode)
        {
            this.on_Sound_Available = false;
            this.timer = 0f;
            this.hit_flg = 0;
            Child_see_gage.fillAmount = 0;
            Child_see_gage.enabled = false;
            this.SetSight.ResetPos();
        }
        this.gazeX.Clear();
        this.gazeY.Clear();
    }

    /// <summary>
    /// Each frame adds deltaTime to this object's own running total and the step between the last
    /// two samples to the shared distance entry; from (100, 200) to (103, 204) adds sqrt(9 + 16) =
    /// 5.
    /// </summary>
    private void Count_DwellTime_GazeDistance()
    {
        this.dwellTime_flo += Time.deltaTime;
        StaticVariableField.DwellTime_flo_arr[this.PanelNum_int] = this.dwellTime_flo;

        this.gazeX.Add(Input.mousePosition.x);
        this.gazeY.Add(Input.mousePosition.y);

        if(this.gazeX.Count >= 2)
        {
            StaticVariableField.GazeDistance_flo_arr[this.PanelNum_int] += Mathf.Sqrt(Mathf.Pow(this.gazeX[this.gazeX.Count-1] - this.gazeX[this.gazeX.Count-2], 2) + Mathf.Pow(this.gazeY[this.gazeY.Count-1] - this.gazeY[this.gazeY.Count-2], 2));
        }
    }

    /// <summary>
    /// Unlike the assessment version, the dwell time is added straight into the array entry rather
    /// than kept in a field.
    /// </summary>
    private void Count_DwellTime_GazeDistance2()
    {
        StaticVariableField.DwellTime_flo_arr2[this.PanelNum_int] += Time.deltaTime;

        this.gazeX.Add(Input.mousePosition.x);
        this.gazeY.Add(Input.mousePosition.y);

        // The samples are cleared on exit, so only steps within one hover are counted.
        if(this.gazeX.Count >= 2)
        {
            StaticVariableField.GazeDistance_flo_arr2[this.PanelNum_int] += Mathf.Sqrt(Mathf.Pow(this.gazeX[this.gazeX.Count-1] - this.gazeX[this.gazeX.Count-2], 2) + Mathf.Pow(this.gazeY[this.gazeY.Count-1] - this.gazeY[this.gazeY.Count-2], 2));
        }
    }

    /// <summary>
    /// Runs once per hovered frame: moves the sight, plays the lock-on sound once, then either
    /// advances the dwell gauge or, in switch mode, waits for the switch button.
    /// </summary>
    void Count()
    {
        // With gaze off and block selection on, nothing happens, not even the sight move.
        if (!StaticVariableField.GazeEnabled_bool && shateki_manege.Is_SelectBlock)
        {
            return;
        }

        this.SetSight.SetSightObject(this.transform.position);

        if (!on_Sound_Available && LockOnSE_Btn.LockOnSE_play)
        {
            On_SE.Play();
            on_Sound_Available = true;
        }

        if (Counton == 0)
        {
            shateki_manege.Target_x = (float)this.GetComponent<Transform>().position.x;
            shateki_manege.Target_y = (float)this.GetComponent<Transform>().position.y;
            shateki_manege.Target_z = (float)this.GetComponent<Transform>().position.z;
        }

        // Dwell path: the gauge fills over time; the switch path further down has no gauge and
        // fires on a button press.
        if (!shateki_manege.SwitchMode)
        {
            timer += Time.deltaTime;

            Child_see_gage.enabled = true;
            // With eye_time 2 and timer 0.5 the gauge shows 0.25; Image clamps fillAmount to 0..1,
            // so it stays full past eye_time.
            Child_see_gage.fillAmount = timer / eye_time;


            // Fires on the first frame the hover reaches eye_time; the target position is
            // published again so the shot aims at this object.
            if (timer >= eye_time && hit_flg == 0)
            {
                shateki_manege.Target_x = (float)this.GetComponent<Transform>().position.x;
                shateki_manege.Target_y = (float)this.GetComponent<Transform>().position.y;
                shateki_manege.Target_z = (float)this.GetComponent<Transform>().position.z;

                hit_flg = 1;
                shateki_manege.B_launch_flg = true;
                if (shateki_manege.B_launch_flg)
                {
                    hit_flg = 0;
                }

                // Ball type 4 settles the hit at once: crown shown, counters raised, panel
                // darkened and the correct sound played.
                if (shateki_manege.Ball_type == 4)
                {
                    hit_object = true;
                    Crawn_Image.enabled = true;
                    shateki_manege.DropCounter_for_Circle++;
                    if (this.panelManager != null)
                    {
                        this.panelManager.PlayVideoEnabled();
                    }
                    if (mode_judge)
                    {
                        Debug.Log("Here_123");
                        shateki_manege.Drop_Counter++;
                    }
                    if (find_script)
                    {
                        panel_color_change.Color_Change();
                    }
                    if (shateki_manege.Bonus_Manege == 0)
                    {
                        VibemanState.Write_Messeage("9");
                    }
                    if (this.panelObjectContorol != null)
                    {
                        this.panelObjectContorol.Hit();
                        Debug.Log("In");
                    }
                    SE.Play();
                }
                else if (shateki_manege.Ball_type == 5)
                {
                    hit_object = true;
                    this.insightMode.AddForce(this.gameObject);
                    if (this.panelManager != null)
                    {
                        this.panelManager.PlayVideoEnabled();
                    }
                    if (this.panelObjectContorol != null)
                    {
                        this.panelObjectContorol.Hit();
                        Debug.Log("In");
                    }
                }
                // For other ball types hit_object stays false, so continued hovering can fire
                // again after another eye_time once no ball is in flight.
                timer = 0;
            }
        }
        else if (shateki_manege.SwitchMode)
        {
            // Fires on the frame the "switch" input button goes down, regardless of hover time.
            if (Input.GetButtonDown("switch"))
            {
                shateki_manege.B_launch_flg = true;

                if (shateki_manege.Ball_type == 4)
                {
                    hit_object = true;
                    Crawn_Image.enabled = true;
                    shateki_manege.DropCounter_for_Circle++;
                    if (mode_judge)
                    {
                        shateki_manege.Drop_Counter++;
                    }
                    if (find_script)
                    {
                        panel_color_change.Color_Change();
                    }
                    if (shateki_manege.Bonus_Manege == 0)
                    {
                        VibemanState.Write_Messeage("9");
                    }
                    SE.Play();
                }
                else if (shateki_manege.Ball_type == 5)
                {
                    this.insightMode.AddForce(this.gameObject);

                }
            }
        }
    }

    /// <summary>
    /// Clears the gauge and sight but, unlike exit, keeps the lock-on sound flag and gaze samples.
    /// </summary>
    private void ResetStates()
    {
        timer = 0f;
        hit_flg = 0;
        Child_see_gage.fillAmount = 0;
        Child_see_gage.enabled = false;
        this.SetSight.ResetPos();
    }

    /// <summary>
    /// Same gating as OnMouseOver without the uni-axis and gaze checks.
    /// </summary>
    public void UniAxisMode_MouseOver()
    {
        if (!hit_object && !Balllaunch.Shot)
        {
            if (TitleManager.Shateki_mode == "Default" || !AssessmentMode.Assessment)
            {
                if (!shateki_manege.VideoPlayed)
                {
                    Count();
                }
            }
        }
        else if (hit_object)
        {
            ResetStates();
        }
    }

    /// <summary>
    /// Mirrors OnMouseExit's gauge reset but leaves the gaze samples in place.
    /// </summary>
    public void UniAxisMode_MouseExit()
    {
        this.on_Sound_Available = false;
        this.timer = 0f;
        this.hit_flg = 0;
        Child_see_gage.fillAmount = 0;
        Child_see_gage.enabled = false;
        this.SetSight.ResetPos();
    }
    /// <summary>
    /// Needs a particle system sending collision messages to this object; clearing Balllaunch.Shot
    /// lets a new shot start.
    /// </summary>
    void OnParticleCollision(GameObject other)
    {
        this.gameObject.GetComponent<Rigidbody>().AddForce(0, 0, this.bubble_Power);

        if ((TitleManager.Shateki_mode == "Default") || (TitleManager.Shateki_mode == "Panel_Mode"))
        {
            if (!Hit_Bubble)
            {
                Hit_Bubble = true;
                hit_object = true;
                Balllaunch.Shot = false;
                if (this.panelManager != null)
                {
                    this.panelManager.PlayVideoEnabled();
                }
                if (this.panelObjectContorol != null)
                {
                    this.panelObjectContorol.Hit();
                    Debug.Log("In");
                }
            }
        }

        // Needs an AudioSource on this object.
        GetComponent<AudioSource>().PlayOneShot(Bubble_burst);
    }

    /// <summary>
    /// A "Player"-tagged collider counts as a shot hit: gauge cleared, one attack counted, sound
    /// played.
    /// </summary>
    void OnCollisionEnter(Collision coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            Balllaunch.Shot = false;
            Child_see_gage.fillAmount = 0;
            Child_see_gage.enabled = false;
            this.SetSight.ResetPos();
            hit_object = true;
            GetComponent<AudioSource>().PlayOneShot(col_se);

            counter_switch = true;
            if (counter_switch)
            {
                shateki_manege.Attack_count += 1;
                counter_switch = false;
            }
            if (this.panelObjectContorol != null)
            {
                this.panelObjectContorol.Hit();
                Debug.Log("In");
            }
        }
    }

    /// <summary>
    /// Only in Default mode; a "Checker" trigger counts this object as dropped once.
    /// </summary>
    void OnTriggerEnter(Collider coll)
    {
        if (TitleManager.Shateki_mode == "Default")
        {
            if ((coll.gameObject.tag == "Checker") && !drop_bool)
            {
                Debug.Log("Here_123212");
                Debug.Log("Count.");
                Debug.Log(this.gameObject.name + ": " + this.gameObject.transform.position.ToString());
                shateki_manege.Drop_Counter++;
                drop_bool = true;
            }
        }
    }
}
