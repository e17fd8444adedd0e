/*
 * Every fixed step, places the target object at the mouse position 10 units in front of the main
 * camera. It converts that point back to screen coordinates and starts GazeLinkLineManager with it
 * to extend the trail.
 */
using UnityEngine;

public class GazePointObjControler : MonoBehaviour
{
    private float pos_z = 10f;
    [SerializeField]
    private GameObject controlTarget_Obj;
    private GazeLinkLine_Create _GLLC;

	// Use this for initialization
	void Start ()
    {
        _GLLC = FindObjectOfType<GazeLinkLine_Create>();
	}
    // Update is called once per frame
    void FixedUpdate ()
    {
        Vector3 control_Pos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, pos_z));

        controlTarget_Obj.transform.position = control_Pos;

        Vector3 post_pos = Camera.main.WorldToScreenPoint(control_Pos);

        StartCoroutine(_GLLC.GazeLinkLineManager(new Vector2(post_pos.x, post_pos.y)));
	}
}
