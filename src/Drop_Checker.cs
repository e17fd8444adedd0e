/*
 * Latches Change_pos once the object's height moves 0.1 units or more from where it started, up or
 * down. The check runs only in Default mode, or in Panel_Mode when NOP is 0.
 */
using UnityEngine;

public class Drop_Checker : MonoBehaviour
{
    private Transform this_transform;
    private Vector3 origin_pos;
    private Vector3 now_pos;
    private bool Change_pos;
    // Start is called before the first frame update
    void Start()
    {
        Change_pos = false;
        this_transform = GetComponent<Transform>();
        origin_pos = this_transform.position;
        now_pos = origin_pos;
    }

    // Update is called once per frame
    void Update()
    {
        now_pos = this_transform.position;

        if(Change_pos == false)
        {
            // && binds tighter than ||, so Default mode passes whatever NOP is.
            if(TitleManager.Shateki_mode == "Default" || (TitleManager.Shateki_mode == "Panel_Mode")&& (Num_Of_Panels.NOP == 0))
            {
                if (origin_pos.y >= now_pos.y + 0.1f || origin_pos.y <= now_pos.y - 0.1f)
                {
                    Change_pos = true;
                }
            }
        }
    }
}
