/*
 * Plays a named animation clip when another script sets one of the static flags; each flag is
 * cleared after one play, so it works as a one-shot trigger.
 */
using UnityEngine;

public class Reload_Motion : MonoBehaviour {

    public static bool Reload_Start;
    Animation anim;
    public static bool Reload_MainScene;

	// Use this for initialization
	void Start () {
        Reload_Start = false;
        anim = this.gameObject.GetComponent<Animation>();
        Reload_MainScene = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (Reload_Start)
        {
            anim.Play("Reroad");
            Reload_Start = false;
        }

        if (Reload_MainScene)
        {
            anim.Play("Reload_MainScene");
            Reload_MainScene = false;
        }
	}
}
