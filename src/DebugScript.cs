using UnityEngine;

/// <summary>
/// Toggles between the hit and wake-up animator states each time A is pressed.
/// </summary>
public class DebugScript : MonoBehaviour
{
    Animator anim;

    bool falldownState;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();

        falldownState = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            // The two bools are always set opposite, so the animator never sees both true.
            if (!falldownState)
            {
                anim.SetBool("HitBool", true);
                anim.SetBool("WakeUpBool", false);
                falldownState = true;
            }
            else
            {
                anim.SetBool("HitBool", false);
                anim.SetBool("WakeUpBool", true);
                falldownState = false;
            }
        }
    }
}
