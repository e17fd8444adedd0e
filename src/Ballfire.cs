/*
 * Drives one projectile from launch to impact. Awake stores an aim point built from the shared
 * target coordinates in shateki_manege. Start picks the launch from Ball_type, FreeAIM and Mode:
 * either a set velocity toward that point or a force along the projectile's facing. Update reveals
 * the mesh once forward speed is high enough. Hits on tagged targets record a drop time, make the
 * projectile fall and pulse an external switch through a coroutine that a shared flag keeps to one
 * at a time.
 */
using System.Collections;
using UnityEngine;

public class Ballfire : MonoBehaviour
{
    Vector3 vec;                    //速度取得のための変数
    Vector3 effect_pos;

    float b_mass;                   //弾の大きさを決める変数

    Rigidbody rb;

    public GameObject Explosion_Effect;
    public AudioClip Explosion_SE;

    GameObject miyasuku;
    bool hit_Enabled;

    Vector3 transform_target;

    private void Awake()
    {
        // Subtracting -10 from Target_z adds 10, so a target at z 0 gives an aim point at z 10; x
        // and y are used unchanged.
        transform_target = new Vector3(shateki_manege.Target_x - 0.0f, shateki_manege.Target_y - 0.0f, shateki_manege.Target_z - -10.0f);
    }
    void Start()
    {
        hit_Enabled = false;
        this.miyasuku = GameObject.Find("Miyasuku");
        switch (shateki_manege.Ball_type)
        {
            case 0:
                // FreeAIM 0 aims at the stored target; any other FreeAIM fires straight along the
                // rotation the projectile was spawned with.
                if (Mouse_on_judge.FreeAIM == 0 && shateki_manege.Mode != 3)
                {
                    transform.LookAt(transform_target);
                    // VelocityChange ignores mass, so the speed is 2.5 times the offset vector;
                    // for example, target (1, 2, 0) gives velocity (2.5, 5, 25).
                    this.GetComponent<Rigidbody>().AddForce(new Vector3(shateki_manege.Target_x - 0.0f, shateki_manege.Target_y - 0.0f, shateki_manege.Target_z - -10.0f) * 2.50f, ForceMode.VelocityChange);
                    Reload_Motion.Reload_MainScene = true;
                }
                else if (Mouse_on_judge.FreeAIM == 0 && shateki_manege.Mode == 3)
                {
                    transform.LookAt(transform_target);
                    // In Mode 3, x is shifted by 249, so a target at x 250 is launched as if at x
                    // 1, while LookAt uses the unshifted aim point.
                    this.GetComponent<Rigidbody>().AddForce(new Vector3(shateki_manege.Target_x - 249.0f, shateki_manege.Target_y - 0.0f, shateki_manege.Target_z - -10.0f) * 2.50f, ForceMode.VelocityChange);
                    Reload_Motion.Reload_MainScene = true;
                }
                else
                {
                    // With the default ForceMode.Force applied in a single call, the resulting
                    // speed depends on the Rigidbody's mass.
                    GetComponent<Rigidbody>().AddForce(transform.forward * 1000.0f);
                }
                break;
            case 1:
                if (Mouse_on_judge.FreeAIM == 0 && shateki_manege.Mode != 3)
                {
                    this.GetComponent<Rigidbody>().AddForce(new Vector3(shateki_manege.Target_x - 0.0f, shateki_manege.Target_y - 0.0f, shateki_manege.Target_z - -10.0f) * 2.50f, ForceMode.VelocityChange);
                }
                else
                {
                    GetComponent<Rigidbody>().AddForce(transform.forward * 800.0f);
                }
                break;
            case 2:
                if (Mouse_on_judge.FreeAIM == 0 && shateki_manege.Mode != 3)
                {
                    this.GetComponent<Rigidbody>().AddForce(new Vector3(shateki_manege.Target_x - 0.0f, shateki_manege.Target_y - 0.0f, shateki_manege.Target_z - -10.0f) * 2.50f, ForceMode.VelocityChange);
                }
                else
                {
                    GetComponent<Rigidbody>().AddForce(transform.forward * 1000.0f);
                }
                break;
        }
    }

    void FixedUpdate()
    {
    }

    void Update()
    {
        vec = GetComponent<Rigidbody>().velocity;

        // Only forward velocity counts, so a projectile moving sideways or backward keeps its mesh
        // hidden.
        if (vec.z >= 2)
        {
            GetComponent<MeshRenderer>().enabled = true;        //MeshRendererコンポーネントが有効
        }
    }
    
    private void OnCollisionEnter(Collision coll)            //衝突したときのイベント関数
    {
        if (coll.gameObject.tag == "target")             //衝突した時、collの中にあるタグを見てtargetと言う文字列ならば
        {
            // Retagging means a target is handled by this branch only on its first hit, because
            // later collisions no longer match "target".
            coll.gameObject.tag = "targeted";
            // Switch_onoff is shared by all projectiles, so only one pulse sequence runs at a
            // time; the end of SwitchOnOff clears the flag.
            if (!shateki_manege.Switch_onoff)
            {
                StartCoroutine("SwitchOnOff");
                shateki_manege.Switch_onoff = true;
            }
            // hit_Enabled belongs to each projectile, so one projectile logs at most one drop
            // time.
            if (!hit_Enabled)
            {
                shateki_manege.Drop_Time.Add(shateki_manege.log_Timer);
                hit_Enabled = true;
            }
             
            GetComponent<Rigidbody>().useGravity = true;
        }
        if (coll.gameObject.tag == "bonus_target")            //衝突した時、collの中にあるタグを見てbonus_targetと言う文字列ならば
        {              
            if (!shateki_manege.Switch_onoff)
            {
                StartCoroutine("SwitchOnOff");
                shateki_manege.Switch_onoff = true;
            }
            VibemanState.Write_Messeage("9"); 
            GetComponent<Rigidbody>().useGravity = true;
        }
        if (coll.gameObject.tag == "bonus_target" && shateki_manege.Ball_type != 0)
        {
            foreach (ContactPoint contact in coll.contacts)     //　パーティクルエフェクト生成
            {
                effect_pos = contact.point;
                Instantiate(Explosion_Effect, effect_pos, Quaternion.identity);
                GetComponent<AudioSource>().PlayOneShot(Explosion_SE);
            }
        }
    }

    /// <summary>
    /// Sends two 0.05 s on pulses whose starts are 0.25 s apart, then waits 0.5 s before clearing
    /// the shared flag so that new pulses can start.
    /// </summary>
    IEnumerator SwitchOnOff()
    {
        miyasuku.GetComponent<MiyasukuSwitchBox>().SetOutputSwitchState(true);
        yield return new WaitForSeconds(0.05f);
        miyasuku.GetComponent<MiyasukuSwitchBox>().SetOutputSwitchState(false);
        yield return new WaitForSeconds(0.2f);
        miyasuku.GetComponent<MiyasukuSwitchBox>().SetOutputSwitchState(true);
        yield return new WaitForSeconds(0.05f);
        miyasuku.GetComponent<MiyasukuSwitchBox>().SetOutputSwitchState(false);
        yield return new WaitForSeconds(0.5f);
        shateki_manege.Switch_onoff = false;
        yield return new WaitForSeconds(0.1f);
    }
}
