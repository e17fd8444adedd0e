/*
 * Keeps the remaining shot count in a static field that Balllaunch decrements and Bullet_Reload
 * refills to 20. Each frame the count is shown as text such as "12/20". At zero, firing is blocked
 * and the reload button is shown. While Bonus_Manege is 3 to 5, the count is also mirrored on a
 * slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class BUllet_Manage : MonoBehaviour
{
    public static int Num_of_Bullet;        //球の残りの数を数える変数
    [SerializeField] Slider slider;
    [SerializeField] GameObject Bullet_num;

    // Start is called before the first frame update
    void Start()
    {
        Num_of_Bullet = 20;                 //球の初期化
    }

    // Update is called once per frame
    void Update()
    {
        Bullet_num.GetComponent<Text>().text = Num_of_Bullet.ToString() + "/20";

        // This check runs every frame while the count is empty, so these flags are set again on
        // each frame until a reload raises the count.
        if (Num_of_Bullet <= 0)                     //弾切れの際  
        {
            shateki_manege.Fire_trigger = false;                 //Fire_triigerをfalse
            Bullet_Reload.Reload_Btn_enabled = true;
            if (shateki_manege.Bonus_Manege != 5 && shateki_manege.Bonus_Manege != 6)
            {
                Gage_Enable.Gage_fail = false;
            }
        }
        if (shateki_manege.Bonus_Manege >= 3 && shateki_manege.Bonus_Manege <= 5)
        {
            Bullet_num.gameObject.SetActive(true);
            slider.gameObject.SetActive(true);
            slider.value = Num_of_Bullet;
        }
    }
}
