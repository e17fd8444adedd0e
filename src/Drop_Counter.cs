/*
 * Handles target panels that hit this collider. When respawn does not apply (respawn off, NOP 0,
 * Default mode or Ball_type 4), the panel is counted as dropped and destroyed at once. Otherwise a
 * coroutine waits RespawnTime_flo seconds and then either clones the panel back at its
 * Respawn_object pose or, if respawning was turned off in the meantime, counts it as dropped. Drop
 * mirrors shateki_manege.Drop_Counter every frame, and the shared counter is only raised in
 * Panel_Mode.
 */
using System;
using System.Collections;
using UnityEngine;

public class Drop_Counter : MonoBehaviour
{
    private const float RESPAWN_TIME = 10f;
    public GameObject Ballpre;
    public AudioClip Gunse;
    public int Drop;
    private int loop_int;

    [SerializeField]
    private AudioSource respawnSE;

    private string _name;

    // Start is called before the first frame update
    void Start()
    {
        Drop = 0;
        // Whole seconds of the wait, truncated: RespawnTime_flo 10.5 gives ten one-second checks
        // followed by a final 0.5 s wait.
        loop_int = (int)(StaticVariableField.RespawnTime_flo / 1f);
        Debug.Log("StaticVariableField.RespawnTime_flo / 1 = " + ((int)(StaticVariableField.RespawnTime_flo / 1f)).ToString());
    }

    // Update is called once per frame
    void Update()
    {
        Drop = shateki_manege.Drop_Counter;
    }

    void OnCollisionEnter(Collision coll)
    {
        if (shateki_manege.RespawnEnabled == false || Num_Of_Panels.NOP == 0 || TitleManager.Shateki_mode == "Default" || shateki_manege.Ball_type == 4)
        {
            Debug.Log("Here_22222");
            Debug.Log("shateki_manege.RespawnEnabled :" + shateki_manege.RespawnEnabled.ToString());
            Debug.Log("Num_Of_Panels.NOP :" + Num_Of_Panels.NOP.ToString());
            Debug.Log("TitleManager.Shateki_mode :" + TitleManager.Shateki_mode);
            Debug.Log("shateki_manege.Ball_type :" + shateki_manege.Ball_type.ToString());

            if (coll.gameObject.tag == "target" || coll.gameObject.tag == "targeted")
            {
                Debug.Log("DropPlus");
                Drop++;
                if (TitleManager.Shateki_mode == "Panel_Mode")
                {
                    Debug.Log("Here_1231");
                    shateki_manege.Drop_Counter++;
                }
                // Destroy takes effect at the end of the frame, so the panel is first moved far
                // away to take it out of the play area at once.
                coll.gameObject.GetComponent<Transform>().position = new Vector3(-100f, -100f, -100f);
                Destroy(coll.gameObject);
            }
        }
        else if (coll.gameObject.tag == "target" || coll.gameObject.tag == "targeted")
        {
            Debug.Log("Here_33333");
            // The panel is moved aside but kept alive, because the coroutine uses it as the
            // template for Instantiate and only destroys it afterwards.
            coll.gameObject.GetComponent<Transform>().position = new Vector3(-100f, -100f, -100f);

            GameObject droppedObject = coll.gameObject;
            Vector3 respawnPos = droppedObject.GetComponent<Respawn_object>().pos;
            Quaternion respawnRot = droppedObject.GetComponent<Respawn_object>().rot;

            if (_name != coll.gameObject.name)
            {
                Debug.Log("Here_44444");
                StartCoroutine(InstantiateObject(droppedObject, respawnPos, respawnRot));
            }
            else
            {
                Debug.Log("Here_55555");
            }
        }
    }

    private IEnumerator InstantiateObject(GameObject obj, Vector3 pos, Quaternion rot)
    {
        bool break_bool = false;

        for (int i = 0; i < loop_int; i++)
        {
            yield return new WaitForSeconds(1f);

            // Checking every second lets a respawn switch-off end the wait early and count the
            // drop right away, instead of after the full delay.
            if (shateki_manege.RespawnEnabled == false)
            {
                Debug.Log("DropPlus_IEnumerator");
                Drop++;
                if (TitleManager.Shateki_mode == "Panel_Mode")
                {
                    Debug.Log("Here_1");
                    shateki_manege.Drop_Counter++;
                }
                break_bool = true;
                break;
            }
            Debug.Log("Here_11");
        }

        if (break_bool == false)
        {
            yield return new WaitForSeconds(StaticVariableField.RespawnTime_flo - loop_int);

            // Respawn is checked again here because it may have been turned off during the final
            // fractional wait.
            if (shateki_manege.RespawnEnabled == true)
            {
                Debug.Log("Black_2");
                GameObject respawned = Instantiate(obj, pos, rot);
                // The clone is given the template's thumbnail flag, image name and panel position
                // number before its respawn animation starts.
                respawned.GetComponentInChildren<CheckLoadVideoPlayer>().thumnail_flag = obj.GetComponentInChildren<CheckLoadVideoPlayer>().thumnail_flag;
                PanelObjectContorol originalPanel = obj.GetComponent<PanelObjectContorol>();
                respawned.GetComponent<PanelObjectContorol>().GetImageName(originalPanel.imageName, originalPanel.panelPosNum);
                respawned.GetComponent<RespawnObjectManager>().StartRespawnAnimation();
                respawnSE.PlayOneShot(respawnSE.clip);
                yield return null;
            }
            else
            {
                Debug.Log("Here_111");
                Debug.Log("DropPlus_IEnumerator");
                Drop++;
                if (TitleManager.Shateki_mode == "Panel_Mode")
                {
                    shateki_manege.Drop_Counter++;
                }
            }
        }

        try
        {
            // The template is destroyed on every path, whether it was cloned or counted as
            // dropped.
            Destroy(obj);
        }
        catch (Exception ex)
        {
            Debug.Log(ex);
        }
        finally
        {
            Debug.Log("Instance_Destroy");
        }
    }
}
