/*
 * Places the object at a fixed position chosen by the game mode, then turns it every frame to face
 * the shooting manager's target point.
 */
using UnityEngine;

public class LookAt_target : MonoBehaviour {

    Vector3 default_pos;
    Vector3 panel_pos;

    // Use this for initialization
    void Start () {

        default_pos = new Vector3(-0.03f, 0.623f, -0.47f);
        panel_pos = new Vector3(249.06f, 1.35f, 0.00f);

        if (TitleManager.Shateki_mode == "Default")
        {
            this.GetComponent<Transform>().position = default_pos;
        }

        if (TitleManager.Shateki_mode == "Panel_Mode")
        {
            this.GetComponent<Transform>().position = panel_pos;
        }

    }
	
	// Update is called once per frame
	void Update () {

        // Subtracting -10 adds 10 to z, so target (1, 2, 3) is looked at as (1, 2, 13).
        transform.LookAt(new Vector3(shateki_manege.Target_x - 0f, shateki_manege.Target_y - 0f, shateki_manege.Target_z - -10f)); //注視点

    }


}
