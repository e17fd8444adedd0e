/*
 * Spawns a projectile at the muzzle when the shared launch flag is raised and firing is not
 * locked. Ball_type picks the prefab and rotation, and Gun_SE_Num picks the shot sound. Two
 * coroutines reopen firing: Bullet_Interval clears Bullet_interval after 0.2 s, and Shot_Interval
 * clears Shot after 0.3 s only if Drop_Btn.SampleBool is set.
 */
using UnityEngine;

public class Balllaunch : MonoBehaviour
{
    public GameObject Ballpre;          //弾のプレハブを入れる変数
    public GameObject Waterpre;
    public GameObject Burner;
    public GameObject Normalpre;
    public GameObject Muzzle_Flush;
    public GameObject Bubblepre;

    public AudioClip Gunse;             //射撃音を入れる変数
    public AudioClip ShotGunse;
    public AudioClip PONse;

    float b_mass;                       //弾の質量を決める変数

    public Transform Muzzle;            //マズルの位置を決める変数
    int i;
    float muzzle_pos_x;
    float muzzle_pos_y;
    float muzzle_pos_z;
    GameObject Lookat_Object;
    Transform Look;

    public static bool Shot;

    // Start is called before the first frame update
    void Start()
    {
        Shot = false;
        Lookat_Object = GameObject.Find("LookAt_object");
    }

    // Update is called once per frame
    void Update()
    {
        // Read every frame, so types 0 and 3 spawn with the LookAt object's current rotation.
        Look = Lookat_Object.transform;

        // Bonus_Manege 3 blocks every launch, and Shot must be false, so a type that sets Shot
        // stays locked until Shot_Interval clears it.
        if (shateki_manege.B_launch_flg && !shateki_manege.Bullet_interval && shateki_manege.Bonus_Manege != 3 && Shot == false)   //B_launch_flgがtrue
        {
            switch (shateki_manege.Ball_type)                        //Ball_typeで分岐
            {
                case 2:                                     //Ballpreを生成
                    // The mesh is disabled on the prefab before Instantiate, so the new copy
                    // starts with its mesh hidden.
                    Ballpre.GetComponent<MeshRenderer>().enabled = false;       //弾のメッシュを見えないようにする
                    Instantiate(Ballpre, Muzzle.position, Muzzle.rotation);     //生成（プレハブ、生成位置、生成角度）            
                    Instantiate(Muzzle_Flush, Muzzle.position, Muzzle.rotation);   //　銃口のエフェクト出力
                    Shot = true;
                    Fire_Motion.Fire = true;
                    StartCoroutine("Shot_Interval");
                    break;
                // Type 1 is the only type that uses up ammo, and it never sets Shot, so only
                // Bullet_interval limits how fast it fires.
                case 1:
                    Instantiate(Waterpre, Muzzle.position, Muzzle.rotation);
                    Instantiate(Muzzle_Flush, Muzzle.position, Muzzle.rotation);   //　銃口のエフェクト出力
                    BUllet_Manage.Num_of_Bullet--;
                    Fire_Motion.Fire = true;
                    // This is set after Instantiate, so it affects copies made later, not the one
                    // just spawned.
                    Waterpre.GetComponent<MeshRenderer>().enabled = false;
                    StartCoroutine("Shot_Interval");
                    break;
                case 0:                                    //弾のプレハブを生成
                    Instantiate(Normalpre, Muzzle.position, Look.rotation);                //printcube(障子のプレハブなど)生成
                    Instantiate(Muzzle_Flush, Muzzle.position, Muzzle.rotation);   //　銃口のエフェクト出力
                    Shot = true;
                    Fire_Motion.Fire = true;
                    StartCoroutine("Shot_Interval");
                    break;
                case 3:                                    //bubblegun
                    Instantiate(Bubblepre, Muzzle.position, Look.rotation);
                    Instantiate(Muzzle_Flush, Muzzle.position, Muzzle.rotation);   //　銃口のエフェクト出力
                    Shot = true;
                    Fire_Motion.Fire = true;
                    StartCoroutine("Shot_Interval");
                    break;
            }
            // Sounds 0 and 1 also send the "9" message, but only while Bonus_Manege is 0; sound 2
            // sends nothing.
            if (Gun_SE_Select.Gun_SE_Num == 0)
            {
                GetComponent<AudioSource>().PlayOneShot(Gunse);          //射撃音を鳴らす
                if (shateki_manege.Bonus_Manege == 0)
                {
                    VibemanState.Write_Messeage("9");                   //バイブ信号送信
                }
            }
            else if (Gun_SE_Select.Gun_SE_Num == 1)
            {
                GetComponent<AudioSource>().PlayOneShot(ShotGunse);          //射撃音を鳴らす
                if (shateki_manege.Bonus_Manege == 0)
                {
                    VibemanState.Write_Messeage("9");                   //バイブ信号送信
                }
            }
            else if (Gun_SE_Select.Gun_SE_Num == 2)
            {
                GetComponent<AudioSource>().PlayOneShot(PONse);          //射撃音を鳴らす
            }

            // Clearing the flag here makes each raise of B_launch_flg produce one shot.
            shateki_manege.B_launch_flg = false;                 //B_launch_flgをfalse
            shateki_manege.Bullet_interval = true;               //Bullet_intervalをtrue
            StartCoroutine("Bullet_Interval");                   //Bullet_Interval()をスタート
        }
    }

    System.Collections.IEnumerator Bullet_Interval()
    {
        yield return new WaitForSeconds(0.2f);                   //0.2秒間は次の弾を撃てない
        shateki_manege.Bullet_interval = false;               //Bullet_Intervalをfalse
    }

    System.Collections.IEnumerator Shot_Interval()
    {
        yield return new WaitForSeconds(0.3f);
        // If SampleBool is false, Shot stays true, so types 0, 2 and 3 cannot fire again until
        // Shot is reset elsewhere or by Start.
        if (Drop_Btn.SampleBool)
        {
            Shot = false;
        }
    }
}
