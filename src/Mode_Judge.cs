/*
 * Hides or enlarges this object at start depending on the shared shateki_manege.Mode. Every frame
 * it switches the object's collider off while the bullet-change switch is set or a bonus is
 * active.
 */
using UnityEngine;

public class Mode_Judge : MonoBehaviour
{
    private float time;
    void Start()
    {

        Vector3 ImageScale = this.transform.localScale;
        // Modes 0 and 3 deactivate the object, which also stops its Update from running.
        if (shateki_manege.Mode == 0 || shateki_manege.Mode == 3)
        {
            this.gameObject.SetActive(false);
        }

        if (shateki_manege.Mode == 2)
        {
            time += Time.deltaTime;
            // In mode 2 each axis grows by a factor of 1.2, so a scale of (1, 1, 1) becomes (1.2,
            // 1.2, 1.2).
            ImageScale.x = ImageScale.x * 1.2f;
            ImageScale.y = ImageScale.y * 1.2f;
            ImageScale.z = ImageScale.z * 1.2f;
            this.GetComponent<Transform>().localScale = new Vector3(ImageScale.x, ImageScale.y, ImageScale.z);
            if (time >= 2f)
            {
                this.gameObject.SetActive(true);
            }

        }

        else
        {
            return;
        }
    }

    void Update()
    {
        if (Bullet_Change_Button.Collider_Switch)
        {
            this.GetComponent<Collider>().enabled = false;
        }
        else
        {
            this.GetComponent<Collider>().enabled = true;
        }

        // This check runs after the switch check, so a nonzero bonus state keeps the collider off
        // even when the switch would enable it.
        if (shateki_manege.Bonus_Manege != 0)
        {
            this.GetComponent<Collider>().enabled = false;
        }
    }
}
