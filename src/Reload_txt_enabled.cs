using UnityEngine;
using UnityEngine.UI;

public class Reload_txt_enabled : MonoBehaviour {

    Text this_Text;
	// Use this for initialization
	void Start () {
        this_Text = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
	    // The reload text is shown whenever the gauge has not failed.
	    if(!Gage_Enable.Gage_fail)
        {
            this_Text.enabled = true;
        }
        else if(Gage_Enable.Gage_fail)
        {
            this_Text.enabled = false;
        }
	}
}
