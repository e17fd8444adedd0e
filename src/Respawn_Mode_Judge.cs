using UnityEngine;

/// <summary>
/// Turns the target's Respawn_object component on or off based on the respawn setting chosen on the
/// title screen.
/// </summary>
public class Respawn_Mode_Judge : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
        if(!TitleManager.Respawn)
        {
            // This requires a Respawn_object on the same object, because GetComponent here is not
            // null-checked.
            GetComponent<Respawn_object>().enabled = false;
        }
        else if(TitleManager.Respawn)
        {
            GetComponent<Respawn_object>().enabled = true;
        }
	}
	
	// Update is called once per frame
	void Update () {
	}
}
